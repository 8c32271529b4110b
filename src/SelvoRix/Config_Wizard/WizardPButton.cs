/*
 * Shows the WizardPButtonSettings it is given, then writes the chosen button and press length back
 * into them on each change and on ValidateWizardControl. The combo lists the PButton enum's names,
 * and UpdateChanges parses the selected name back into the enum. Every choice is reported as
 * valid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// Page for the P-button function: which programmable radio button (P1 to P4) is pressed, and
    /// whether with a short or a long press. Every choice is complete, so the page is always valid.
    /// </summary>
    public class WizardPButton : UserControl, IWizardUserControl
    {
        public event OnWizardFormChangeDel OnWizardFormChange;

        private WizardPButtonSettings settings;
        private KryptonComboBox cmbButton;
        private KryptonRadioButton shortPress;
        private KryptonRadioButton longPress;

        public WizardPButton(WizardPButtonSettings settings)
        {
            this.settings = settings;
            KryptonLabel label = new KryptonLabel { Location = new Point(20, 20), Size = new Size(100, 20) };
            label.Values.Text = "Radio button:";
            cmbButton = new KryptonComboBox { Name = "cmbButton", Location = new Point(125, 18), Size = new Size(120, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            // The items are the enum's names, the same strings as settings.PButton.ToString(),
            // which is how the stored button gets selected.
            cmbButton.Items.AddRange(Enum.GetNames(typeof(PButton)));
            shortPress = new KryptonRadioButton { Name = "shortPress", Location = new Point(20, 55), Size = new Size(200, 20), Text = "Short press" };
            longPress = new KryptonRadioButton { Name = "longPress", Location = new Point(20, 80), Size = new Size(200, 20), Text = "Long press" };
            Controls.AddRange(new Control[] { label, cmbButton, shortPress, longPress });
            Size = new Size(280, 115);

            // Loaded before the handlers are attached, so showing the settings changes nothing.
            cmbButton.SelectedItem = settings.PButton.ToString();
            shortPress.Checked = settings.Function == PButtonFunction.ShortPress;
            // If the stored Function is neither press, both radios stay unchecked, and the first
            // UpdateChanges stores ShortPress.
            longPress.Checked = settings.Function == PButtonFunction.LongPress;
            cmbButton.SelectedIndexChanged += (sender, e) => UpdateChanges();
            shortPress.CheckedChanged += (sender, e) => UpdateChanges();
            longPress.CheckedChanged += (sender, e) => UpdateChanges();
        }

        public string GetWizardTitleText()
        {
            return "Programmable Button";
        }

        public Image GetWizardTitleIcon()
        {
            return CommonImages.GetImage(CommonImageEnum.PAndG, 40);
        }

        public WizardLayoutMode GetWizardLayoutMode()
        {
            return WizardLayoutMode.Centered;
        }

        public IWizardUserControl[] GetNextWizardControls()
        {
            return null;
        }

        public void ValidateWizardControl()
        {
            UpdateChanges();
        }

        private void UpdateChanges()
        {
            // Maps the selected name back to the enum member of that name.
            settings.PButton = (PButton)Enum.Parse(typeof(PButton), (string)cmbButton.SelectedItem);
            // Long press only when its radio is checked; otherwise, including when neither is
            // checked, short press.
            settings.Function = longPress.Checked ? PButtonFunction.LongPress : PButtonFunction.ShortPress;
            if (OnWizardFormChange != null) OnWizardFormChange(true);
        }
    }
}
