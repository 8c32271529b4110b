/*
 * A do-nothing button action. It is built from default settings and always reports itself valid.
 * It claims neither mouse event, and its handlers and Cancel do nothing.
 */
using System.Windows.Forms;

namespace SelvoRix
{
    public class EmptyAction : ActionActivator
    {
        public EmptyAction(DispatchController controller) : base(new ActionControlSettings(), controller)
        { }

        /// <summary>
        /// Returns true without any checks, so an empty action never blocks its button.
        /// </summary>
        public override bool IsValidNoExceptions()
        {
            return true;
        }

        public override void Validate()
        {
        }

        public override bool ImplementsMouseDown
        {
            get { return false; }
        }

        public override bool ImplementsMouseUp
        {
            get { return false; }
        }

        public override void MouseDown(PTTSource pttSource)
        {

        }

        public override void MouseUp()
        {
        }

        public override void Cancel()
        {
        }
    }
}
