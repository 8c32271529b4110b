/*
 * Copies a GeneralSettings object into the check boxes and numeric fields built by
 * InitializeComponent, and back again. SettingsToForm fills the controls from the settings and
 * FormToSettings writes the control values back, so a load-edit-save cycle keeps every value the
 * controls can hold.
 */
using System.Drawing;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor
{
    public partial class GeneralSettingsControl : UserControl, ISettingsControl<GeneralSettings>
    {
        public GeneralSettingsControl()
        {
            // InitializeComponent must run first so that Size already holds the designed 330x346
            // when MinimumSize copies it.
            this.InitializeComponent();

            // Limit minimum size of settings window to nothing smaller than this control
            this.MinimumSize = this.Size;
        }

        public void SettingsToForm(GeneralSettings settings)
        {
            this.lockSelectedChannels.Checked = settings.LockSelectedChannels;
            this.hideMinMaxClose.Checked = settings.HideMinMaxCloseButtons;
            this.enableEloTouchScreen.Checked = settings.EnableEloTouchScreenMonitors;
            this.enableScreenCapture.Checked = settings.EnableScreenCaptureOnClicks;

            // Setting Value outside Minimum..Maximum (1..500 here) throws, and the empty catch
            // leaves the field unchanged. For example, a stored 600 keeps the designer's 1, and a
            // later save writes 1.
            try
            {
                this.recentHistoryItems.Value = settings.historyPanelSettings.MaxHistoryItems;
            }
            catch
            { }

            // Same guard for the debounce field, whose range is 0..9999 with a designer default of
            // 300 ms.
            try
            {
                this.keyDebounce.Value = settings.ButtonDebounceTimeMs;
            }
            catch
            { }

            // Every mode other than UseGatewayName shows unchecked, and saving then writes
            // KeepAsUnknown.
            if (settings.AnalogIdMode == AnalogIdModeSetting.UseGatewayName)
            {
                this.useGatewayNameForAnalogCalls.Checked = true;
            }
            else
            {
                this.useGatewayNameForAnalogCalls.Checked = false;
            }
        }

        public void FormToSettings(GeneralSettings settings)
        {
            settings.LockSelectedChannels = this.lockSelectedChannels.Checked;
            settings.HideMinMaxCloseButtons = this.hideMinMaxClose.Checked;
            // The values are whole numbers within the designer bounds, so these int casts do not
            // lose range.
            settings.historyPanelSettings.MaxHistoryItems = (int)this.recentHistoryItems.Value;
            settings.ButtonDebounceTimeMs = (int)this.keyDebounce.Value;
            settings.EnableEloTouchScreenMonitors = this.enableEloTouchScreen.Checked;
            settings.EnableScreenCaptureOnClicks = this.enableScreenCapture.Checked;

            if (this.useGatewayNameForAnalogCalls.Checked)
            {
                settings.AnalogIdMode = AnalogIdModeSetting.UseGatewayName;
            }
            else
            {
                settings.AnalogIdMode = AnalogIdModeSetting.KeepAsUnknown;
            }
        }
    }
}
