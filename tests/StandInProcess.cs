using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SelvoRix.Tests
{
    /// <summary>
    /// Runs a stand-in program of stubs/ with mono as "program port arguments", on the given or a
    /// free loopback port, until disposed; its output lines are kept.
    /// </summary>
    public sealed class StandInProcess : IDisposable
    {
        private readonly Process process;
        private readonly List<string> output = new List<string>();

        public StandInProcess(string program, string arguments, int port = 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, port);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program) + "\" " + Port + " " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { lock (output) { if (e.Data != null) output.Add(e.Data); } };
            process.BeginOutputReadLine();
            WaitFor(() => Output.Length > 0);
        }

        public int Port { get; private set; }

        /// <summary>
        /// "127.0.0.1:port".
        /// </summary>
        public string Address
        {
            get { return "127.0.0.1:" + Port; }
        }

        public string[] Output
        {
            get { lock (output) { return output.ToArray(); } }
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
