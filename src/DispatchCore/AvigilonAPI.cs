/*
 * Plain data classes: a generic envelope holding status, status code, message and a typed result,
 * plus result shapes for a session string, an empty body and an alarm list.
 */
using RestSharp;
using System.Collections.Generic;

namespace DispatchCore {
    /// <summary>
    /// T sets the type of result alone; the other three fields stay strings whatever T is.
    /// </summary>
    class AvigilonResponse<T> {
        public string status { get; set; }
        public string statusCode { get; set; }
        public string message { get; set; }
        public T result { get; set; }
    }

    class LoginResult {
        public string session { get; set; }
    }

    class EmptyResult {}

    class AllAlarmsResult {
        public List<Alarm> alarms { get; set; }
    }

    public class Alarm {
        public string id { get; set; }
        public string name { get; set; }
        public string state { get; set; }
    }
}
