// Stand-in for the Krypton toolkit's button specs (ButtonSpecAny, ButtonSpecHeaderGroup and their enums):
// written from the calls in this tree. A spec is shown by its host as a small WinForms button; a check spec
// toggles Checked before Click is raised.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum ButtonEnabled { Container, False }

    public enum ButtonCheckState { NotCheckButton, Checked, Unchecked }

    public abstract class ButtonSpec : Component
    {
        private string text;
        private Image image;
        private bool visible = true;
        private ButtonEnabled enabled = ButtonEnabled.Container;
        private ButtonCheckState checkState;

        public event EventHandler Click;

        public string Text { get { return text; } set { text = value; Changed(); } }
        public Image Image { get { return image; } set { image = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public ButtonEnabled Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public ButtonCheckState Checked { get { return checkState; } set { checkState = value; Changed(); } }
        public object Tag { get; set; }
        public string UniqueName { get; set; }

        /// <summary>
        /// Set by the host that shows this spec.
        /// </summary>
        internal Action OnChanged { get; set; }

        private void Changed()
        {
            OnChanged?.Invoke();
        }

        internal void PerformClick()
        {
            if (checkState != ButtonCheckState.NotCheckButton)
            {
                Checked = checkState == ButtonCheckState.Checked ? ButtonCheckState.Unchecked : ButtonCheckState.Checked;
            }
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the spec's state on the button that stands for it.
        /// </summary>
        internal void ShowOn(Button button)
        {
            button.Text = image == null ? text : null;
            button.Image = image;
            button.Visible = visible;
            button.Enabled = enabled != ButtonEnabled.False;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = checkState == ButtonCheckState.Checked ? 1 : 0;
        }
    }

    public class ButtonSpecAny : ButtonSpec
    {
    }

    public class ButtonSpecHeaderGroup : ButtonSpecAny
    {
    }

    /// <summary>
    /// Specs of a host; adding or removing one tells the host.
    /// </summary>
    public class ButtonSpecCollection<T> : Collection<T> where T : ButtonSpec
    {
        private readonly Action changed;

        internal ButtonSpecCollection(Action changed)
        {
            this.changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            changed();
        }
    }
}
