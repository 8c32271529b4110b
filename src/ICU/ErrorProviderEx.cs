using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ICU
{
    /// <summary>
    /// An ErrorProvider that remembers which controls show an error.
    /// </summary>
    public class ErrorProviderEx : ErrorProvider
    {
        private readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();

        public ErrorProviderEx(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// An empty text clears the control's error.
        /// </summary>
        public new void SetError(Control control, string value)
        {
            errors[control] = value ?? "";
            base.SetError(control, value);
        }

        public bool HasErrors()
        {
            return errors.Values.Any(error => error != "");
        }
    }
}
