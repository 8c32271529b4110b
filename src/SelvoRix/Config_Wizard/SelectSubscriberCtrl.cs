using System;
using System.Globalization;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using TurboVUi;

namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// Picks one subscriber by its id and kind (radio or talk group, digital, MDC or analog). MDC
    /// ids are typed in hexadecimal, as MDC radios show them; the others in decimal.
    /// </summary>
    public class SelectSubscriberCtrl : UserControl
    {
        private static readonly string[] kinds = { "Radio", "Group", "MDC Radio", "MDC Group", "Analog (QC2)" };

        private KryptonTextBox txtId;
        private KryptonComboBox cmbKind;

        /// <summary>
        /// Raised when the id or the kind changes.
        /// </summary>
        public event MethodInvoker OnSubscriberSelected;

        public SelectSubscriberCtrl()
        {
            txtId = new KryptonTextBox { Name = "txtId", Location = new System.Drawing.Point(0, 3), Size = new System.Drawing.Size(110, 23), CueBannerText = "ID" };
            cmbKind = new KryptonComboBox { Name = "cmbKind", Location = new System.Drawing.Point(116, 3), Size = new System.Drawing.Size(112, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            cmbKind.Items.AddRange(kinds);
            cmbKind.SelectedIndex = 0;
            Controls.Add(txtId);
            Controls.Add(cmbKind);
            Size = new System.Drawing.Size(231, 29);
            txtId.TextChanged += selectionChanged;
            cmbKind.SelectedIndexChanged += selectionChanged;
        }

        /// <summary>
        /// The subscriber shown; null while the id is empty or not a number.
        /// </summary>
        public User SelectedUser
        {
            get
            {
                bool mdc = cmbKind.SelectedIndex == 2 || cmbKind.SelectedIndex == 3;
                ulong id;
                if (!ulong.TryParse(txtId.Text.Trim(), mdc ? NumberStyles.HexNumber : NumberStyles.None, CultureInfo.InvariantCulture, out id))
                {
                    return null;
                }
                User user = new User(id, "");
                user.isMDC = mdc;
                user.isMototrboRadio = cmbKind.SelectedIndex <= 1;
                user.isGroup = cmbKind.SelectedIndex == 1 || cmbKind.SelectedIndex == 3;
                return user;
            }
            set
            {
                if (value == null)
                {
                    txtId.Text = "";
                    return;
                }
                int kind = value.isMDC ? 2 : (value.isMototrboRadio || value.isGroup ? 0 : 4);
                cmbKind.SelectedIndex = kind == 4 ? kind : kind + (value.isGroup ? 1 : 0);
                txtId.Text = value.GetIdString();
            }
        }

        private void selectionChanged(object sender, EventArgs e)
        {
            if (OnSubscriberSelected != null) OnSubscriberSelected();
        }
    }
}
