/*
 * The page edits the WizardAudioBeforeVoiceSettings it is given. The constructor shows the stored
 * values. Each change of an option, the path or the repeat count, each finished cell edit and each
 * deleted row then runs UpdateChanges, which writes every control back and raises
 * OnWizardFormChange with whether the checked option is usable. The path and the repeat count are
 * stored whichever option is checked, and so are the tones when every row is valid, so switching
 * options does not discard them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SelvoRix.Config_Wizard
{
    /// <summary>
    /// Page for what plays on the channel before the voice of a call: nothing, an audio file, or a
    /// series of tones (each one or two frequencies, a volume from 0 to 1 and a length) repeated a
    /// number of times. A file must exist and tones need at least one complete row.
    /// </summary>
    public class WizardAudioTones : UserControl, IWizardUserControl
    {
        public event OnWizardFormChangeDel OnWizardFormChange;

        /// <summary>
        /// The settings object this page reads at construction and writes into on every change.
        /// </summary>
        private WizardAudioBeforeVoiceSettings settings;
        private KryptonRadioButton noneOption;
        private KryptonRadioButton fileOption;
        private KryptonRadioButton tonesOption;
        private KryptonTextBox txtAudioFile;
        private KryptonButton btnBrowse;
        private DataGridView tonesGrid;
        private KryptonNumericUpDown spnRepeat;

        public WizardAudioTones(WizardAudioBeforeVoiceSettings settings)
        {
            this.settings = settings;
            noneOption = new KryptonRadioButton { Name = "noneOption", Location = new Point(10, 10), Size = new Size(300, 20), Text = "Nothing before the voice" };
            fileOption = new KryptonRadioButton { Name = "fileOption", Location = new Point(10, 35), Size = new Size(300, 20), Text = "Play an audio file:" };
            txtAudioFile = new KryptonTextBox { Name = "txtAudioFile", Location = new Point(30, 58), Size = new Size(250, 23) };
            btnBrowse = new KryptonButton { Name = "btnBrowse", Location = new Point(285, 57), Size = new Size(75, 25) };
            btnBrowse.Values.Text = "Browse...";
            tonesOption = new KryptonRadioButton { Name = "tonesOption", Location = new Point(10, 90), Size = new Size(300, 20), Text = "Play tones:" };
            tonesGrid = new DataGridView { Name = "tonesGrid", Location = new Point(30, 113), Size = new Size(330, 120), RowHeadersVisible = false };
            foreach (string column in new[] { "Frequency 1 (Hz)", "Frequency 2 (Hz)", "Volume (0-1)", "Length (s)" })
            {
                tonesGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column, Width = 80 });
            }
            KryptonLabel lblRepeat = new KryptonLabel { Location = new Point(30, 241), Size = new Size(90, 20) };
            lblRepeat.Values.Text = "Repeat times:";
            spnRepeat = new KryptonNumericUpDown { Name = "spnRepeat", Location = new Point(125, 239), Size = new Size(70, 23), Minimum = 1, Maximum = 20 };
            Controls.AddRange(new Control[] { noneOption, fileOption, txtAudioFile, btnBrowse, tonesOption, tonesGrid, lblRepeat, spnRepeat });
            Size = new Size(380, 270);

            // Loaded before the handlers are attached, so showing the settings changes nothing.
            noneOption.Checked = settings.Function == AudioBeforeVoiceEnum.None;
            fileOption.Checked = settings.Function == AudioBeforeVoiceEnum.FromFile;
            tonesOption.Checked = settings.Function == AudioBeforeVoiceEnum.FromToneParams;
            txtAudioFile.Text = settings.audioFileSettings.AudioFile;
            foreach (ToneParams tone in settings.toneSettings.Tones)
            {
                // Volume and length are written with the invariant culture, the same one readTones
                // parses with. This lets a value such as "0.5" round-trip under a culture that
                // uses a decimal comma.
                tonesGrid.Rows.Add(tone.Freq1.ToString(), tone.Freq2.ToString(), tone.Volume.ToString(CultureInfo.InvariantCulture),
                    tone.LenInSecs.ToString(CultureInfo.InvariantCulture));
            }
            // Clamps the stored count into the spinner's 1 to 20 range: a stored 0 shows as 1 and
            // 35 as 20. The clamped value is what the next UpdateChanges saves.
            spnRepeat.Value = Math.Min(Math.Max(settings.toneSettings.RepeatTones, 1), 20);
            // Enables only the controls of the option the stored settings checked.
            enableOptions();

            EventHandler changed = (sender, e) => { enableOptions(); UpdateChanges(); };
            noneOption.CheckedChanged += changed;
            fileOption.CheckedChanged += changed;
            tonesOption.CheckedChanged += changed;
            txtAudioFile.TextChanged += changed;
            spnRepeat.ValueChanged += changed;
            // Grid edits are saved only when a cell's edit ends or rows are deleted, not on every
            // keystroke.
            tonesGrid.CellEndEdit += (sender, e) => UpdateChanges();
            tonesGrid.RowsRemoved += (sender, e) => UpdateChanges();
            btnBrowse.Click += btnBrowse_Click;
        }

        private void enableOptions()
        {
            txtAudioFile.Enabled = btnBrowse.Enabled = fileOption.Checked;
            tonesGrid.Enabled = spnRepeat.Enabled = tonesOption.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Wave files (*.wav)|*.wav|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtAudioFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// The tones of the grid's rows; null when a row is incomplete or out of range (a first
        /// frequency and a length above 0, a second frequency of 0 or more, a volume of 0 to 1).
        /// </summary>
        private ToneParams[] readTones()
        {
            List<ToneParams> tones = new List<ToneParams>();
            foreach (DataGridViewRow row in tonesGrid.Rows)
            {
                // Skips the grid's blank placeholder row, so that row alone does not make the grid
                // invalid.
                if (row.IsNewRow)
                {
                    continue;
                }
                int freq1, freq2;
                float volume, length;
                // Convert.ToString turns an empty cell into an empty string, which fails to parse.
                // For example, the row 1000, (empty), 0.5, 0.2 rejects the grid, so a single tone
                // still needs 0 as its second frequency; 1000, 0, 0.5, 0.2 passes.
                if (!int.TryParse(Convert.ToString(row.Cells[0].Value), out freq1) || freq1 <= 0
                    || !int.TryParse(Convert.ToString(row.Cells[1].Value), out freq2) || freq2 < 0
                    || !float.TryParse(Convert.ToString(row.Cells[2].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out volume) || volume < 0 || volume > 1
                    || !float.TryParse(Convert.ToString(row.Cells[3].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out length) || length <= 0)
                {
                    // A single bad row rejects the whole grid, not just that row.
                    return null;
                }
                tones.Add(new ToneParams(freq1, length, volume) { Freq2 = freq2 });
            }
            // An empty grid gives an empty array, not null: it is stored, but the tones option
            // then reports invalid.
            return tones.ToArray();
        }

        public string GetWizardTitleText()
        {
            return "Audio Before Voice";
        }

        public Image GetWizardTitleIcon()
        {
            return CommonImages.GetImage(CommonImageEnum.TransmitAudioCall, 40);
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
            bool valid = true;
            settings.audioFileSettings.AudioFile = txtAudioFile.Text.Trim();
            ToneParams[] tones = readTones();
            // An invalid grid keeps the last valid tones in the settings instead of clearing them.
            if (tones != null)
            {
                settings.toneSettings.Tones = tones;
            }
            settings.toneSettings.RepeatTones = (int)spnRepeat.Value;

            if (fileOption.Checked)
            {
                settings.Function = AudioBeforeVoiceEnum.FromFile;
                // Valid only if a file exists at the trimmed path at the moment of this check.
                valid = File.Exists(settings.audioFileSettings.AudioFile);
            }
            else if (tonesOption.Checked)
            {
                settings.Function = AudioBeforeVoiceEnum.FromToneParams;
                valid = tones != null && tones.Length > 0;
            }
            else
            {
                // Nothing before the voice needs no input, so valid stays true.
                settings.Function = AudioBeforeVoiceEnum.None;
            }

            if (OnWizardFormChange != null) OnWizardFormChange(valid);
        }
    }
}
