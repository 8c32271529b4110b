/*
 * Edits one toolbar button's action and colour. The action list is rebuilt on each load from the
 * actions settings, keeping only the actions isActionLicensed accepts. The chosen colour lives in
 * the color field, where Color.Empty stands for the toolbar's own colour and shows the swatch in
 * the system control colour. FormToSettings writes the selected action ID and that field back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    /// <summary>
    /// One toolbar button: the action it runs, among those the licence allows, and its colour
    /// (none for the toolbar's own). Its name is the tree node's label.
    /// </summary>
    public class ToolbarButtonSettingsControl : UserControl, ISettingsControl<ToolbarButtonConfig>
    {
        private ActionsSettings actions;
        /// <summary>
        /// Each action is tested one by one; actions it rejects are left out of the list.
        /// </summary>
        private Func<ActionControlSettings, bool> isActionLicensed;
        private ActionSelectionComboBox cmbAction;
        private Panel colorSwatch;
        private KryptonButton btnColor;
        private KryptonButton btnDefaultColor;
        /// <summary>
        /// The colour to save, kept apart from the swatch because an empty colour shows as
        /// SystemColors.Control but must be saved as Color.Empty.
        /// </summary>
        private Color color;

        public ToolbarButtonSettingsControl(ActionsSettings actions, Func<ActionControlSettings, bool> isActionLicensed)
        {
            this.actions = actions;
            this.isActionLicensed = isActionLicensed;
            KryptonLabel lblAction = new KryptonLabel { Location = new Point(10, 12), Size = new Size(60, 20) };
            lblAction.Values.Text = "Action:";
            cmbAction = new ActionSelectionComboBox { Name = "cmbAction", Location = new Point(80, 10), Size = new Size(300, 23) };
            KryptonLabel lblColor = new KryptonLabel { Location = new Point(10, 47), Size = new Size(60, 20) };
            lblColor.Values.Text = "Colour:";
            colorSwatch = new Panel { Name = "colorSwatch", Location = new Point(80, 45), Size = new Size(40, 24), BorderStyle = BorderStyle.FixedSingle };
            btnColor = new KryptonButton { Name = "btnColor", Location = new Point(130, 44), Size = new Size(90, 26) };
            btnColor.Values.Text = "Choose...";
            btnDefaultColor = new KryptonButton { Name = "btnDefaultColor", Location = new Point(226, 44), Size = new Size(90, 26) };
            btnDefaultColor.Values.Text = "Default";
            btnColor.Click += btnColor_Click;
            // Default returns the button to the toolbar's own colour by storing Color.Empty.
            btnDefaultColor.Click += (sender, e) => showColor(Color.Empty);
            Controls.AddRange(new Control[] { lblAction, cmbAction, lblColor, colorSwatch, btnColor, btnDefaultColor });
            Size = new Size(400, 85);
            MinimumSize = Size;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current colour; only OK changes it.
            using (ColorDialog dialog = new ColorDialog { Color = color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    showColor(dialog.Color);
                }
            }
        }

        private void showColor(Color color)
        {
            // The parameter shadows the field, so the field is written through this.
            this.color = color;
            colorSwatch.BackColor = color.IsEmpty ? SystemColors.Control : color;
        }

        public void SettingsToForm(ToolbarButtonConfig settingsObject)
        {
            // The list is filled before the stored action is selected; an action the filter
            // rejects is not among the choices.
            cmbAction.SetActions(actions.ActionList.Where(isActionLicensed).ToArray());
            cmbAction.SelectedAction = settingsObject.ActionId;
            showColor(settingsObject.Color);
        }

        public void FormToSettings(ToolbarButtonConfig settingsObject)
        {
            settingsObject.ActionId = cmbAction.SelectedAction;
            // The color field is saved, not the swatch's BackColor, so a default colour stays
            // Color.Empty.
            settingsObject.Color = color;
        }
    }
}
