/*
 * Runs a data export in the background while a progress view polls it. The constructor counts the
 * selected rows to choose the default scope. OK confirms any overwrite, swaps in the progress
 * panel, sets the shared active flag, starts a worker thread on ExecuteExport and enables a
 * polling timer. The worker writes a header and then page data through the IExportWriter to a file
 * stream, and hands audio events to an IAudioExporter. At the end it marshals back to the UI
 * thread to clear active, report success and close. Closing mid-export clears active so the page
 * loop stops at its next check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DBManagerLib;
using System.Drawing.Printing;
using System.IO;
using Shared;
using FileLogLib;
using ComponentFactory.Krypton.Toolkit;

namespace DatabaseViewer
{
    public partial class ExportDataForm : Form
    {
        /// <summary>
        /// Formats the output: WriteHeader is called once per export, then WriteData once per
        /// exported page.
        /// </summary>
        private IExportWriter writer;
        /// <summary>
        /// Source of the pages; GetPage is called by 1-based page number, and PageCount is the
        /// denominator of the progress bar.
        /// </summary>
        private DatabaseQueryResult result;
        /// <summary>
        /// Shown by the polling timer only when it holds a value; until then the day label keeps
        /// the date set when OK was clicked.
        /// </summary>
        private DateTime? lastDayExported = null;
        /// <summary>
        /// Written by the worker thread after each page and read by the UI timer, so the progress
        /// display can trail the export by up to one tick.
        /// </summary>
        private int pagesExported = 0;
        /// <summary>
        /// Worker thread running ExecuteExport; FormClosing waits briefly on it.
        /// </summary>
        private System.Threading.Thread thread;
        /// <summary>
        /// Shared stop flag: set on the UI thread before the worker starts, checked by the page
        /// loop, and cleared by Cancel, by FormClosing or by the worker's final UI callback.
        /// </summary>
        private bool active;
        /// <summary>
        /// Upper bound, inclusive, of the page loop in exportAllPages.
        /// </summary>
        private int maxPages;
        /// <summary>
        /// Page number exported when neither the selected-records nor the all-pages option is
        /// chosen.
        /// </summary>
        private int currentPage;
        private DBManager dbManager;
        /// <summary>
        /// Maps a page number to the primary keys selected on that page; exportAllPages uses it as
        /// a per-page filter.
        /// </summary>
        private Dictionary<int, System.Collections.Generic.List<long>> primaryKeyDictionary;
        
        public ExportDataForm(IExportWriter writer, DatabaseQueryResult result, int currentPage, int maxPages, DBManager manager, Dictionary<int, System.Collections.Generic.List<long>> primaryKeyDictionary)
        {
            InitializeComponent();
            this.maxPages = maxPages;
            this.currentPage = currentPage;
            this.writer = writer;
            this.result = result;
            lastDayExported = null;
            pagesExported = 0;
            active = false;
            this.dbManager = manager;
            this.primaryKeyDictionary = primaryKeyDictionary;

            //print total number of selected rows
            int numSelectedRows = 0;
            // Sums the keys across all pages and skips null lists. For example, {1: [5, 7], 3:
            // [9]} gives 3, and the label becomes "Export selected records [3]".
            if (this.primaryKeyDictionary != null && this.primaryKeyDictionary.Count > 0)
            {
                foreach (List<long> pkList in this.primaryKeyDictionary.Values)
                {
                    if (pkList != null)
                    {
                        numSelectedRows += pkList.Count;
                    }
                }
            }

            if (numSelectedRows > 0)
            {
                this.radSelectedRecords.Text = string.Format("Export selected records [{0}]", numSelectedRows);
                this.radSelectedRecords.Enabled = true;
                this.radSelectedRecords.Checked = true;
            }
            else
            {
                // With nothing selected, the option is disabled, and current page becomes the
                // default so that one scope is still checked.
                this.radSelectedRecords.Text = "Export selected records";
                this.radSelectedRecords.Enabled = false;
                this.radSelectedRecords.Checked = false;
                this.radCurrentPage.Checked = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the flag first lets FormClosing skip the "stop exporting?" prompt and lets
            // any running page loop end.
            active = false;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The save dialog turns off its own overwrite prompt, so the overwrite is confirmed
            // here; answering No leaves the form in setup mode.
            if (System.IO.File.Exists(this.txtExportPath.Text))
            {
                DialogResult result = KryptonMessageBox.Show(this, "File exists. Do you want to overwrite?", "File Exists", MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            this.lblExportInfoDay.Text = DateTime.Now.Date.ToShortDateString();
            this.lblExportInfoNumRecords.Text = "0";
            // Docking the progress panel and bringing it to the front hides the setup controls.
            // Refresh paints it before the worker thread starts.
            this.ProgressPanel.Dock = DockStyle.Fill;
            this.ProgressPanel.Visible = true;
            this.ProgressPanel.BringToFront();
            this.Refresh();

            // The flag must be true before the thread starts, or the page loop in exportAllPages
            // would exit at once.
            active = true;
            thread = new System.Threading.Thread(ExecuteExport);
            thread.Start();
            pollExport.Enabled = true;
        }

        /// <summary>
        /// Builds the exporter from the audio radio buttons and the CSV path. For combined audio,
        /// the CSV name with a .wav extension is the target, so out\export.csv gives
        /// out\export.wav. For individual files, the CSV's directory is the target. Otherwise it
        /// returns a NullAudioExporter, so callers never receive null from here.
        /// </summary>
        private IAudioExporter GetAudioExporter()
        {
            if (this.radExportIndividualAudioFiles.Checked || this.radExportCombinedAudioFile.Checked)
            {
                if (this.radExportCombinedAudioFile.Checked)
                {
                    string csvPath = this.txtExportPath.Text;
                    string containingDirs = Path.GetDirectoryName(csvPath);
                    string filenameWithoutExtension = Path.GetFileNameWithoutExtension(csvPath);
                    csvPath = Path.Combine(containingDirs, filenameWithoutExtension + ".wav");

                    return new CombineInSingleFileAudioExporter(dbManager, csvPath);
                }
                else
                {
                    string csvPath = this.txtExportPath.Text;
                    string containingDirs = Path.GetDirectoryName(csvPath);
                    return new OneToOneFileCopyAudioExporter(dbManager, containingDirs);
                }
            }
            else
            {
                return new NullAudioExporter();
            }
        }

        /// <summary>
        /// Converts any exception from building the exporter into an error box on the UI thread and
        /// a null result; exportAllPages treats null as failure.
        /// </summary>
        private IAudioExporter GetAudioExporterSafely()
        {
            try
            {
                return GetAudioExporter();
            }
            catch(Exception)
            {
                UIHandler.Instance.Invoke(() =>
                {
                    KryptonMessageBox.Show(this, "Failed to export. Ensure there are sufficient privelages to access destination location.", "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }

            return null;
        }

        /// <summary>
        /// Same pattern for the output file: an exception becomes an error box and null. GetStream
        /// also returns null for an empty path, without showing a message.
        /// </summary>
        private TextWriter GetTextWriterSafely()
        {
            try
            {
                //Opening up file for writing
                return GetStream();
            }
            catch
            {
                UIHandler.Instance.Invoke(() =>
                {
                    KryptonMessageBox.Show(this, "Failed to export. Ensure this file is not in use and there are sufficient privelages.", "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }

            return null;
        }

        /// <summary>
        /// Selected-records export is the all-pages loop with the key dictionary as its filter.
        /// </summary>
        private bool exportSelectedRecords(Dictionary<int, List<long>> selectedRecordsFilter)
        {
            return exportAllPages(selectedRecordsFilter);
        }

        private bool exportAllPages()
        {
            return exportAllPages(null);
        }

        private bool exportAllPages(Dictionary<int, List<long>> selectedRecordsFilter)
        {
            // Setup order matters: the audio exporter is created first, then the file, then the
            // header. Each failure disposes what has already been created and returns false before
            // any page is read.
            DateTime maxOffset = DateTime.Now;

            bool error = false;
            IAudioExporter audioExporter = GetAudioExporterSafely();
            if (audioExporter == null) return false;

            //Opening up file for writing
            TextWriter stream = GetTextWriterSafely();
            if (stream == null)
            {
                audioExporter.Dispose();
                return false;
            }

            //Write header
            try
            {
                writer.WriteHeader(stream);
            }
            catch (Exception)
            {
                UIHandler.Instance.Invoke(() =>
                {
                    KryptonMessageBox.Show(this, "Unable to write to location.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                audioExporter.Dispose();
                return false;
            }

            //Write contents
            for (int i = 1; i <= maxPages && active && !error && stream != null; i++)
            {
                bool isExportRecordPage = true;
                List<long> pageSelection = null;

                //if user wants to export selected records
                if (selectedRecordsFilter != null)
                {

                    // A page missing from the filter, or present with an empty key list, is
                    // skipped without a database read. Otherwise its key list is passed to GetPage
                    // to narrow that page's records.
                    if (selectedRecordsFilter.ContainsKey(i))
                    {
                        if (selectedRecordsFilter.TryGetValue(i, out pageSelection))
                        {
                            if (pageSelection.Count == 0)
                            {
                                isExportRecordPage = false;
                            }
                        }
                    }
                    else
                    {
                        isExportRecordPage = false;
                    }
                }

                if (isExportRecordPage)
                {
                    //if page is not null
                    DatabasePageInfo page = this.result.GetPage(i, pageSelection);
                    // A null page means the database could not be read. The loop stops through the
                    // error flag.
                    if (page != null)
                    {
                        List<DBObject> objs = page.Records;
                        // The wrappers are built once and reused for both the data write and the
                        // audio copy.
                        IEnumerable<HistoryEventWrapper> selEvents = DBObjectToHistoryEventWrapper(objs);

                        try
                        {
                            writer.WriteData(stream, selEvents);
                        }
                        catch (Exception error2)
                        {
                            FileLog.Error("ExportDataForm.ExecuteExport(): While exporting full query, unable to export page, " + error2);
                            UIHandler.Instance.Invoke(() =>
                            {
                                KryptonMessageBox.Show(this, "Export failed. Lost access to file.", "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            });
                            error = true;
                        }

                        if (!error)
                        {
                            // CopyAudioFiles returns true on failure, so its result feeds the
                            // error flag directly.
                            error = CopyAudioFiles(audioExporter, selEvents);
                        }

                        // Records the page number rather than a count, so progress stays monotonic
                        // even when pages are skipped.
                        pagesExported = i;
                    }
                    else
                    {
                        //if page is null
                        UIHandler.Instance.Invoke(() =>
                        {
                            KryptonMessageBox.Show(this, "Export failed. Unable to read from database file.", "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                        error = true;
                    }
                }
                else
                {
                    //if only exporting selected records, mark skipped records as pagesExported
                    pagesExported = i;
                }
            }

            // The audio exporter is disposed on every path that reaches here. The stream is
            // flushed and closed only when no error occurred.
            audioExporter.Dispose();

            if (stream != null && !error)
            {
                //Close and flush
                stream.Flush();
                stream.Close();
            }

            // An export the user stopped (active cleared) is not reported as a success.
            return !error && active;
        }

        /// <summary>
        /// Resolves the database-relative path of an audio event's file through the dispatch
        /// controller.
        /// </summary>
        private string GetPathToAudioFile(TurboVUi.AudioHistoryEventV2 audioEvt)
        {
            return SelvoRix.DispatchController.GetDBPathFromAudioEvent(dbManager, audioEvt);
        }

        /// <summary>
        /// Returns true on failure, not on success. Only HistoryEventV2 events that are
        /// AudioHistoryEventV2 are passed on, and the first exception stops the rest of that page's
        /// audio.
        /// </summary>
        private bool CopyAudioFiles(IAudioExporter audioExporter, IEnumerable<HistoryEventWrapper> wrappers)
        {
            bool error = false;

            //Copy and rename audio files
            if (this.radExportIndividualAudioFiles.Checked || this.radExportCombinedAudioFile.Checked)
            {
                IEnumerable<TurboVUi.AudioHistoryEventV2> audioSelEvents = wrappers.Where(s => s.HistoryEvent is TurboVUi.AudioHistoryEventV2).Select(s => s.HistoryEvent).OfType<TurboVUi.AudioHistoryEventV2>();

                try
                {
                    foreach (TurboVUi.AudioHistoryEventV2 selAudioEvt in audioSelEvents)
                    {
                        audioExporter.ExportAudio(selAudioEvt);
                    }
                }
                catch (Exception error2)
                {
                    FileLog.Error("ExportDataForm: Failed copying audio, " + error2);

                    UIHandler.Instance.Invoke(() =>
                    {
                        KryptonMessageBox.Show(this, "Failed to export audio. Ensure no audio file is in use by another program.",
                            "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });

                    error = true;
                }
            }

            return error;
        }

        /// <summary>
        /// Exports the single current page without a key filter. Unlike the all-pages path, the
        /// audio exporter is built before the page is read, and a failed stream open is reported
        /// through the null check below rather than by an exception.
        /// </summary>
        private bool exportPage()
        {
            bool error = false;
            TextWriter stream = null;
            IAudioExporter audioExporter = null;

            try
            {
                audioExporter = GetAudioExporter();
            }
            catch (Exception)
            {
                UIHandler.Instance.Invoke(() =>
                {
                    KryptonMessageBox.Show(this, "Failed to export audio. Ensure audio files are not in use and there are sufficient privelages.", "Audio Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });

                return false;
            }

            DatabasePageInfo page = result.GetPage(currentPage);
            if (page != null)
            {
                //Opening up file for writing
                try
                {
                    stream = GetStream();
                }
                catch { }
                if (stream != null)
                {
                    //Write header
                    writer.WriteHeader(stream);

                    //Write contents
                    List<DBObject> objs = page.Records;
                    IEnumerable<HistoryEventWrapper> selEvents = DBObjectToHistoryEventWrapper(objs);
                    try
                    {
                        writer.WriteData(stream, selEvents);
                    }
                    catch (Exception error2)
                    {
                        FileLog.Error("ExportDataForm: Failed exporting current page, " + error2);
                        UIHandler.Instance.Invoke(() =>
                        {
                            KryptonMessageBox.Show(this, "Export failed. Lost access to file.", "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        });
                        error = true;
                    }

                    if (!error)
                    {
                        error = CopyAudioFiles(audioExporter, selEvents);
                    }

                    // A single-page export always reports one page done, which fills the progress
                    // bar only when PageCount is 1.
                    pagesExported = 1;
                }
                else
                {
                    UIHandler.Instance.Invoke(() =>
                    {
                        KryptonMessageBox.Show(this, "Unable to write to location.", "Export Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                    error = true;
                }
            }
            else
            {
                UIHandler.Instance.Invoke(() =>
                {
                    KryptonMessageBox.Show(this, "Export failed. Unable to read from database file.", "IO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                error = true;
            }

            audioExporter.Dispose();

            if (stream != null && !error)
            {
                //Close and flush
                stream.Flush();
                stream.Close();
            }
            return !error;
        }

        private void ExecuteExport()
        {
            bool successful = false;
            // Only the chosen scope decides the method; every branch returns true only on a
            // completed export.
            if (this.radSelectedRecords.Checked)
            {
                successful = exportSelectedRecords(this.primaryKeyDictionary);
            }
            else if (this.radAllPages.Checked)
            {
                successful = exportAllPages();
            }
            else
            {
                successful = exportPage();
            }


            // Runs on the UI thread. Clearing active before Close keeps FormClosing from asking
            // whether to stop an export that has already finished.
            this.Invoke(new MethodInvoker(()=>
            {
                active = false;
                if (successful)
                {
                    KryptonMessageBox.Show(this, "Successfully exported data.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                this.Close();
            }));
        }


        /// <summary>
        /// Returns null for an empty path. Otherwise StreamWriter creates the file or truncates an
        /// existing one.
        /// </summary>
        public TextWriter GetStream()
        {
            string path = this.txtExportPath.Text;
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            return new StreamWriter(path);
        }

        /// <summary>
        /// Keeps only records whose data is a HistoryEventV2 and drops all others. Each record's
        /// notes are copied as Note objects beside the event. The result is a materialized list, so
        /// enumerating it twice does not repeat the conversion.
        /// </summary>
        public IEnumerable<HistoryEventWrapper> DBObjectToHistoryEventWrapper(IEnumerable<DBObject> obj)
        {
            List<HistoryEventWrapper> convertedObjs = new List<HistoryEventWrapper>();
            foreach (DBObject dbObj in obj)
            {
                //convert it to audio event
                object data = dbObj.Data;
                if (data is TurboVUi.HistoryEventV2)
                {
                    TurboVUi.HistoryEventV2 evt = (TurboVUi.HistoryEventV2)data;
                    
                    List<Note> notes = new List<Note>();
                    IEnumerable<DBNote> existingNotes = dbObj.GetNotes();
                    foreach (DBNote existingNote in existingNotes)
                    {
                        notes.Add(new Note(existingNote.Note, existingNote.Timestamp));
                    }

                    HistoryEventWrapper wrapper = new HistoryEventWrapper(evt, notes);
                    convertedObjs.Add(wrapper);
                }
            }
            return convertedObjs;
        }

        /// <summary>
        /// Shows the slow-export warning when the all-pages option changes. The current-page
        /// handler hides it again.
        /// </summary>
        private void radAllPages_CheckedChanged(object sender, EventArgs e)
        {
            this.lblWarningAllPages.Visible = true;
        }

        private void radCurrentPage_CheckedChanged(object sender, EventArgs e)
        {
            this.lblWarningAllPages.Visible = false;
        }

        private void btnBrowse_Click_1(object sender, EventArgs e)
        {
            using (SaveFileDialog fsd = new SaveFileDialog())
            {
                fsd.FileName = "export.csv";
                fsd.Title = "Select export file...";
                fsd.Filter = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
                // Overwrite confirmation is left to btnOK_Click, so the dialog does not ask twice.
                fsd.CheckFileExists = false;
                fsd.OverwritePrompt = false;
                DialogResult dialogResult = fsd.ShowDialog(this);
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    string text = fsd.FileName;
                    this.txtExportPath.Text = text;
                }
            }
        }

        /// <summary>
        /// Runs every 250 ms while the export is active. It reads fields the worker writes, without
        /// locking, and only updates labels and the bar.
        /// </summary>
        private void pollExport_Tick(object sender, EventArgs e)
        {
            if (lastDayExported != null)
            {
                this.lblExportInfoDay.Text = lastDayExported.Value.ToShortDateString();
            }

            string numRecord = "0";
            if (pagesExported != 0)
            {
                // The "0,0" custom format adds group separators. For example, 1234 gives "1,234"
                // with the current culture's separator.
                numRecord = string.Format("{0:0,0}", pagesExported);
            }
            this.lblExportInfoNumRecords.Text = numRecord;
           
            // Percent is pages done over result.PageCount, capped at 100. For example, 3 of 12
            // pages gives 25; with no pages counted yet it stays at 0.
            int pageCount = result.PageCount;
            this.progressBar.Value = pageCount == 0 ? 0 : (int)Math.Min(100, ((double)pagesExported / (double)pageCount * 100));
        }

        private void ExportDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While an export runs, the user must confirm stopping; answering No cancels the
            // close.
            if (active)
            {
                DialogResult result = KryptonMessageBox.Show(this, "Export is in progress. Do you want to stop exporting?", "Cancel Export?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Even after the user confirms, a user-initiated close is cancelled while the worker
            // runs. Clearing active below makes the loop end, and the worker's final callback
            // calls Close again with active already false, so the form then closes.
            if (e.CloseReason == CloseReason.UserClosing && active)
            {
                e.Cancel = true;
            }

            active = false;
            if (this.thread != null)
            {
                // Waits at most 100 ms so the UI thread does not block on a long page write. The
                // worker may still be running when this returns.
                this.thread.Join(100);
            }
        }

        private void txtExportPath_TextChanged(object sender, EventArgs e)
        {
            // OK is enabled only while a path is entered, which keeps an empty path out of
            // GetStream in normal use.
            this.btnOK.Enabled = this.txtExportPath.Text.Length > 0;
        }

        private void chkAddStreetAddressColumn_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
    
}
