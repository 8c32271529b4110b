/*
 * Shows and edits history-logging settings: a logging switch plus a storage folder that is checked
 * before it is accepted. The browse handler checks the drive, tests the database location, runs a
 * disk speed test in a loading dialog and asks before creating a new database, and only then
 * writes the path into the text box. Writing the path raises the text-changed handler, which fills
 * in free space and estimated time until the drive is full. SettingsToForm loads a DBSettings into
 * the controls and FormToSettings copies the controls back.
 */
using ComponentFactory.Krypton.Toolkit;
using DBManagerLib;
using Shared;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelvoRix;

namespace SettingsEditor.UserControls
{
    public partial class HistoryLoggingSettingsControl : UserControl, ISettingsControl<DBSettings>
    {
        /// <summary>
        /// Written only by measureDiskSpeed_AsyncCallback and read after the loading dialog closes;
        /// null means no speed result is available.
        /// </summary>
        volatile DiskSpeedStats diskSpeedStats;
        private readonly bool alwaysEnabled;
        public HistoryLoggingSettingsControl() : this(false)
        {

        }
        public HistoryLoggingSettingsControl(bool alwaysEnabled)
        {
            InitializeComponent();
            this.alwaysEnabled = alwaysEnabled;

            // Taken right after InitializeComponent, so the minimum is the designer size of 400 by
            // 267.
            MinimumSize = Size;

            // When alwaysEnabled is set, the checkbox is forced on and hidden so the user cannot
            // turn logging off.
            if(alwaysEnabled)
            {
                EnableLogging.Checked = true;
                EnableLogging.Visible = false;
            }
            else
            {
                EnableLogging.Checked = false;
                EnableLogging.Visible = true;
            }
        }

        private void measureDiskSpeed_AsyncCallback(LoadArgs loadArgs)
        {
            // ThreadArgs carries the selected folder given to LoadingForm; if it is null, an empty
            // string is measured.
            string drivePath = loadArgs.ThreadArgs?.ToString() ?? "";

            try
            {
                // Any exception from the five-second measurement is swallowed, which leaves
                // diskSpeedStats null; the check after the dialog reports this as a failed test.
                var stats = DBManager.MeasureDiskSpeed(drivePath, TimeSpan.FromSeconds(5));
                diskSpeedStats = stats;
            }
            catch
            {

            }
        }

        private void StorageLocationBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath;

                // GetPathRoot turns a folder such as D:\Logs into D:\, which is the drive that is
                // inspected.
                DriveInfo storageDrive = new DriveInfo(Path.GetPathRoot(selectedPath));
                string windowsDirectory = Environment.GetEnvironmentVariable("SystemRoot");

                // A drive that is not ready is rejected first, then a folder on the same root as
                // SystemRoot (both C:\, for example); either case clears the text box.
                if (!storageDrive.IsReady)
                {
                    KryptonMessageBox.Show("The drive you have selected is not ready.","Drive Not Ready", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StorageLocation.Text = "";
                }
                else if(Path.GetPathRoot(selectedPath) == Path.GetPathRoot(windowsDirectory))
                {
                    KryptonMessageBox.Show("The drive you have selected is the same drive of your current operating system. Please select a different drive.", "Invalid Storage Drive", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StorageLocation.Text = "";
                }
                else
                {
                    // 1024 cubed is 1,073,741,824 bytes; below this the user is only warned and
                    // selection continues.
                    if(storageDrive.TotalFreeSpace < (1024d * 1024d * 1024d))
                    {
                        KryptonMessageBox.Show("The drive you have selected has less than 1GB of disk space. Consider freeing up disk space or choosing another location.", "Limited Disk Space", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                    using (DBManager manager = new DBManager(selectedPath, new SQLiteDBFileFactory()))
                    {                         
                        try
                        {
                            // Any exception here rejects the folder, clears the path and stops
                            // before the speed test.
                            manager.TestDatabaseLocationValidity();
                        }
                        catch (Exception)
                        {
                            KryptonMessageBox.Show("Insufficient privelages at this location.  Choose another location.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            StorageLocation.Text = "";
                            return;
                        }

                        // Cleared so that a result left over from an earlier browse cannot pass
                        // the null check below.
                        this.diskSpeedStats = null;
                        using (LoadingForm lf = new LoadingForm(measureDiskSpeed_AsyncCallback, selectedPath, false, "Measuring disk speed...", ProgressType.Indeterminite))
                        {
                            lf.Text = "Please wait";

                            DialogResult diskSpeedResult = lf.ShowDialog(this);
                            // On a non-OK dialog result or a missing result the method returns
                            // without touching StorageLocation, so the previous path stays.
                            if(diskSpeedResult != DialogResult.OK || diskSpeedStats == null)
                            {
                                KryptonMessageBox.Show(this, "Unable to complete speed test. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }

                        // A slow drive is not rejected; the status is shown in red and the warning
                        // label becomes visible.
                        if(diskSpeedStats.SpeedTestPassed)
                        {
                            lblWarningLabel.Visible = false;
                            lblDriveSpeed.Text = "OK";
                            lblDriveSpeed.ForeColor = Color.Green;
                        }
                        else
                        {
                            lblDriveSpeed.Text = "Slow";
                            lblDriveSpeed.ForeColor = Color.Red;
                            Image warnImage = CommonImages.GetImage(CommonImageEnum.warning, 24);
                            lblWarningLabel.Values.Image = warnImage;
                            lblWarningLabel.Text = $"This drive is slow. Selecting a faster drive is recommended.";
                            lblWarningLabel.Visible = true;
                        }


                        // If the user cancels database creation, the path is cleared; OK proceeds
                        // to accept the folder.
                        bool isDatabaseDir = DBManager.IsDatabaseRootDirectory(selectedPath);
                        if (!isDatabaseDir)
                        {
                            DialogResult result = KryptonMessageBox.Show("Selected directory is not currently a TurboVUi Database. Create a new database here?","Create New Database",MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation);
                            if(result == DialogResult.Cancel)
                            {
                                StorageLocation.Text = "";
                                return;
                            }
                        }

                        manager.Shutdown();
                        manager.Dispose();

                        // Setting Text raises StorageLocation_TextChanged, which refreshes the
                        // space and time-remaining labels.
                        StorageLocation.Text = selectedPath;
                    }
                }
            }
        }

        private void StorageLocation_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A blank or whitespace path resets both labels to "-".
                if (!string.IsNullOrEmpty(StorageLocation.Text.Trim()))
                {
                    DriveInfo drive = new DriveInfo(Directory.GetDirectoryRoot(StorageLocation.Text));

                    float percentFull = 1f - (float)((float)drive.TotalFreeSpace / (float)drive.TotalSize);

                    // For example, 53,687,091,200 free bytes divided by 1024 three times gives "50
                    // GB".
                    AvailableDiskSpaceLable.Text = string.Format("{0} GB", Math.Round(drive.TotalFreeSpace / 1024d / 1024d / 1024d, 2));
                    string driveMonitorDir = DispatchController.GetAllUsersAppDataDir();
                    driveMonitorDir = Path.Combine(driveMonitorDir, "drive_monitor.dat");
                    string driveDrive = Path.GetPathRoot(StorageLocation.Text.Trim());
                    double daysLeft = 0;

                    // The monitor is given the drive root, a drive_monitor.dat file in the
                    // all-users app data folder and a 30-minute span; only DaysUntilFull is read
                    // from it before disposal.
                    using (var monitor = new DriveSizeMonitor(driveDrive, driveMonitorDir, TimeSpan.FromMinutes(30))) 
                    {
                        daysLeft = monitor.DaysUntilFull;
                    }
                    // 1825 days is five 365-day years; above 90 days the value is shown in 30-day
                    // months, so 400 days gives 13.33, rounded to "13 Months", and a smaller value
                    // such as 45 is shown as "45 Days".
                    if (daysLeft > 1825)
                        EstimatedStorageLeftLabel.Text = "More than 60 Months";
                    else if (daysLeft > 90)
                        EstimatedStorageLeftLabel.Text = Math.Round(daysLeft / 30).ToString() + " Months";
                    else
                        EstimatedStorageLeftLabel.Text = daysLeft.ToString() + " Days";
                }
                else
                {
                    AvailableDiskSpaceLable.Text = "-";
                    EstimatedStorageLeftLabel.Text = "-";
                }
            }
            catch(Exception)
            {
                // Any failure, such as an unknown path or drive, shows this message and leaves the
                // labels as they were.
                KryptonMessageBox.Show("Cannot find storage location: " + StorageLocation.Text, "Storage Location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void EnableLogging_CheckedChanged(object sender, EventArgs e)
        {
            // The storage settings are editable only while logging is checked.
            groupBox.Enabled = EnableLogging.Checked;
        }

        public void SettingsToForm(DBSettings settingsObject)
        {
            // alwaysEnabled overrides a stored Enabled of false.
            EnableLogging.Checked = alwaysEnabled || settingsObject.Enabled;
            // Assigning the path raises StorageLocation_TextChanged, so the space labels are
            // filled in from the saved location.
            StorageLocation.Text = settingsObject.Path;
            lblDriveSpeed.Text = "";

            // Called directly because assigning Checked its current value does not raise
            // CheckedChanged, and the group box would otherwise keep its old state.
            EnableLogging_CheckedChanged(null, null);
        }

        public void FormToSettings(DBSettings settingsObject)
        {
            settingsObject.Enabled = EnableLogging.Checked;
            string newEvalStr = StorageLocation.Text;
            bool check1 = (newEvalStr.Equals(settingsObject.Path));
            bool check2 = ObjectCloner.CompareCopies(newEvalStr, settingsObject.Path); 
            // The path is copied as shown, even when it is empty after a rejected selection.
            settingsObject.Path = newEvalStr;
        }
    }
}
