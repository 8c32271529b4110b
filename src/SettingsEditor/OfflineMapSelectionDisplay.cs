using System.Drawing;
using System.Windows.Forms;

namespace SettingsEditor
{
    /// <summary>
    /// Shows the offline map request text when no mail program could take it, so it can be
    /// copied into a message by hand.
    /// </summary>
    public class OfflineMapSelectionDisplay : Form
    {
        public OfflineMapSelectionDisplay(string body)
        {
            Text = "Offline Map Request";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            Label label = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(6),
                Text = "No mail program could be opened. Send this request to the map vendor:" };
            TextBox text = new TextBox { Name = "txtRequest", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = body };
            Button close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(text);
            Controls.Add(label);
            Controls.Add(close);
            AcceptButton = close;
        }
    }
}
