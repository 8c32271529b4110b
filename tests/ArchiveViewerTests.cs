/*
 * xUnit tests that drive the archive viewer form through its application menu, ribbon buttons,
 * keys and raw mouse events, then check titles, pickers, rows, files and message texts. Each test
 * opens an ArchiveViewerSession, which supplies the archive folder, its seeded events, a clock, a
 * licence and search helpers, and shows a DatabaseViewerForm. Dialog answers from Ui.Answer are
 * set up before the action that raises the dialog, and the returned Shown holds the text it
 * displayed. Private controls and state are read by field name through FormRunner.Field, so
 * renaming a form field breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using DatabaseViewer;
using DBManagerLib;
using GPSDisplay;
using NAudio.Wave;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so these form tests do not run at
    /// the same time as other tests in the "Forms" collection.
    /// </summary>
    [Collection("Forms")]
    public class ArchiveViewerTests
    {
        [Fact]
        public void WithoutALicenceFileTheViewerSaysSoAndClosesWithoutAsking()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                // The Exit answer is registered only to detect the confirmation; asked.Text
                // staying null proves the form closed without asking.
                Ui.Shown missing = Ui.Answer("Missing License", "OK");
                Ui.Shown asked = Ui.Answer("Exit", "No");
                // A null licence is what makes the viewer report the missing licence and close
                // itself.
                DatabaseViewerForm form = session.Show(session.Archive, null);
                // Pumps messages until the form is disposed; the second argument bounds the wait
                // and the result says whether it happened in time.
                Assert.True(FormRunner.PumpUntil(() => form.IsDisposed, 10));
                Assert.StartsWith("Missing software license", missing.Text);
                Assert.Null(asked.Text);
            }
        }

        [Fact]
        public void OpensAnArchiveFromTheMenuItsShortcutAndTheRecentListThatIsSavedOnExit()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            using (TestFolder other = new TestFolder())
            {
                // Builds a second archive in another folder holding one text event two minutes
                // old, and shuts it down before the viewer opens it.
                DBManager second = new DBManager(other.Path, new SQLiteDBFileFactory());
                second.Insert(session.Now.AddMinutes(-2), new TextHistoryEventV2 { timestamp = session.Now.AddMinutes(-2), user = ArchiveViewerSession.Van, toUser = ArchiveViewerSession.Desk, text = "second archive" });
                second.Shutdown();
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);

                // Choosing the session's folder itself finds no database, so the "No Database"
                // message appears and the title stays on the first archive.
                Ui.Shown noArchive = Ui.Answer("No Database", "OK");
                Ui.Answer("Browse For Folder", d => ChooseFolder(d, session.Folder.Path));
                Ui.AppMenu(form, "Open");
                Assert.Equal("Unable to locate a database under this directory.", noArchive.Text);
                Assert.Equal("Archive Viewer - " + session.Archive, form.Text);

                // The Ctrl+O shortcut opens the same folder dialog as the menu and this time
                // switches to the second archive.
                Ui.Answer("Browse For Folder", d => ChooseFolder(d, other.Path));
                Ui.Key(form, Keys.Control | Keys.O);
                Assert.Equal("Archive Viewer - " + other.Path, form.Text);
                // A one-hour window holds only the event written above, so exactly one row comes
                // back.
                session.Search(session.Local.AddHours(-1), session.Local.AddMinutes(1));
                Assert.Equal("second archive", ((TextHistoryEventV2)session.Rows.Single().DBObject.Data).text);

                Ui.Answer("Exit", "Yes");
                Ui.AppMenu(form, "Exit");
                Assert.True(FormRunner.PumpUntil(() => form.IsDisposed, 5));
                // The recent list is written on exit with the latest archive first, so it holds
                // the second archive, then the session's.
                Assert.Equal(new[] { other.Path, session.Archive }, File.ReadAllLines(DatabaseViewerForm.GetRecentDatabasePath()));

                form = session.Show(other.Path, ArchiveViewerSession.Licence);
                // The recent list shows up as app-menu entries named by path, and clicking the
                // session's entry reopens its archive.
                Ui.AppMenu(form, session.Archive);
                Assert.Equal("Archive Viewer - " + session.Archive, form.Text);
                session.Search(session.Local.AddMinutes(-30), session.Local.AddMinutes(1));
                // The expected count comes from session.Count over the same window, not from a
                // fixed number.
                Assert.Equal(session.Count(session.Local.AddMinutes(-30), session.Local.AddMinutes(1)), session.RecordsFound);
            }
        }

        [Fact]
        public void EachTimeIntervalOfTheMenuSetsThePickersAndFindsTheRecordsInIt()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                // Separators and other item kinds are dropped so that only the clickable interval
                // entries are counted and clicked.
                List<KryptonContextMenuItemBase> entries = FormRunner.Field<List<KryptonContextMenuItemBase>>(form, "timeIntervalMenuItems")
                    .Where(i => i is KryptonContextMenuItem).ToList();
                Assert.Equal(11, entries.Count);
                foreach (KryptonContextMenuItemBase entry in entries)
                {
                    // The ribbon button captioned with the down-triangle character opens the time
                    // interval menu.
                    Ui.ClickRibbon(form, "\u25BE");
                    Ui.ClickMenu(((KryptonContextMenuItem)entry).Text);
                    TimeIntervalCalculator interval = FormRunner.Field<TimeIntervalCalculator>(entry, "interval");
                    // The custom interval keeps whatever the pickers hold, so the test moves the
                    // start two days back to get a non-empty window.
                    if (interval.ToString() == "Custom Interval")
                    {
                        Picker(form, "dateTimeStartDate").Value = DateTime.Now.AddDays(-2).Date;
                        Picker(form, "dateTimeStartTime").Value = DateTime.Now.AddDays(-2);
                    }
                    session.SearchNow();
                    // The date picker gives the day and the time picker the time of day; both are
                    // combined, for example 2 May plus 10:15 gives 2 May 10:15.
                    DateTime start = Picker(form, "dateTimeStartDate").Value.Date + Picker(form, "dateTimeStartTime").Value.TimeOfDay;
                    DateTime end = Picker(form, "dateTimeEndDate").Value.Date + Picker(form, "dateTimeEndTime").Value.TimeOfDay;
                    // The expected interval is computed again from the current time, so a
                    // difference of up to one minute on either end is accepted.
                    TimeInterval expected = interval.GetTimeInterval(DateTime.Now);
                    Assert.InRange((start - expected.Start).TotalMinutes, -1, 1);
                    Assert.InRange((end - expected.End).TotalMinutes, -1, 1);
                    Assert.Equal(session.Count(start, end), session.RecordsFound);
                }
            }
        }

        [Fact]
        public void TypeFiltersAllAndKeywordsNarrowTheSearch()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                // With All switched off no type filter is selected, so the search that follows is
                // refused with the "Missing Filters" message.
                Ui.ClickRibbon(form, "All");
                Ui.Shown noFilter = Ui.Answer("Missing Filters", "OK");
                session.Search(session.Local.AddYears(-3), session.Local.AddHours(1));
                Assert.StartsWith("No filters selected", noFilter.Text);

                // Text alone narrows the results to the three text records of the archive.
                Ui.ClickRibbon(form, "Text");
                session.SearchNow();
                Assert.Equal(3, session.RecordsFound);
                Assert.All(session.Rows, r => Assert.IsType<TextHistoryEventV2>(r.DBObject.Data));

                Ui.ClickRibbon(form, "All");
                // Keywords match the address of GPS fixes; "Colfax" finds ten fixes, all on Colfax
                // Ave.
                session.SearchNow("Colfax");
                Assert.Equal(10, session.RecordsFound);
                Assert.All(session.Rows, r => Assert.Equal("Colfax Ave", ((GPSHistoryEventV2)r.DBObject.Data).address));
                session.SearchNow("Depot");
                // The geofence name is searched as well, so "Depot" finds a single geofence event.
                Assert.Equal("Depot", ((GeoFenceConditionHistoryEvent)session.Rows.Single().DBObject.Data).Name);
                session.SearchNow("Nowhere");
                Assert.Equal(0, session.RecordsFound);
            }
        }

        [Fact]
        public void PagesWithTheArrowsAndNumbersAndKeepsTheTickedRecordsOfEachPage()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                // Exact type comparison leaves out subclasses of GPSHistoryEventV2; the list, in
                // seeded order, gives the expected first row of each page.
                List<GPSHistoryEventV2> fixes = session.Events.Where(e => e.GetType() == typeof(GPSHistoryEventV2) && e.timestamp < session.Now.AddHours(-3)).Cast<GPSHistoryEventV2>().ToList();
                session.Search(session.Local.AddHours(-5), session.Local.AddHours(-3));
                // 230 records at 100 rows a page give three pages: 100, 100 and 30.
                Assert.Equal(230, session.RecordsFound);
                Assert.Equal(100, session.Rows.Count);
                Assert.Equal(3, FormRunner.Field<CustomScrollTest.CustomScroller>(form, "pagePanel").MaxNumber);

                // Clicking column 0 ticks the row; rows 0 and 5 are ticked on page one before
                // paging away.
                session.Click(session.Rows[0], 0);
                session.Click(session.Rows[5], 0);
                FormRunner.Field<Button>(form, "btnNext").PerformClick();
                Assert.Equal(fixes[100].lat, ((GPSHistoryEventV2)session.Rows[0].DBObject.Data).lat);
                // The checked keys belong to the shown page, so page two starts with none ticked.
                Assert.Empty(session.Table.AllCheckedPrimaryKeys);

                CustomScrollTest.CustomScroller pager = FormRunner.Field<CustomScrollTest.CustomScroller>(form, "pagePanel");
                // The click goes to the centre of the third number: with a spacing of 20 pixels, x
                // is 10 + 40 = 50, inside the 40 to 60 slot of page 3.
                Ui.Mouse(pager, "OnMouseClick", MouseButtons.Left, new Point(pager.NumberSpacing / 2 + 2 * pager.NumberSpacing, pager.Height / 2), 1);
                // Page 3 holds the remaining 230 - 200 = 30 rows, starting at fix 200.
                Assert.Equal(30, session.Rows.Count);
                Assert.Equal(fixes[200].lat, ((GPSHistoryEventV2)session.Rows[0].DBObject.Data).lat);

                FormRunner.Field<Button>(form, "btnPrev").PerformClick();
                FormRunner.Field<Button>(form, "btnPrev").PerformClick();
                Assert.Equal(fixes[0].lat, ((GPSHistoryEventV2)session.Rows[0].DBObject.Data).lat);
                // Coming back to page one restores its ticks, in row order, as the row IDs of rows
                // 0 and 5.
                Assert.Equal(new[] { session.Rows[0].DBObject.RowID.Value, session.Rows[5].DBObject.RowID.Value }, session.Table.AllCheckedPrimaryKeys);
            }
        }

        [Fact]
        public void ShowsTheSelectedRecordsDetailsAndPlaysAndSavesRecordings()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                SplitContainer split = FormRunner.Field<SplitContainer>(form, "splitContainer");
                session.Search(session.Local.AddMinutes(-30), session.Local.AddMinutes(1));

                // Clicking column 2 selects the record, and the detail pane swaps its control for
                // the one suited to the record type.
                session.Click(session.Row(e => e is TextHistoryEventV2), 2);
                Assert.EndsWith(") Return to base please", FormRunner.Field<TextBox>(form, "txtTextMsg").Text);
                Assert.Same(FormRunner.Field<TextBox>(form, "txtTextMsg"), split.Panel2.Controls[0]);

                session.Click(session.Row(e => e is GeoFenceConditionHistoryEvent), 2);
                FullGPSControl map = FormRunner.Field<FullGPSControl>(form, "map");
                Assert.Same(map, split.Panel2.Controls[0]);
                // A geofence record shows the map centred on its position and with the truck as
                // the selected user.
                Assert.True(User.IsEqualTo(ArchiveViewerSession.Truck, map.Map.SelectedUser));
                Assert.Equal(39.75, map.Map.Position.Lat, 3);

                // The saved copy is compared byte by byte with the stored recording of the first
                // seeded audio event.
                AudioHistoryEventV2 call = (AudioHistoryEventV2)session.Events.First(e => e is AudioHistoryEventV2);
                session.Click(session.Row(e => e is AudioHistoryEventV2 && ((AudioHistoryEventV2)e).audio_id.callId == 42), 2);
                SelvoRix.AudioFilePlayer player = FormRunner.Field<SelvoRix.AudioFilePlayer>(form, "audioPlayer");
                Assert.Same(player, split.Panel2.Controls[0]);
                Assert.True(player.Enabled);
                Label time = FormRunner.Field<Label>(player, "timeLbl");
                Button play = FormRunner.Field<Button>(player, "playButton");
                play.PerformClick();
                // Play is judged to work once the time label reaches one second.
                Assert.True(FormRunner.PumpUntil(() => time.Text == "00:01", 5));
                // A second click on the play button stops playback, which the isPlaying field
                // confirms.
                play.PerformClick();
                Assert.False(FormRunner.Field<bool>(player, "isPlaying"));

                TrackBar seek = FormRunner.Field<TrackBar>(player, "progressTrackBar");
                // Pressing and releasing 20 pixels from the right end of the seek bar jumps near
                // the end and resumes playback, which then runs out by itself.
                Point end = new Point(seek.Width - 20, seek.Height / 2);
                Ui.Mouse(seek, "OnMouseDown", MouseButtons.Left, end, 1);
                Ui.Mouse(seek, "OnMouseUp", MouseButtons.Left, end, 1);
                Assert.True(FormRunner.Field<bool>(player, "isPlaying"));
                Assert.True(seek.Value > 80);
                Assert.True(FormRunner.PumpUntil(() => !FormRunner.Field<bool>(player, "isPlaying"), 5));

                FormRunner.Field<Button>(player, "volumeButton").PerformClick();
                // The volume button opens a popup whose slider sets the player volume; 0.3 sets
                // the slider to 30.
                RadioVolumeCtrlAt(0.3F);
                Assert.Equal(0.3F, player.Volume, 2);

                string copy = session.Folder.File("copy.wav");
                // In the Save As dialog the combo box already holding a .wav name is overwritten
                // with the target path before Save is pressed.
                Ui.Answer("Save As", d => { FormRunner.Find<ComboBox>(d).First(c => c.Text.EndsWith(".wav")).Text = copy; Ui.Press(d, "Save"); });
                FormRunner.Call(FormRunner.Field<Control>(player, "saveLink"), "OnClick", EventArgs.Empty);
                Assert.Equal(File.ReadAllBytes(DispatchController.GetDBPathFromAudioEvent(form.DatabaseManager, call)), File.ReadAllBytes(copy));

                // Selected again first: the player's pane grows and the list scrolls the row up.
                session.Click(session.Row(e => e is AudioHistoryEventV2 && ((AudioHistoryEventV2)e).audio_id.callId == 42), 2);
                // The second click, made with the last argument true, leaves the player running.
                session.Click(session.Row(e => e is AudioHistoryEventV2 && ((AudioHistoryEventV2)e).audio_id.callId == 42), 2, MouseButtons.Left, true);
                Assert.True(FormRunner.Field<bool>(player, "isPlaying"));

                // The keyword search covers three years so that the Colfax fixes are found, and
                // the fourth one is selected.
                session.Search(session.Local.AddYears(-3), session.Local.AddHours(1), "Colfax");
                GPSHistoryEventV2 fix = (GPSHistoryEventV2)session.Rows[3].DBObject.Data;
                session.Click(session.Rows[3], 2);
                Assert.Same(map, split.Panel2.Controls[0]);
                // Selecting a GPS fix centres the map on that fix, checked to four decimal places.
                Assert.Equal(fix.lat, map.Map.Position.Lat, 4);
                Assert.True(User.IsEqualTo(ArchiveViewerSession.Truck, map.Map.SelectedUser));
            }
        }

        [Fact]
        public void AddsANoteThatIsStoredAndShownUnderItsRecord()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                session.Search(session.Local.AddMinutes(-30), session.Local.AddMinutes(1));
                // The note dialog's single text box is filled and confirmed before the context
                // menu item that opens it is clicked.
                Ui.Answer("Add Note", d => { FormRunner.Find<TextBox>(d).Single().Text = "called back at 10:40"; Ui.Press(d, "OK"); });
                // A right click on column 2 of the emergency row opens its context menu, from
                // which Add Note is chosen.
                session.Click(session.Row(e => e is EmergencyHistoryEventV2), 2, MouseButtons.Right);
                Ui.ClickMenu("Add Note");

                // The search is run again so that the stored note is read back and shown as the
                // only sub-row of its record, in cell 2.
                session.SearchNow();
                TurboVuiRow row = session.Row(e => e is EmergencyHistoryEventV2);
                Assert.Equal("called back at 10:40", ((Note)row.SubRows.Single().Cells[2].Data).Value);
                // With Notes Only on, only records that carry a note are listed, which is the one
                // emergency record.
                Ui.ClickRibbon(form, "Notes Only");
                session.SearchNow();
                Assert.IsType<EmergencyHistoryEventV2>(session.Rows.Single().DBObject.Data);
                // After a second click on Notes Only, a keyword taken from the note text still
                // finds the emergency record.
                Ui.ClickRibbon(form, "Notes Only");
                session.SearchNow("called");
                Assert.IsType<EmergencyHistoryEventV2>(session.Rows.Single().DBObject.Data);
            }
        }

        [Fact]
        public void ExportsTheSelectedOrAllRecordsToCsvWithTheirRecordings()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                // Exporting before any search is refused with a message asking for a search first.
                Ui.Shown noSearch = Ui.Answer("No Data", "OK");
                Ui.AppMenu(form, "Export...");
                Assert.Equal("A search must be executed before data can be exported.", noSearch.Text);

                session.Search(session.Local.AddMinutes(-30), session.Local.AddMinutes(1));
                // Ticking each audio row makes them the selection that the default export writes.
                foreach (TurboVuiRow call in session.Rows.Where(r => r.DBObject.Data is AudioHistoryEventV2))
                {
                    session.Click(call, 0);
                }
                string csv = session.Folder.File("calls.csv");
                Export(form, "radExportIndividualAudioFiles", csv, "Success");
                string[] lines = File.ReadAllLines(csv);
                // Three lines are the header plus the two ticked calls; each line splits into 16
                // quoted fields on the "," separator.
                Assert.Equal(3, lines.Length);
                Assert.All(lines, l => Assert.Equal(16, l.Split(new[] { "\",\"" }, StringSplitOptions.None).Length));
                Assert.StartsWith("\"Radio Type\",\"Username\",\"ID\",\"Gateway\"", lines[0]);
                // Individual audio export writes one WAV per call next to the CSV, named 42_7.wav
                // and 43_7.wav.
                Assert.Equal(new[] { "42_7.wav", "43_7.wav" }, Directory.GetFiles(session.Folder.Path, "*.wav").Select(Path.GetFileName).OrderBy(n => n));

                string all = session.Folder.File("all.csv");
                // Choosing all pages exports every found record, six plus the header, and joins
                // the recordings into all.wav beside all.csv.
                Export(form, "radExportCombinedAudioFile", all, "Success", "radAllPages");
                Assert.Equal(7, File.ReadAllLines(all).Length);
                Assert.Contains(File.ReadAllLines(all), l => l.Contains("\"Return to base please\""));
                using (WaveFileReader combined = new WaveFileReader(session.Folder.File("all.wav")))
                {
                    // The combined file lasts about three seconds; the precision argument compares
                    // after rounding to one decimal place.
                    Assert.Equal(3.0, combined.TotalTime.TotalSeconds, 1);
                }

                // A target inside a folder that does not exist ends with the "IO Error" message
                // instead of "Success".
                Ui.Shown noFolder = Export(form, "radNoAudioExport", Path.Combine(session.Folder.Path, "missing", "x.csv"), "IO Error", "radAllPages");
                Assert.StartsWith("Failed to export.", noFolder.Text);

                // A window in the future finds nothing, and exporting then gives a different "No
                // Data" text from the one before any search.
                session.Search(session.Local.AddDays(1), session.Local.AddDays(2));
                Assert.Equal(0, session.RecordsFound);
                Ui.Shown nothing = Ui.Answer("No Data", "OK");
                Ui.AppMenu(form, "Export...");
                Assert.Equal("The search found no records to export.", nothing.Text);
            }
        }

        [Fact]
        public void AboutRowSizeAndExitWhichAsksFirst()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                // The About dialog is closed by its answer, and its title confirms it was shown.
                Ui.Shown about = Ui.Answer("About Archive History", d => d.Close());
                Ui.AppMenu(form, "About");
                Assert.Equal("About Archive History", about.Text);

                session.Search(session.Local.AddMinutes(-30), session.Local.AddMinutes(1));
                // Rows start at the big height; a click on lblSearchInactive switches every row to
                // the small height.
                Assert.All(session.Rows, r => Assert.Equal(TurboVuiRow.BIG_ROW_HEIGHT, r.Height));
                Ui.Mouse(FormRunner.Field<Control>(form, "lblSearchInactive"), "OnMouseClick", MouseButtons.Left, new Point(5, 5), 1);
                Assert.All(session.Rows, r => Assert.Equal(TurboVuiRow.SMALL_ROW_HEIGHT, r.Height));

                // Answering No to the exit question keeps the form open; Yes closes and disposes
                // it.
                Ui.Answer("Exit", "No");
                Ui.AppMenu(form, "Exit");
                Assert.True(form.Visible);
                Ui.Answer("Exit", "Yes");
                Ui.AppMenu(form, "Exit");
                Assert.True(FormRunner.PumpUntil(() => form.IsDisposed, 5));
                // Only the archive opened in this test is in the recent list written on exit.
                Assert.Equal(new[] { session.Archive }, File.ReadAllLines(DatabaseViewerForm.GetRecentDatabasePath()));
            }
        }

        [Fact]
        public void EnterInTheKeywordBoxWithTheStartAfterTheEndIsReported()
        {
            using (ArchiveViewerSession session = new ArchiveViewerSession())
            {
                DatabaseViewerForm form = session.Show(session.Archive, ArchiveViewerSession.Licence);
                Ui.Shown invalid = Ui.Answer("Invalid Time Range", "OK");
                // The custom interval is picked so that the start date can be moved two days into
                // the future, after the end.
                Ui.ClickRibbon(form, "\u25BE");
                Ui.ClickMenu("Custom Interval");
                Picker(form, "dateTimeStartDate").Value = DateTime.Now.AddDays(2);
                // Enter in the keyword box starts a search, which is refused for the bad range,
                // and the search timer is left off.
                FormRunner.Call(FormRunner.Field<TextBox>(form, "txtSearch"), "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal("Start time must be before end time.", invalid.Text);
                Assert.False(FormRunner.Field<Timer>(form, "timerSearch").Enabled);
            }
        }

        private static KryptonRibbonGroupDateTimePicker Picker(Form form, string name)
        {
            // Looks up one of the form's ribbon date or time pickers by its field name.
            return FormRunner.Field<KryptonRibbonGroupDateTimePicker>(form, name);
        }

        /// <summary>
        /// Moves the slider of the volume popup that is open.
        /// </summary>
        private static void RadioVolumeCtrlAt(float volume)
        {
            // The popup opens as a separate window, so all open windows are searched for a
            // RadioVolumeCtrl and its TrackBar until one appears; the lambda stores it in slider.
            TrackBar slider = null;
            Assert.True(FormRunner.PumpUntil(() => (slider = Ui.Windows().SelectMany(w => FormRunner.Find<SelvoRix.RadioVolumeCtrl>(w))
                .SelectMany(c => FormRunner.Find<TrackBar>(c)).FirstOrDefault()) != null, 5));
            // The slider runs in hundredths of the volume, so 0.3 becomes 30.
            slider.Value = (int)(volume * 100);
        }

        /// <summary>
        /// Exports through the Export dialog with an audio choice (and a record choice) to a file,
        /// and presses OK on the message that ends it.
        /// </summary>
        private static Ui.Shown Export(Form form, string audio, string path, string endTitle, string records = null)
        {
            // The closing message answer is registered first so it is ready when the export
            // finishes; the caller checks its text.
            Ui.Shown end = Ui.Answer(endTitle, "OK");
            // The Export dialog's answer picks the audio option, then the record option if given,
            // writes the path and presses OK.
            Ui.Answer("Export...", d =>
            {
                FormRunner.Field<RadioButton>(d, audio).Checked = true;
                if (records != null)
                {
                    FormRunner.Field<RadioButton>(d, records).Checked = true;
                }
                FormRunner.Field<TextBox>(d, "txtExportPath").Text = path;
                FormRunner.Field<Button>(d, "btnOK").PerformClick();
            });
            Ui.AppMenu(form, "Export...");
            // Waits for the closing message to be shown, without asserting the result; the caller
            // checks the returned text.
            FormRunner.PumpUntil(() => end.Text != null, 10);
            return end;
        }

        [Fact]
        public void TestScreensListEveryEventTypeAndTheDemoBuilderMakesEventsOfItsUsers()
        {
            // The test screen lists sample events of every type; the expected row total is 168 +
            // 28 + 8 + 28 + 7 + 7 = 246.
            using (DBViewerVisualTest form = new DBViewerVisualTest())
            {
                form.Show();
                HistoryEventTable table = FormRunner.Field<HistoryEventListControl>(form, "table").Table;
                Assert.Equal(168 + 28 + 8 + 28 + 7 + 7, table.TableModel.Rows.Count);
            }
            // Twenty random demo events are drawn, and each one's user must be one of the
            // builder's random users.
            for (int i = 0; i < 20; i++)
            {
                HistoryEventV2 evt = TurboDemoDatabaseBuilder.GetRandomEvent();
                Assert.Contains(TurboDemoDatabaseBuilder.randomUsers, u => User.IsEqualTo(u, evt.user));
            }
        }

        /// <summary>
        /// The folder dialog's answer: the folder chosen, then OK.
        /// </summary>
        private static void ChooseFolder(Form dialog, string path)
        {
            // The dialog's private owner field holds the FolderBrowserDialog; setting DialogResult
            // on the modal form closes it with the chosen folder.
            FormRunner.Field<FolderBrowserDialog>(dialog, "owner").SelectedPath = path;
            dialog.DialogResult = DialogResult.OK;
        }
    }
}
