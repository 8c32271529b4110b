// Stand-in for the radio gateway, a device that cannot be had here. It listens on a loopback port,
// logs consoles in with its password, holds the radio subscribers of a data file, reports their
// positions as time passes, and answers the requests of the project's gateway protocols from its
// own state. Written from the calls of this tree's clients.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AsyncSocket;

namespace Gateway
{
    public static class Program
    {
        /// <summary>
        /// Gateway.exe port [password] [subscriber file]; the port is on 127.0.0.1.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Gateway.exe port [password] [subscriber file]");
                return 2;
            }
            int port = int.Parse(args[0]);
            string password = args.Length > 1 ? args[1] : "";
            string dataFile = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "subscribers.txt");

            IcuResponder icu = new IcuResponder(port, password);
            ConsoleResponder console = new ConsoleResponder(() => icu.ConsolePassword, Subscribers.Load(dataFile));
            icu.Start();

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Gateway listening on 127.0.0.1:" + port);
            while (true)
            {
                new SocketClient(listener.AcceptSocket(), (from, message, headerId) =>
                {
                    if (!console.Handle((SocketClient)from, message, headerId))
                    {
                        icu.Handle((SocketClient)from, message, headerId);
                    }
                });
            }
        }
    }
}
