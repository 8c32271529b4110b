using System;
using System.Windows.Forms;
using TurboVUi;

namespace DatabaseViewer
{
    /// <summary>
    /// Asks for the text of a note on one archived event. OK is only possible once some text is
    /// typed; NoteText is the text as typed.
    /// </summary>
    public partial class AddNoteForm : Form
    {
        public AddNoteForm(HistoryEventV2 evt)
        {
            InitializeComponent();
            string user = evt != null && evt.user != null ? PresentationModel.UserToString(evt.user) : "";
            string time = evt != null ? evt.timestamp.ToLocalTime().ToString() : "";
            lblEvent.Values.Text = "Note for " + user + " (" + time + "):";
            btnOK.Enabled = false;
        }

        public string NoteText
        {
            get { return txtNote.Text; }
        }

        private void txtNote_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtNote.Text.Trim().Length > 0;
        }
    }
}
