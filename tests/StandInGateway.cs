using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Runs the stand-in gateway program on a free loopback port until disposed.
    /// </summary>
    public sealed class StandInGateway : IDisposable
    {
        private readonly Process process;

        public StandInGateway(string password)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gateway.exe") + "\" " + Port + " " + password)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            process.StandardOutput.ReadLine();
        }

        public int Port { get; private set; }

        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        /// <summary>
        /// Polls condition until it holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            DateTime giveUp = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > giveUp)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
