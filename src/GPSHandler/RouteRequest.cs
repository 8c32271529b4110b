/*
 * Bundles a route with a callback, an optional caller state object and a cancellation flag; Start
 * and End read through to the route's end points.
 */
using System;
using GMap.NET;

namespace GPSHandler
{
    public class RouteRequest
    {
        private GPSRoute route;
        private bool avoidHighways;
        private RouteCallback callback;
        private bool canceled;

        public RouteRequest(GPSRoute route, RouteCallback callback) :
            this(route, callback, null)
        {
        }

        /// <summary>
        /// A null route throws; the callback is stored unchecked and may be null.
        /// </summary>
        public RouteRequest(GPSRoute route, RouteCallback callback, object state)
        {
            if (route == null) throw new ArgumentNullException("Route cannot be null");
            this.route = route;
            this.callback = callback;
            this.canceled = false;
            State = state;
        }

        public object State
        {
            get;
            set;
        }

        public bool IsCanceled
        {
            get { return canceled; }
        }

        /// <summary>
        /// Only sets the flag; nothing here stops work in progress, so whoever processes the
        /// request must check IsCanceled.
        /// </summary>
        public void Cancel()
        {
            canceled = true;
        }

        public RouteCallback Callback
        {
            get { return callback; }
        }

        public GPSRoute Route
        {
            get { return route; }
        }

        public TimestampGPSPoint Start
        {
            get { return route.StartPoint; }
        }

        public TimestampGPSPoint End
        {
            get { return route.EndPoint; }
        }
    }
}
