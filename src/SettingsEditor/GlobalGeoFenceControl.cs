using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SelvoRix;

namespace SettingsEditor
{
    /// <summary>
    /// The panel of the global fence, which covers every location and has nothing to edit but
    /// its conditions: it tells how many there are and how to add one.
    /// </summary>
    public class GlobalGeoFenceControl : UserControl, ISettingsControl<GlobalGeoFenceData>
    {
        private KryptonLabel lblInfo;

        public GlobalGeoFenceControl()
        {
            lblInfo = new KryptonLabel { Name = "lblInfo", Location = new Point(12, 12), AutoSize = false, Size = new Size(420, 60) };
            Controls.Add(lblInfo);
            Size = new Size(440, 80);
        }

        public void SettingsToForm(GlobalGeoFenceData settingsObject)
        {
            lblInfo.Values.Text = "This fence covers every location; its conditions apply wherever a subscriber is.\r\n" +
                settingsObject.FenceConditionData.Count + " condition(s). Add one with New Condition above.";
        }

        public void FormToSettings(GlobalGeoFenceData settingsObject)
        {
        }
    }
}
