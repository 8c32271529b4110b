// Stand-in for the Avigilon NVR's web service, a server that cannot be had here. It listens on a
// loopback port over plain http, logs the client in with the account of its data file (or of its
// command line), lists the alarms of the data file, records triggers with their note (the alarm's
// state turns "triggered" and the trigger is printed) and logs out. The paths and JSON are those of
// this tree's DispatchCore.Avigilon client and its AvigilonAPI reply classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Avigilon
{
    public static class Program
    {
        private static string username = "administrator";
        private static string password = "";
        private static readonly List<JObject> alarms = new List<JObject>();
        private static readonly HashSet<string> sessions = new HashSet<string>();

        /// <summary>
        /// Avigilon.exe port [alarms file [username password]]; serves http://127.0.0.1:port/api/.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Avigilon.exe port [alarms file [username password]]");
                return 2;
            }
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "alarms.txt");
            foreach (string[] f in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(';')))
            {
                if (f[0] == "login")
                {
                    username = f[1];
                    password = f.Length > 2 ? f[2] : "";
                }
                else
                {
                    alarms.Add(new JObject { ["id"] = f[0].Trim(), ["name"] = f[1].Trim(), ["state"] = "idle" });
                }
            }
            if (args.Length > 3)
            {
                username = args[2];
                password = args[3];
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Avigilon NVR listening on http://127.0.0.1:" + args[0] + "/ with " + alarms.Count + " alarms");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                JObject reply;
                try
                {
                    reply = Answer(context.Request);
                }
                catch (JsonException e)
                {
                    reply = Error(400, "Bad request: " + e.Message);
                }
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
                context.Response.StatusCode = int.Parse((string)reply["statusCode"]);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static JObject Answer(HttpListenerRequest request)
        {
            string call = request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/');
            JObject body = new JObject();
            if (request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = JObject.Parse(reader.ReadToEnd());
                }
            }
            if (call == "POST /api/login")
            {
                if ((string)body["username"] != username || ((string)body["password"] ?? "") != password)
                {
                    Console.WriteLine("Refused login of " + body["username"]);
                    return Error(401, "Wrong username or password.");
                }
                string session = Guid.NewGuid().ToString("N");
                sessions.Add(session);
                Console.WriteLine("Login of " + username);
                return Success(new JObject { ["session"] = session });
            }
            string given = request.Headers["session"];
            if (given == null || !sessions.Contains(given))
            {
                return Error(401, "Not logged in: no valid session.");
            }
            switch (call)
            {
                case "GET /api/alarms":
                    return Success(new JObject { ["alarms"] = new JArray(alarms) });
                case "POST /api/alarms/trigger":
                    JObject alarm = alarms.FirstOrDefault(a => (string)a["id"] == (string)body["id"]);
                    if (alarm == null)
                    {
                        return Error(404, "No alarm with id " + body["id"] + ".");
                    }
                    alarm["state"] = "triggered";
                    Console.WriteLine("Triggered alarm " + alarm["id"] + " '" + alarm["name"] + "': " + body["note"]);
                    return Success(new JObject());
                case "POST /api/logout":
                    sessions.Remove(given);
                    Console.WriteLine("Logout");
                    return Success(new JObject());
                default:
                    return Error(404, "No such call: " + call);
            }
        }

        private static JObject Success(JObject result)
        {
            return new JObject { ["status"] = "success", ["statusCode"] = "200", ["message"] = "", ["result"] = result };
        }

        private static JObject Error(int code, string message)
        {
            return new JObject { ["status"] = "error", ["statusCode"] = code.ToString(), ["message"] = message };
        }
    }
}
