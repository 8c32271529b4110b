/*
 * Lets a user edit one hotkey: a function key from F13 to F24 captured through ProcessCmdKey, the
 * Ctrl, Shift and Alt check boxes, and the action it triggers. Two KeyCmd values drive it: keyCmd
 * is the capture being edited and originalKeyCmd is the last one loaded or accepted, and onChanges
 * enables the Set button only while they differ. SettingsToForm has to run before the Load event,
 * because init reads originalKeyCmd. Set checks the capture against the hotkeys in the file
 * settings, raises KeyCmdChanged and adopts the capture as the new original; FormToSettings writes
 * out that original and the selected action.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using HotkeyLib;

using SelvoRix;

using ComponentFactory.Krypton.Toolkit;

namespace SettingsEditor 
{
    namespace UserControls
    {
        public partial class HotkeySettingsControl : UserControl, ISettingsControl<HotkeyConfig>
        {
            private DispatchLicenseSettings license;
            ActionsSettings actionSettings = null;
            HotkeyFileSettings _hotkeyFileSettings;
            public KeyCmd keyCmd;
            public KeyCmd originalKeyCmd;
            
            /// <summary>
            /// The parameterless constructor leaves license, actionSettings and _hotkeyFileSettings
            /// unset, and IsActionLicensed, SettingsToForm and Set all read them.
            /// </summary>
            public HotkeySettingsControl()
            {
                InitializeComponent();
            }

            public HotkeySettingsControl(ActionsSettings actionSettings, DispatchLicenseSettings license, DispatchFileSettings settings) : this()
            { 
                this.license = license;
                _hotkeyFileSettings = settings.HotkeyFileSettings;
                this.actionSettings = actionSettings;
            }

            /// <summary>
            /// Only AudioCall and Telemetry are gated, by VoiceOption and TelemetryOption
            /// respectively; every other function passes.
            /// </summary>
            private bool IsActionLicensed(ActionControlSettings action)
            {
                switch(action.Function)
                {
                case WizardControlFunction.AudioCall:
                    if (!license.VoiceOption)
                        return false;
                    break;
                case WizardControlFunction.Telemetry:
                    if (!license.TelemetryOption)
                        return false;
                    break;
                }

                return true;
            }

            #region ISettingsControl<HotkeyConfig> Members

            public void FormToSettings(HotkeyConfig settingsObject)
            {
                // The key last accepted by Set (or loaded), not the one being captured: a capture
                // that Set refused as a duplicate must not reach the settings.
                settingsObject.Key = (Int32)originalKeyCmd.Key;
                settingsObject.Ctrl = originalKeyCmd.Ctrl;
                settingsObject.Alt = originalKeyCmd.Alt;
                settingsObject.Shift = originalKeyCmd.Shift;
                settingsObject.ActionId = actionSelectionComboBox.SelectedAction;
            }

            public void SettingsToForm(HotkeyConfig settingsObject)
            {
                keyCmd = new KeyCmd((Keys)settingsObject.Key, settingsObject.Ctrl, settingsObject.Alt, settingsObject.Shift);
                // A clone is needed because setModifiers changes keyCmd's fields in place; a
                // shared object would make onChanges always see equality.
                originalKeyCmd = keyCmd.Clone();
                // Audio call and telemetry actions are offered only when the licence
                // includes them.
                var actions = from s in actionSettings.ActionList where IsActionLicensed(s) select s;
                actionSelectionComboBox.SetActions(actions.ToArray());
                actionSelectionComboBox.SelectedAction = settingsObject.ActionId;
            }

            #endregion

            private void HotkeySettingsControl_Load(object sender, EventArgs e)
            {
                init();
            }

            private void init()
            {
                ctrlCheckBox.Checked = originalKeyCmd.Ctrl;
                shiftCheckBox.Checked = originalKeyCmd.Shift;
                altCheckBox.Checked = originalKeyCmd.Alt;
                if (originalKeyCmd.Key == Keys.None)
                {
                    textBox1.Text = "";
                }
                else
                {
                    textBox1.Text = GetKeyStr(originalKeyCmd.Key);
                }

                // This runs after the check box and text assignments above have fired their change
                // handlers, so the control opens with Set unavailable.
                button1.Enabled = false;
            }
            /// <summary>
            /// keyData carries modifier bits, so Ctrl+F13 (Control | F13 = 0x2007C) falls outside
            /// the range and goes to the base class. Modifiers come only from the check boxes.
            /// Returning true consumes the key.
            /// </summary>
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (IsKeyValid(keyData))
                {
                    textBox1.Text = GetKeyStr(keyData);
                    keyCmd = new KeyCmd(keyData, ctrlCheckBox.Checked, altCheckBox.Checked, shiftCheckBox.Checked);
                    onChanges();
                    return true;
                }
                else
                    return base.ProcessCmdKey(ref msg, keyData);

            }

            private bool IsKeyValid(Keys k)
            {
                return ((k >= Keys.F13) && (k <= Keys.F24));
            }

            /// <summary>
            /// Digit keys print as the digit, for example D7 becomes "7"; anything else, such as
            /// F13, keeps its enum name. Loaded keys may fall outside the capture range.
            /// </summary>
            private string GetKeyStr(Keys k)
            {
                string strK = k.ToString();
                if (strK.Length == 2 && strK[0] == 'D') // main numbers
                    return strK[1].ToString();

                return strK;
            }

            private void button1_Click(object sender, EventArgs e)
            {
                // This copies the current check box state into keyCmd, so the duplicate test sees
                // the full combination.
                setModifiers();
                bool set = true;
                foreach (HotkeyConfig config in _hotkeyFileSettings.HotKeys)
                {
                    if (config != null && config.keyCmd.IsEqual(keyCmd))
                    {
                        // When a duplicate is found nothing is adopted, originalKeyCmd keeps its
                        // old value, and Set stays enabled.
                        KryptonMessageBox.Show("Hotkey " + keyCmd.GetName() + " already set.");
                        set = false;
                        break;
                    }
                }
                if (set)
                {
                    OnKeyCmdChanged(keyCmd);
                    // Cloning again keeps later check box edits from altering the accepted hotkey;
                    // onChanges then disables Set.
                    originalKeyCmd = keyCmd.Clone();
                    onChanges();
                }

            }
            private void setModifiers()
            {
                keyCmd.Ctrl = ctrlCheckBox.Checked;
                keyCmd.Alt = altCheckBox.Checked;
                keyCmd.Shift = shiftCheckBox.Checked;
            
            }
            private void button2_Click(object sender, EventArgs e)
            {
                // init restores the check boxes from the original, and its handlers copy those
                // states into the new empty keyCmd before all three are cleared. If the original
                // had a key, Set becomes enabled so the cleared hotkey can be saved.
                keyCmd = new KeyCmd();
                init();
                ctrlCheckBox.Checked = shiftCheckBox.Checked = altCheckBox.Checked = false;
                textBox1.Text = "";
                onChanges();
            }

            private void checkBox_CheckedChanged(object sender, EventArgs e)
            {
                // Alt is allowed only together with Ctrl. Clearing Alt here re-enters this
                // handler.
                if (ctrlCheckBox.Checked == false)
                {
                    altCheckBox.Checked = false;
                    altCheckBox.Enabled = false;
                }
                else
                    altCheckBox.Enabled = true;
                setModifiers();
                onChanges();
            }

            private void textBox1_TextChanged(object sender, EventArgs e)
            {
                onChanges();
            }

            private void onChanges()
            {
                if (keyCmd.IsEqual(originalKeyCmd))
                {
                    button1.Enabled = false;
                }
                else
                {
                    button1.Enabled = true;
                }

            }

            protected virtual void OnKeyCmdChanged(KeyCmd keycmd)
            {
                KeyChangedEventArgs args = new KeyChangedEventArgs { keyCmd = keyCmd };
                // The delegate is copied to a local so an unsubscribe between the null check and
                // the call cannot leave it null.
                EventHandler<KeyChangedEventArgs> handle = KeyCmdChanged;
                if (handle != null)
                {
                    handle(this, args);
                }
            }
            public event EventHandler<KeyChangedEventArgs> KeyCmdChanged;
            
        }
        /// <summary>
        /// Carries the KeyCmd accepted by Set to KeyCmdChanged subscribers.
        /// </summary>
        public class KeyChangedEventArgs : EventArgs
        {
            public KeyCmd keyCmd { get; set; }
        }
    }
}
