using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DispatchCore;
using Xunit;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Runs the stand-in Avigilon NVR with an alarms file of its own until disposed.
    /// </summary>
    public sealed class AvigilonStandIn : IDisposable
    {
        private readonly TestFolder folder = new TestFolder();
        private readonly StandInProcess process;

        public AvigilonStandIn()
        {
            File.WriteAllLines(folder.File("alarms.txt"), new[] { "login;administrator;secret", "7;Front Gate", "9;Loading Dock" });
            process = new StandInProcess("Avigilon.exe", "\"" + folder.File("alarms.txt") + "\"");
        }

        public int Port
        {
            get { return process.Port; }
        }

        public string[] Output
        {
            get { return process.Output; }
        }
        /// <summary>
        /// A client set up as the settings control sets it up.
        /// </summary>
        public DispatchCore.Avigilon Client(string password)
        {
            return new DispatchCore.Avigilon { Server = "127.0.0.1", Port = Port, Username = "administrator", Password = password };
        }

        public void Dispose()
        {
            process.Dispose();
            folder.Dispose();
        }
    }

    public class AvigilonTests
    {
        [Fact]
        public void TestConnectionListsTheNvrsAlarms()
        {
            using (AvigilonStandIn nvr = new AvigilonStandIn())
            {
                DispatchCore.Avigilon avigilon = nvr.Client("secret");
                avigilon.Login();
                List<Alarm> list = avigilon.GetAllAlarms();
                avigilon.Logout();
                Assert.Equal(new[] { "Front Gate", "Loading Dock" }, list.Select(a => a.name));
                Assert.Equal("9", list[1].id);
            }
        }

        [Fact]
        public void TriggerAlarmIsRecordedWithItsNote()
        {
            using (AvigilonStandIn nvr = new AvigilonStandIn())
            {
                DispatchCore.Avigilon avigilon = nvr.Client("secret");
                avigilon.Login();
                Alarm alarm = avigilon.FindAlarmByName("Loading Dock");
                Assert.Null(avigilon.FindAlarmByName("No Such Alarm"));
                avigilon.TriggerAlarm(alarm, "Callbox 1012 pressed");
                Assert.Equal("triggered", avigilon.FindAlarmByName("Loading Dock").state);
                Assert.Equal("idle", avigilon.FindAlarmByName("Front Gate").state);
                avigilon.Logout();
                Assert.True(StandInProcess.WaitFor(() => nvr.Output.Contains("Triggered alarm 9 'Loading Dock': Callbox 1012 pressed")));
            }
        }

        [Fact]
        public void WrongPasswordIsReported()
        {
            using (AvigilonStandIn nvr = new AvigilonStandIn())
            {
                Exception error = Assert.ThrowsAny<Exception>(() => nvr.Client("wrong").Login());
                Assert.Contains("Wrong username or password", error.Message);
                Assert.Throws<InvalidOperationException>(() => nvr.Client("wrong").GetAllAlarms());
            }
        }
    }
}
