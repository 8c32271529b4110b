// Stand-in for the Krypton navigator's KryptonPage: written from the calls in this tree. A panel with a header
// strip that shows the page text and its button specs as small clickable buttons.
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
    public class KryptonPage : Panel
    {
        private readonly Panel header;
        private readonly Label title;
        private readonly FlowLayoutPanel specBar;

        public KryptonPage()
        {
            header = new Panel { Dock = DockStyle.Top, Height = 24, Visible = false };
            title = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, AutoEllipsis = true };
            specBar = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, FlowDirection = FlowDirection.RightToLeft };
            header.Controls.Add(title);
            header.Controls.Add(specBar);
            Controls.Add(header);
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(ShowSpecs);
        }

        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                title.Text = value;
                header.Visible = ButtonSpecs.Count > 0 || !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Keeps the header docked before the page's own content.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (header != null && e.Control != header)
            {
                header.SendToBack();
            }
        }

        private void ShowSpecs()
        {
            while (specBar.Controls.Count > 0)
            {
                specBar.Controls[0].Dispose();
            }
            for (int i = ButtonSpecs.Count - 1; i >= 0; i--)
            {
                ButtonSpecAny spec = ButtonSpecs[i];
                var button = new Button { Size = new System.Drawing.Size(22, 22), Margin = new Padding(1) };
                spec.OnChanged = () => spec.ShowOn(button);
                spec.ShowOn(button);
                button.Click += (s, e) => spec.PerformClick();
                specBar.Controls.Add(button);
            }
            header.Visible = ButtonSpecs.Count > 0 || !string.IsNullOrEmpty(Text);
        }
    }
}
