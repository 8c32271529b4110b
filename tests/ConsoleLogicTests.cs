/*
 * Shared helpers plus tests of console logic: actions bound to buttons, text sending and history,
 * missed calls, the emergency queue and emergency-removed actions, alert mail, system warnings,
 * user providers and ranges. ConsoleKit starts a controller on a StandInProcess gateway and waits
 * until the truck is reachable. It can also point the file log at a test folder and read that log
 * back. Tests watch their effects in the gateway's printed output, the log text, a loopback SMTP
 * server or a SQLite database in a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DBManagerLib;
using DispatchCore;
using DispatchCore.UserManager;
using TMSBackend;
using TurboVUi;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// A console core on the stand-in gateway, and the log folder of a test.
    /// </summary>
    internal static class ConsoleKit
    {
        /// <summary>
        /// The gateway process must list a subscriber with this id and name; both tests and helpers
        /// look the truck up through this object.
        /// </summary>
        public static readonly User Truck = new User(1012, "Truck 12") { isMototrboRadio = true };

        /// <summary>
        /// gpsSeats goes into the licence. ProvidersChooseTheirSubscribers passes 2 and expects two
        /// licensed GPS users out of three subscribers.
        /// </summary>
        public static DispatchController Start(StandInProcess gateway, int gpsSeats = 10)
        {
            DispatchFileSettings settings = new DispatchFileSettings(null);
            settings.gateways = new List<GatewayConnectionSettings>
            {
                new GatewayConnectionSettings(gateway.Address, "0.0.0.0", "", new SharedProperties(), 0)
            };
            DispatchController controller = new DispatchController(null) { Username = "dispatcher" };
            controller.SetLicense(new DispatchLicenseSettings("", false, 4, false, gpsSeats, false, true, true, 0, null));
            controller.Start(settings);
            // The Assert runs inside the helper, so a gateway that never lists its three
            // subscribers fails the calling test before it starts.
            Assert.True(StandInProcess.WaitFor(() => controller.GetClientFromUser(Truck) != null && controller.DispatchUserList.GetAllUserStatuses().Count() == 3));
            return controller;
        }

        public static TurboVUi_Gateway_Client Client(DispatchController controller)
        {
            return controller.ClientManager.GetAllClientHolders().Single().Client;
        }

        /// <summary>
        /// Polls for an exact line in the gateway's output, giving up after seconds, which defaults
        /// to 15.
        /// </summary>
        public static bool Printed(StandInProcess gateway, string line, int seconds = 15)
        {
            return StandInProcess.WaitFor(() => gateway.Output.Contains(line), seconds);
        }

        /// <summary>
        /// Points FileLog at folder until disposed.
        /// </summary>
        public static IDisposable LogTo(string folder)
        {
            // The current path is captured first, and the returned object's Dispose puts it back.
            // Nesting LogTo inside a TestFolder using restores the path before the folder is
            // disposed.
            string before = FileLogLib.FileLog.Path;
            FileLogLib.FileLog.Path = folder;
            return new Restore(() => FileLogLib.FileLog.Path = before);
        }

        public static string Log(string folder)
        {
            // Returns an empty string until the log file is created, so a test can check that
            // nothing was logged.
            string file = Path.Combine(folder, FileLogLib.FileLog.DEFAULT_FILE);
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        private sealed class Restore : IDisposable
        {
            private readonly Action undo;
            public Restore(Action undo) { this.undo = undo; }
            public void Dispose() { undo(); }
        }
    }

    [Collection("Forms")]
    public class ConsoleLogicTests
    {
        [Fact]
        public void GpsUpdateAsksTheGatewaysForTheSelectedSubscribersPosition()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = ConsoleKit.Start(gateway);
                try
                {
                    // Built from the default GPS-update settings. With no subscriber selected,
                    // IsValidNoExceptions reports false and MouseUp throws an ActionException with
                    // the message checked.
                    GpsUpdateAction action = new GpsUpdateAction(ActionControlSettings.CreateDefaultUpdateGpsAction(), controller);
                    Assert.False(action.IsValidNoExceptions());
                    Assert.Equal("No subscriber is selected.", Assert.Throws<ActionException>(() => action.MouseUp()).Message);

                    // The selection uses the User object from the controller's status list, not
                    // the test's own Truck instance.
                    controller.SelectedUser = controller.DispatchUserList.GetUserStatus(ConsoleKit.Truck).User;
                    Assert.True(action.IsValidNoExceptions());
                    action.MouseUp();
                    Assert.True(ConsoleKit.Printed(gateway, "Location request for Truck 12"));

                    // A group user is rejected with its own message even though it is a radio.
                    controller.SelectedUser = new User(50, "Fleet") { isGroup = true, isMototrboRadio = true };
                    Assert.Equal("Cannot GPS Update a radio group.", Assert.Throws<ActionException>(() => action.MouseUp()).Message);

                    // EmptyAction counts as valid but implements neither mouse handler.
                    EmptyAction empty = new EmptyAction(controller);
                    Assert.True(empty.IsValidNoExceptions());
                    Assert.False(empty.ImplementsMouseDown || empty.ImplementsMouseUp);
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void ReportProblemAsksForDetailsOrLogsTheStaticText()
        {
            using (TestFolder folder = new TestFolder())
            using (ConsoleKit.LogTo(folder.Path))
            {
                ReportProblemAction asks = new ReportProblemAction();
                SendTextForm shown = null;
                // The handler fills the text, sets OK and keeps the form so its caption can be
                // checked. The details must appear in the log at ERROR level.
                FormRunner.RespondTo<SendTextForm>(f => { shown = f; f.TextMessage = "Radio 12 hums"; f.DialogResult = DialogResult.OK; });
                asks.MouseUp();
                Assert.Equal("Report a problem", shown.Text);
                Assert.Contains("ERROR: Problem details: Radio 12 hums", ConsoleKit.Log(folder.Path));

                // After Cancel the typed text must not reach the log.
                FormRunner.RespondTo<SendTextForm>(f => { f.TextMessage = "not sent"; f.DialogResult = DialogResult.Cancel; });
                asks.MouseUp();
                Assert.DoesNotContain("not sent", ConsoleKit.Log(folder.Path));

                // With the static-text function no input form is shown; the text comes from the
                // settings.
                ActionControlSettings settings = new ActionControlSettings { Function = WizardControlFunction.ReportProblem };
                settings.ReportProblemSettings.ReportProblemFunction = WizardReportProblemFunctionEnum.StaticText;
                settings.ReportProblemSettings.StaticText = "Console 3 needs service";
                string confirmation = null;
                // RespondTo<Form> catches whichever form appears; its caption must be "Report
                // Problem", and closing it lets MouseUp return.
                FormRunner.RespondTo<Form>(f => { confirmation = f.Text; f.Close(); });
                new ReportProblemAction(settings, null).MouseUp();
                Assert.Equal("Report Problem", confirmation);
                Assert.Contains("Problem details: Console 3 needs service", ConsoleKit.Log(folder.Path));
            }
        }

        [Fact]
        public void TextsAreSentThroughTheSubscribersGatewayAndWaitForTheAck()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = ConsoleKit.Start(gateway);
                try
                {
                    DispatchTextMessageSender sender = new DispatchTextMessageSender(controller);
                    List<ITextMessage> received = new List<ITextMessage>();
                    sender.TextReceived += m => received.Add(m);

                    // A successful send reports Sent, names the gateway client's user as sender
                    // and makes the gateway print the text. Sending raises no TextReceived.
                    TextMessageResult result = sender.SendTextMessage(new TextMessageImpl(controller.DispatchUserList, "Return to base", ConsoleKit.Truck, null, true));
                    Assert.Equal(TextMessageStatus.Sent, result.Status);
                    Assert.True(result.SendingUser.IsEqualTo(ConsoleKit.Client(controller).User));
                    Assert.Contains("Text to Truck 12: Return to base", gateway.Output);
                    Assert.Empty(received);
                    // Even for a message built without a user list, the sending user resolved for
                    // the truck is a client user.
                    Assert.True(sender.GetSendingUserFrom(new TextMessageImpl(null, "", ConsoleKit.Truck, null, true)).isClient);

                    User stranger = new User(77, "Not here") { isMototrboRadio = true };
                    // A subscriber on no gateway has no route, so the send fails with
                    // SendingOperationFailed instead of throwing.
                    Assert.Equal(TextMessageStatus.SendingOperationFailed, sender.SendTextMessage(new TextMessageImpl(null, "Hello", stranger, null, true)).Status);

                    // An ack with an id the console never sent (or that expired) comes with no message.
                    FormRunner.Field<OnAckTextMessageDel>(ConsoleKit.Client(controller), "OnAckTextMessage").Invoke(ConsoleKit.Client(controller), 60000, true);
                    Assert.Empty(received);
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void TextHistoryOfTheLast30DaysIsLoadedOldestFirst()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The database lives in the temporary folder and uses SQLite files.
                RadioProDBManager db = new RadioProDBManager(folder.Path, new SQLiteDBFileFactory());
                try
                {
                    DateTime now = DateTime.UtcNow;
                    // Texts are dated 40, 2 and 0.1 days back. Only the last two fall within the
                    // 30-day window the populator loads.
                    foreach (var text in new[] { Tuple.Create(-40.0, "too old"), Tuple.Create(-2.0, "first"), Tuple.Create(-0.1, "second") })
                    {
                        DateTime at = now.AddDays(text.Item1);
                        db.Insert(at, new TextHistoryEventV2 { timestamp = at, user = ConsoleKit.Truck, toUser = new User(9001, "dispatcher") { isClient = true }, text = text.Item2 });
                    }
                    // Inserts are queued, so the queue is flushed before anything reads the
                    // database.
                    db.FlushQueue();

                    TMSHistory history = new TMSHistory();
                    new TMSHistoryPopulator(db, history, null).PopulateTMSHistory();
                    // PopulateTMSHistory fills the history asynchronously, hence the wait for the
                    // first message.
                    Assert.True(StandInProcess.WaitFor(() => history.GetMessages().Length > 0));
                    // Oldest first: "first", 2 days old, precedes "second", 0.1 days old, and each
                    // loaded text is marked Sent.
                    Assert.Equal(new[] { "first", "second" }, history.GetMessages().Select(m => m.Message.Text));
                    Assert.All(history.GetMessages(), m => Assert.Equal(TextMessageStatus.Sent, m.Status));

                    // The console's own archive finds texts by their words.
                    SQLiteDatabaseQuery query = new SQLiteDatabaseQuery(now.AddDays(-50), now, false, false, new[] { "second" }, new[] { typeof(TextHistoryEventV2) });
                    // The query covers 50 days back to now, the word "second" and only
                    // TextHistoryEventV2 records, so exactly one record must match.
                    DatabaseQueryResult found = db.QueryDatabase(query);
                    // The query runs after Start and signals completion through OnQueryComplete;
                    // the test waits up to 20 seconds.
                    ManualResetEvent done = new ManualResetEvent(false);
                    found.OnQueryComplete += r => done.Set();
                    found.Start();
                    Assert.True(done.WaitOne(TimeSpan.FromSeconds(20)));
                    // Pages are numbered from 1 here; the single record's Data is the stored
                    // event.
                    Assert.Equal("second", ((TextHistoryEventV2)found.GetPage(1).Records.Single().Data).text);
                }
                finally
                {
                    db.Shutdown();
                }
            }
        }

        [Fact]
        public void MissedCallsKeepTheNewestPerSourceAndCallBack()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = ConsoleKit.Start(gateway);
                try
                {
                    MissedCallManager missed = new MissedCallManager { MissedCallListSize = 2 };
                    User diaz = new User(2001, "Officer Diaz") { isMototrboRadio = true };
                    User truck13 = new User(1013, "Truck 13") { isMototrboRadio = true };
                    // With room for 2, the first truck-12 call is added, and a second from the
                    // same source returns false. Calls from 2001 and 1013 are then added, and 1013
                    // pushes truck 12 out. The list stays oldest first (2001, 1013), and the
                    // selected call is the first one.
                    Assert.True(missed.AddDigitalMissedCall(ConsoleKit.Truck, new AudioHistoryEventV2()));
                    Assert.False(missed.AddDigitalMissedCall(ConsoleKit.Truck, new AudioHistoryEventV2()));
                    Assert.True(missed.AddDigitalMissedCall(diaz, new AudioHistoryEventV2()));
                    Assert.True(missed.AddDigitalMissedCall(truck13, new AudioHistoryEventV2()));
                    Assert.Equal(new[] { "Officer Diaz", "Truck 13" }, missed.GetAllMissedCalls().Select(c => c.GetSubscriberListUser().name));
                    Assert.Equal("Officer Diaz", missed.SelectedMissedCall.GetSubscriberListUser().name);

                    // The same calls in LatestFirst order give 1013 before 2001.
                    MissedCallManager latestFirst = new MissedCallManager { MissedCallListSize = 2, ListSortOrder = MissedCallSortOrder.LatestFirst };
                    latestFirst.AddDigitalMissedCall(ConsoleKit.Truck, new AudioHistoryEventV2());
                    latestFirst.AddDigitalMissedCall(ConsoleKit.Truck, new AudioHistoryEventV2());
                    latestFirst.AddDigitalMissedCall(diaz, new AudioHistoryEventV2());
                    latestFirst.AddDigitalMissedCall(truck13, new AudioHistoryEventV2());
                    Assert.Equal(new[] { "Truck 13", "Officer Diaz" }, latestFirst.GetAllMissedCalls().Select(c => c.GetSubscriberListUser().name));

                    // Calling back the last entry, truck 13, must be granted by the gateway, and
                    // EndCall must make it print the transmit end.
                    MissedCall call = missed.GetAllMissedCalls().Last();
                    Assert.True(call.BeginCall(PTTSource.NONE, controller, false, false, null));
                    Assert.True(ConsoleKit.Printed(gateway, "Transmit request to Truck 13: granted"));
                    controller.EndCall();
                    Assert.True(ConsoleKit.Printed(gateway, "Transmit end"));
                    // Removing by user leaves only the 2001 call.
                    missed.RemoveMissedCall(truck13);
                    Assert.Equal("Officer Diaz", missed.GetAllMissedCalls().Single().GetSubscriberListUser().name);

                    // An analog missed call comes from the gateway client itself and is shown
                    // under the gateway's name.
                    missed.AddAnalogMissedCall(ConsoleKit.Client(controller), new AudioHistoryEventV2());
                    MissedCall analog = missed.GetAllMissedCalls().OfType<AnalogMissedCall>().Single();
                    Assert.Equal("Stand-in Gateway", analog.GetSubscriberListUser().name);
                    // A subscriber no gateway knows cannot be called back, so BeginCall returns
                    // false.
                    Assert.False(new DigitalMissedCall(new User(77, "Not here"), new AudioHistoryEventV2()).BeginCall(PTTSource.NONE, controller, false, false, null));
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void EmergencyWaitsForTheTransmissionAndClearedActionsReachTheRadio()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = ConsoleKit.Start(gateway);
                try
                {
                    TurboVUi_Gateway_Client client = ConsoleKit.Client(controller);
                    ClientForAudioQueue audio = new ClientForAudioQueue(client);
                    // With a timeout of 1 and no transmission running, the queued emergency must
                    // not reach the gateway within the six seconds waited.
                    EmergencyQueue queue = new EmergencyQueue { EmergencyQueueTimeout = 1 };
                    queue.EnterEmergency(client);
                    Thread.Sleep(6000);
                    Assert.DoesNotContain("Emergency on", gateway.Output);

                    // With a longer timeout and a group transmission granted first, the emergency
                    // must be sent and later cleared, printing both on and off.
                    queue.EmergencyQueueTimeout = 60;
                    Assert.True(audio.TransmitRequest(AUDIO_DIRECTION.TX_GROUP, ConsoleKit.Truck, new AudioID(client.User, 1, 1), null).Granted);
                    Assert.Equal(CALL_DIRECTION.CLIENT_TO_RADIO, audio.CallDirection);
                    queue.EnterEmergency(client);
                    Assert.True(ConsoleKit.Printed(gateway, "Emergency on"));
                    Assert.True(ConsoleKit.Printed(gateway, "Emergency off"));
                    audio.EndTransmit();

                    UserAlert alert = new UserAlert(ConsoleKit.Truck, UserAlertType.Emergency, client);
                    // Each emergency-removed action acts on the radio named in the alert through
                    // the alert's client.
                    new RebootEmergencyRemovedAction().PerformEmergencyRemoved(alert);
                    Assert.True(ConsoleKit.Printed(gateway, "Radio reset"));
                    new BackP4EmergencyRemovedAction().PerformEmergencyRemoved(alert);
                    string[] output = gateway.Output;
                    // IndexOf returns -1 for a missing line, so this check alone would pass if the
                    // M press were missing; the next assertion rules that out.
                    Assert.True(Array.IndexOf(output, "Button PID_M PUI_PRESS") < Array.IndexOf(output, "Button PID_P4 PUI_HOLD"));
                    Assert.True(Array.IndexOf(output, "Button PID_M PUI_PRESS") >= 0);
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        /// <summary>
        /// A mail server on loopback that takes every message; the texts it received.
        /// </summary>
        private static List<string> StartMailServer(TcpListener listener)
        {
            // Serves one connection at a time: it greets with 220 and answers every command with
            // 250. A DATA command is answered with 354, and the body is collected up to a lone "."
            // before the 250. QUIT ends the connection with 221.
            List<string> mails = new List<string>();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient connection = listener.AcceptTcpClient())
                        using (StreamReader reader = new StreamReader(connection.GetStream()))
                        using (StreamWriter writer = new StreamWriter(connection.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            writer.WriteLine("220 localhost ready");
                            for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                            {
                                if (line.StartsWith("DATA"))
                                {
                                    writer.WriteLine("354 go on");
                                    string mail = "";
                                    // Headers and body are kept together, one line each joined by
                                    // "\n", so both the Subject header and the text can be
                                    // searched.
                                    for (string body = reader.ReadLine(); body != "."; body = reader.ReadLine()) mail += body + "\n";
                                    // The list is locked because this thread adds mails while the
                                    // test thread reads them.
                                    lock (mails) mails.Add(mail);
                                }
                                writer.WriteLine("250 OK");
                            }
                            writer.WriteLine("221 bye");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return mails;
        }

        [Fact]
        public void AlertMailsAreSentInTheBackgroundUnlessCancelled()
        {
            // Port 0 lets the system pick a free loopback port, read back from LocalEndpoint
            // below.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                List<string> mails = StartMailServer(listener);
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                IAlertMailClient client = new AlertEmailClient("console@example.com", "127.0.0.1", port, "console", "secret", false);
                // SendEmailTask is found by name in the assembly that defines IAlertMailClient and
                // built with Activator, taking client, recipient, subject and body.
                Type taskType = typeof(IAlertMailClient).Assembly.GetType("SelvoRix.SendEmailTask");
                Task sent = (Task)Activator.CreateInstance(taskType, client, "chief@example.com", "Emergency: Truck 12", "Truck 12 pressed its emergency button.");
                Task cancelled = (Task)Activator.CreateInstance(taskType, client, "chief@example.com", "Cancelled", "never sent");
                // The first task is cancelled before it is queued, so only the second should
                // produce a mail.
                cancelled.ForceCancel();
                List<Exception> errors = new List<Exception>();
                // With one worker thread, the two tasks run one after another.
                using (ThreadPoolManager<Task> pool = new ThreadPoolManager<Task>(1))
                {
                    pool.OnException += (t, e) => { lock (errors) errors.Add(e); };
                    pool.AddTask(cancelled);
                    pool.AddTask(sent);
                    Assert.True(StandInProcess.WaitFor(() => mails.Count == 1));
                    Assert.Contains("Subject: Emergency: Truck 12", mails[0]);
                    Assert.Contains("Truck 12 pressed its emergency button.", mails[0]);
                    Assert.True(cancelled.IsCancelled());

                    // Once the listener is stopped, a new task cannot reach the server, and its
                    // SmtpException is reported through OnException.
                    listener.Stop();
                    pool.AddTask((Task)Activator.CreateInstance(taskType, client, "chief@example.com", "Lost", "server gone"));
                    Assert.True(StandInProcess.WaitFor(() => errors.Count == 1, 20));
                    Assert.IsType<SmtpException>(errors[0]);
                }
                // Disposing the pool must not have delivered anything else; the cancelled and
                // failed tasks add no mail.
                Assert.Single(mails);
                // NullEmailClient takes a message without any server and must not throw.
                new NullEmailClient().SendMessage("chief@example.com", "nothing", "goes nowhere");
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void SystemWarningsChangeOnlyWhenTheSetChanges()
        {
            using (TestFolder folder = new TestFolder())
            using (ConsoleKit.LogTo(folder.Path))
            {
                SystemWarningList warnings = new SystemWarningList();
                int changes = 0;
                warnings.OnListChanged += () => changes++;
                // The same type and text twice counts once, a new text for the same type adds a
                // second entry, and the disk warning makes three: 3 changes, 3 warnings.
                warnings.SetWarning(SystemWarningType.GatewayNotConnected, "Gateway 1 is not connected");
                warnings.SetWarning(SystemWarningType.GatewayNotConnected, "Gateway 1 is not connected");
                warnings.SetWarning(SystemWarningType.GatewayNotConnected, "Gateway 2 is not connected");
                warnings.SetWarning(SystemWarningType.DiskSpace, "The archive disk is almost full");
                Assert.Equal(3, changes);
                Assert.Equal(3, warnings.GetWarnings().Count());
                // Clearing a type drops all of its entries, which is change 4. Clearing an absent
                // type and clearing an empty list add nothing, and the full Clear is change 5.
                warnings.Clear(SystemWarningType.GatewayNotConnected);
                Assert.Equal("The archive disk is almost full", warnings.GetWarnings().Single().Message);
                warnings.Clear(SystemWarningType.RadioNotConnected);
                warnings.Clear();
                warnings.Clear();
                Assert.Equal(5, changes);
                Assert.Empty(warnings.GetWarnings());
                // Clearing a type writes a WARNING line that names the type.
                Assert.Contains("WARNING: ClearWarnings: GatewayNotConnected", ConsoleKit.Log(folder.Path));
                // A null message is rejected with ArgumentNullException rather than stored.
                Assert.Throws<ArgumentNullException>(() => warnings.SetWarning(SystemWarningType.License, null));
            }
        }

        [Fact]
        public void ProvidersChooseTheirSubscribers()
        {
            using (StandInProcess gateway = new StandInProcess("Gateway.exe", ""))
            {
                DispatchController controller = ConsoleKit.Start(gateway, 2);
                try
                {
                    // With 2 GPS seats in the licence, the licensed provider returns 2 of the 3
                    // subscribers, while AllUsersProvider returns all of them.
                    IUserProvider licensed = new LicensedGPSUserProvider(controller.GPSLicenseManager, controller.DispatchUserList);
                    Assert.Equal(2, licensed.GetAllUserStatus().Count());
                    Assert.Equal(3, new AllUsersProvider(controller.DispatchUserList).GetAllUserStatus().Count());
                    IUserProvider digital = new DigitalPrivateAndGroupProvider(controller.DispatchUserList);
                    // The digital provider's group order is compared as Fleet, North, Patrol.
                    Assert.Equal(new[] { "Fleet", "North", "Patrol" }, digital.GetGroupOrder());
                    Assert.Equal("Truck 12", digital.GetUserStatus(ConsoleKit.Truck).User.name);
                    Assert.Null(new EmptyUserProvider().GetUserStatus(ConsoleKit.Truck));
                }
                finally
                {
                    controller.Shutdown();
                }
            }
        }

        [Fact]
        public void RangesHoldTheirBoundsInclusively()
        {
            Range range = new Range(5, 9);
            // Both bounds are inclusive: 5 and 9 are inside, 10 is not.
            Assert.True(range.Contains(5) && range.Contains(9) && !range.Contains(10));
            // 9 to 12 shares the value 9, while 10 to 12 shares nothing.
            Assert.True(range.Intersects(new Range(9, 12)));
            Assert.False(range.Intersects(new Range(10, 12)));
            // Size counts both ends: 9 - 5 + 1 = 5.
            Assert.Equal(5UL, range.Size);
            // A low bound above the high bound is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => range.SetRange(3, 2));
        }
    }
}
