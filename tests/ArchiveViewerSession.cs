using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DatabaseViewer;
using DBManagerLib;
using DispatchCore;
using NAudio.Wave;
using TurboVUi;
using XPTable.Models;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// An archive written as the console writes its history (with the console's searchable fields,
    /// and a WAV file for each call), and the Archive Viewer opened on it. The viewer's recent list
    /// is put back as it was on Dispose.
    /// </summary>
    public sealed class ArchiveViewerSession : IDisposable
    {
        public static readonly User Truck = new User(1012, "Truck 12") { isMototrboRadio = true };
        public static readonly User Van = new User(1020, "Van 20") { isMototrboRadio = true };
        public static readonly User Desk = new User(5, "Dispatch") { isClient = true };
        public static readonly DispatchLicenseSettings Licence = new DispatchLicenseSettings("test", false, 4, false, 10, false, true, true, 0, null);

        public readonly TestFolder Folder = new TestFolder();
        /// <summary>
        /// The time the archive's recent events are stored before (UTC); they stay within one day
        /// file, so a search of them gives one page.
        /// </summary>
        public readonly DateTime Now = DateTime.UtcNow.TimeOfDay < TimeSpan.FromMinutes(30) ? DateTime.UtcNow.Date.AddMinutes(30) : DateTime.UtcNow;
        public readonly List<HistoryEventV2> Events = new List<HistoryEventV2>();
        public DatabaseViewerForm Form;
        private DBManager manager;
        private readonly string recentList = DatabaseViewerForm.GetRecentDatabasePath();
        private readonly string[] recentBefore;

        public ArchiveViewerSession()
        {
            Ui.Watch();
            recentBefore = File.Exists(recentList) ? File.ReadAllLines(recentList) : null;
            Directory.CreateDirectory(Path.GetDirectoryName(recentList));
            File.WriteAllText(recentList, "");
            Archive = Folder.File("archive");
            RadioProDBManager manager = new RadioProDBManager(Archive, new SQLiteDBFileFactory());
            DateTime fixes = Now.AddHours(-4).Date == Now.AddHours(-4).AddMinutes(5).Date ? Now.AddHours(-4) : Now.AddHours(-4).AddMinutes(-10);
            for (int i = 0; i < 230; i++)
            {
                Add(manager, new GPSHistoryEventV2(fixes.AddSeconds(i), Truck, 3, 1, 39.7f + i * 0.0001f, -104.99f, 30)
                { address = i < 10 ? "Colfax Ave" : "Broadway" });
            }
            Add(manager, new TextHistoryEventV2 { timestamp = Now.AddMinutes(-1), user = Desk, toUser = Van, text = "Return to base please" });
            Add(manager, Call(Now.AddMinutes(-5), Van, Desk, AUDIOEVENT_DIR.RX_PRIVATE, 42, 2));
            Add(manager, Call(Now.AddMinutes(-6), Desk, Truck, AUDIOEVENT_DIR.TX_PRIVATE, 43, 1));
            GeoFenceConditionHistoryEvent fence = new GeoFenceConditionHistoryEvent(Now.AddMinutes(-10), Truck) { Name = "Depot", userNames = "Truck 12", CondionMetFor = TimeSpan.FromMinutes(2) };
            fence.Region.Lat1 = 39.75;
            fence.Region.Lng1 = -105.0;
            Add(manager, fence);
            Add(manager, new EmergencyHistoryEventV2 { timestamp = Now.AddMinutes(-15), user = Van });
            Add(manager, new CallAlertHistoryEventV2 { timestamp = Now.AddMinutes(-20), user = Desk, toUser = Truck });
            Add(manager, new StopHistoryEvent { timestamp = Now.AddDays(-1), user = Truck, lat = 39.75f, lon = -105f, stoppedFor = TimeSpan.FromMinutes(10), address = "Union Station" });
            Add(manager, new GPSHistoryEventV2(Now.AddDays(-8), Van, 3, 1, 39.6f, -105.1f, 20));
            Add(manager, new TextHistoryEventV2 { timestamp = Now.AddDays(-35), user = Van, toUser = Desk, text = "Old message" });
            Add(manager, new TextHistoryEventV2 { timestamp = Now.AddDays(-400), user = Van, toUser = Desk, text = "Older message" });
            manager.Shutdown();
            foreach (AudioHistoryEventV2 call in Events.OfType<AudioHistoryEventV2>())
            {
                using (WaveFileWriter writer = new WaveFileWriter(DispatchController.GetDBPathFromAudioEvent(manager, call), new WaveFormat(11025, 16, 1)))
                {
                    byte[] samples = new byte[(int)call.event_elaps.TotalSeconds * 11025 * 2];
                    writer.Write(samples, 0, samples.Length);
                }
            }
        }

        public string Archive { get; private set; }

        /// <summary>
        /// Now in local time, as the viewer's pickers show it.
        /// </summary>
        public DateTime Local
        {
            get { return Now.ToLocalTime(); }
        }

        private void Add(DBManager manager, HistoryEventV2 evt)
        {
            evt.gatewayName = "North GW";
            evt.channelName = "Ops 1";
            evt.zoneName = "Zone A";
            evt.zone = 1;
            evt.chan = 3;
            manager.Insert(evt.timestamp, evt);
            Events.Add(evt);
        }

        private static AudioHistoryEventV2 Call(DateTime time, User from, User to, AUDIOEVENT_DIR dir, ulong id, int seconds)
        {
            return new AudioHistoryEventV2 { timestamp = time, user = from, toUser = to, audio_dir = dir, audio_id = new AudioID(from, 7, id), event_elaps = TimeSpan.FromSeconds(seconds) };
        }

        /// <summary>
        /// Starts the viewer on an archive folder (as the program's start does, with its own
        /// manager) and shows it.
        /// </summary>
        public DatabaseViewerForm Show(string archive, DispatchLicenseSettings licence)
        {
            manager = new DBManager(archive, new SQLiteDBFileFactory());
            Form = new DatabaseViewerForm(manager, new GPSMapSettings(), licence);
            Form.Show();
            FormRunner.PumpUntil(() => false, 1);
            return Form;
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Ui.Answer("Exit", "Yes");
                Form.Close();
                Form.Dispose();
            }
            Ui.Forget();
            if (manager != null)
            {
                manager.Shutdown();
            }
            if (recentBefore != null)
            {
                File.WriteAllLines(recentList, recentBefore);
            }
            else
            {
                File.Delete(recentList);
            }
            Folder.Dispose();
        }

        /// <summary>
        /// Searches from..to (local time) with the Custom interval and waits for the result.
        /// </summary>
        public void Search(DateTime fromLocal, DateTime toLocal, string keywords = "")
        {
            Ui.ClickRibbon(Form, "\u25BE");
            Ui.ClickMenu("Custom Interval");
            FormRunner.Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupDateTimePicker>(Form, "dateTimeStartDate").Value = fromLocal.Date;
            FormRunner.Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupDateTimePicker>(Form, "dateTimeStartTime").Value = fromLocal;
            FormRunner.Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupDateTimePicker>(Form, "dateTimeEndDate").Value = toLocal.Date;
            FormRunner.Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupDateTimePicker>(Form, "dateTimeEndTime").Value = toLocal;
            SearchNow(keywords);
        }

        /// <summary>
        /// Types the keywords, presses Search and waits until the query is done.
        /// </summary>
        public void SearchNow(string keywords = "")
        {
            FormRunner.Field<TextBox>(Form, "txtSearch").Text = keywords;
            FormRunner.Field<Button>(Form, "btnSearch").PerformClick();
            Assert.True(FormRunner.PumpUntil(() => !FormRunner.Field<Timer>(Form, "timerSearch").Enabled));
            FormRunner.PumpUntil(() => false, 1);
        }

        /// <summary>
        /// The number of events stored between two local times.
        /// </summary>
        public int Count(DateTime fromLocal, DateTime toLocal)
        {
            return Events.Count(e => e.timestamp.ToLocalTime() >= fromLocal && e.timestamp.ToLocalTime() <= toLocal);
        }

        public int RecordsFound
        {
            get { return int.Parse(FormRunner.Field<Label>(Form, "lblRecordsSearched").Text); }
        }

        public HistoryEventTable Table
        {
            get { return FormRunner.Field<HistoryEventListControl>(Form, "lstDatabaseView").Table; }
        }

        /// <summary>
        /// The event rows of the page shown.
        /// </summary>
        public List<TurboVuiRow> Rows
        {
            get { return Table.TableModel.Rows.OfType<TurboVuiRow>().ToList(); }
        }

        public TurboVuiRow Row(Func<HistoryEventV2, bool> match)
        {
            return Rows.Single(r => match((HistoryEventV2)r.DBObject.Data));
        }

        /// <summary>
        /// Clicks (or double-clicks) a cell of a row with the mouse button.
        /// </summary>
        public void Click(Row row, int column, MouseButtons button = MouseButtons.Left, bool doubleClick = false)
        {
            Table.EnsureVisible(row.Index, column);
            int top = (int)FormRunner.Call(Table, "RowTop", row.Index);
            int left = Table.ColumnModel.Columns.Cast<Column>().Take(column).Where(c => c.Visible).Sum(c => c.Width);
            Point at = new Point(left + 8, top + row.Height / 2);
            Ui.Mouse(Table, "OnMouseDown", button, at, 1);
            Ui.Mouse(Table, "OnMouseUp", button, at, 1);
            if (doubleClick)
            {
                Ui.Mouse(Table, "OnMouseDown", button, at, 2);
                Ui.Mouse(Table, "OnMouseDoubleClick", button, at, 2);
                Ui.Mouse(Table, "OnMouseUp", button, at, 2);
            }
            FormRunner.PumpUntil(() => false, 1);
        }
    }

    /// <summary>
    /// Works the viewer's window as a user would: ribbon buttons, menus and the dialogs that
    /// Mono keeps out of Application.OpenForms.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<Timer> answers = new List<Timer>();
        private static Timer watchdog = new Timer();

        public static void Mouse(Control control, string what, MouseButtons button, Point at, int clicks)
        {
            FormRunner.Call(control, what, new MouseEventArgs(button, clicks, at.X, at.Y, 0));
        }

        /// <summary>
        /// The visible top-level windows of this program: forms, dialogs and open menus.
        /// </summary>
        public static List<Control> Windows()
        {
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            IDictionary all = (IDictionary)hwnd.GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            List<Control> windows = new List<Control>();
            lock (all)
            {
                foreach (object h in all.Values)
                {
                    Control c = Control.FromHandle((IntPtr)hwnd.GetProperty("Handle").GetValue(h));
                    if (c != null && c.Parent == null && c.Visible && !c.IsDisposed && !windows.Contains(c))
                    {
                        windows.Add(c);
                    }
                }
            }
            return windows;
        }

        /// <summary>
        /// Clicks the ribbon button whose text contains text, which must lie inside the window.
        /// </summary>
        public static void ClickRibbon(Form form, string text)
        {
            Button button = FormRunner.Find<Button>(form).First(b => b.Visible && b.Text.Contains(text));
            Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(button.RectangleToScreen(button.ClientRectangle))), text + " lies outside the window");
            button.PerformClick();
            FormRunner.PumpUntil(() => false, 1);
        }

        /// <summary>
        /// Clicks an entry of the menu that is open.
        /// </summary>
        public static void ClickMenu(string text)
        {
            ToolStripItem item = null;
            Assert.True(FormRunner.PumpUntil(() => (item = Windows().OfType<ToolStripDropDown>()
                .SelectMany(m => m.Items.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text == text)) != null, 5), "no menu entry " + text);
            item.PerformClick();
            FormRunner.PumpUntil(() => false, 1);
        }

        /// <summary>
        /// Opens the application (File) menu and clicks an entry.
        /// </summary>
        public static void AppMenu(Form form, string text)
        {
            ClickRibbon(form, "File");
            ClickMenu(text);
        }

        /// <summary>
        /// Presses keys in the form, as WinForms hands a key press to the focused control.
        /// </summary>
        public static void Key(Form form, Keys keys)
        {
            Control focused = form.ActiveControl ?? form;
            FormRunner.Call(focused, "ProcessCmdKey", Message.Create(focused.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero), keys);
            FormRunner.PumpUntil(() => false, 1);
        }

        /// <summary>
        /// Handles the next window with this title once it shows (while the caller waits in it).
        /// </summary>
        public static Shown Answer(string title, Action<Form> handle)
        {
            Shown shown = new Shown();
            Timer timer = new Timer { Interval = 100 };
            answers.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form window = Windows().OfType<Form>().FirstOrDefault(f => f.Text == title);
                if (window != null)
                {
                    timer.Dispose();
                    answers.Remove(timer);
                    FieldInfo text = window.GetType().GetField("msgbox_text", Any);
                    shown.Text = text != null ? (string)text.GetValue(window) : window.Text;
                    handle(window);
                }
            };
            timer.Start();
            return shown;
        }

        /// <summary>
        /// Presses a button of the next message box with this title.
        /// </summary>
        public static Shown Answer(string title, string button)
        {
            return Answer(title, f => Press(f, button));
        }

        /// <summary>
        /// Drops the answers still waiting for their window.
        /// </summary>
        public static void Forget()
        {
            answers.ForEach(t => t.Dispose());
            answers.Clear();
            watchdog.Stop();
        }

        /// <summary>
        /// Closes dialogs that nothing answers within 20 seconds, so a test fails instead of
        /// waiting for ever.
        /// </summary>
        public static void Watch()
        {
            Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
            watchdog.Dispose();
            watchdog = new Timer { Interval = 1000 };
            watchdog.Tick += (s, e) =>
            {
                foreach (Form dialog in Windows().OfType<Form>().Where(f => f.Modal))
                {
                    if (!seen.ContainsKey(dialog))
                    {
                        seen[dialog] = DateTime.UtcNow;
                    }
                    else if (DateTime.UtcNow - seen[dialog] > TimeSpan.FromSeconds(20))
                    {
                        Console.WriteLine("Unanswered window closed: " + dialog.Text);
                        dialog.Close();
                    }
                }
            };
            watchdog.Start();
        }

        public static void Press(Control window, string button)
        {
            FormRunner.Find<Button>(window).First(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// A window that was answered: its message.
        /// </summary>
        public class Shown
        {
            public string Text;
        }
    }
}
