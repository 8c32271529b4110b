using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RestSharp;

namespace DispatchCore
{
    /// <summary>
    /// Client of an Avigilon NVR's alarms over its web API: log in, list the alarms, trigger one with a note, log out.
    /// The NVR is reached at http://Server:Port/ unless Server names its own scheme (e.g. "https://nvr").
    /// Every failure (unreachable server, refused login, a reply with a failed status) is thrown with a readable message.
    /// </summary>
    public class Avigilon
    {
        private const string SuccessStatus = "success";

        private string session;

        /// <summary>
        /// Host name or address of the NVR, optionally with a scheme.
        /// </summary>
        public string Server { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Opens a session; the later calls carry it.
        /// </summary>
        public void Login()
        {
            RestRequest request = new RestRequest("api/login", Method.POST);
            request.AddJsonBody(new { username = Username, password = Password });
            session = Send<LoginResult>(request, "log in").session;
        }

        /// <summary>
        /// All the alarms the NVR holds.
        /// </summary>
        public List<Alarm> GetAllAlarms()
        {
            AllAlarmsResult result = Send<AllAlarmsResult>(SessionRequest("api/alarms", Method.GET), "list the alarms");
            return result.alarms ?? new List<Alarm>();
        }

        /// <summary>
        /// The alarm of that name, or null when the NVR has none.
        /// </summary>
        public Alarm FindAlarmByName(string name)
        {
            return GetAllAlarms().FirstOrDefault(a => a.name == name);
        }

        /// <summary>
        /// Triggers the alarm on the NVR with the note.
        /// </summary>
        public void TriggerAlarm(Alarm alarm, string note)
        {
            RestRequest request = SessionRequest("api/alarms/trigger", Method.POST);
            request.AddJsonBody(new { id = alarm.id, note = note ?? "" });
            Send<EmptyResult>(request, "trigger the alarm " + alarm.name);
        }

        /// <summary>
        /// Ends the session.
        /// </summary>
        public void Logout()
        {
            RestRequest request = SessionRequest("api/logout", Method.POST);
            session = null;
            Send<EmptyResult>(request, "log out");
        }

        private RestRequest SessionRequest(string resource, Method method)
        {
            if (session == null)
            {
                throw new InvalidOperationException("Not logged in to the Avigilon server.");
            }
            RestRequest request = new RestRequest(resource, method);
            request.AddHeader("session", session);
            return request;
        }

        private Uri BaseUri()
        {
            if (String.IsNullOrWhiteSpace(Server))
            {
                throw new ArgumentException("No Avigilon server address is set.");
            }
            UriBuilder uri = Server.Contains("://") ? new UriBuilder(Server.Trim()) : new UriBuilder("http", Server.Trim());
            uri.Port = Port;
            return uri.Uri;
        }

        /// <summary>
        /// Runs the request and returns the reply's result, or throws with what went wrong while trying to do "what".
        /// </summary>
        private T Send<T>(RestRequest request, string what) where T : new()
        {
            Uri uri = BaseUri();
            RestClient client = new RestClient(uri) { Timeout = 10000 };
            IRestResponse<AvigilonResponse<T>> response = client.Execute<AvigilonResponse<T>>(request);
            AvigilonResponse<T> reply = response.Data;
            if (response.ResponseStatus != ResponseStatus.Completed)
            {
                string reason = response.ErrorException != null ? response.ErrorException.Message : response.ResponseStatus.ToString();
                throw new WebException("Could not reach the Avigilon server at " + uri + ": " + reason, response.ErrorException);
            }
            if (reply == null || reply.status == null)
            {
                throw new InvalidOperationException("The Avigilon server at " + uri + " gave no readable reply (HTTP " + (int)response.StatusCode + " " + response.StatusDescription + ").");
            }
            if (reply.status != SuccessStatus)
            {
                throw new InvalidOperationException("Could not " + what + " at the Avigilon server " + uri + ": " + (reply.message ?? reply.status) + (reply.statusCode != null ? " (" + reply.statusCode + ")" : ""));
            }
            return reply.result != null ? reply.result : new T();
        }
    }
}
