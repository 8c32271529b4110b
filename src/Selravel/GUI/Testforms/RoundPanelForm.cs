/*
 * Shows two RoundPanel controls whose solid and gradient styles come entirely from the designer.
 */
using System;
using System.Windows.Forms;

namespace Selravel.GUI.Testforms
{
    public partial class RoundPanelForm : Form
    {
        public RoundPanelForm()
        {
            InitializeComponent();
        }

        private void RoundPanelForm_Load(object sender, EventArgs e)
        {
        }
    }
}
