/*
 * Resolves road routes between pairs of timestamped GPS points on a single background thread.
 * RequestRoute queues a request and sets an AutoResetEvent; the worker wakes, takes the whole
 * queue as a snapshot, resolves each request that is not canceled, and reports it first to
 * OnAnyRouteResolved and then to the request's own callback. The resolver is asked only when the
 * straight-line gap is between 30 feet and 20 miles and the implied speed is under 110 mph;
 * otherwise the result is null. A plain two-point line is returned instead when resolving is
 * switched off or when the resolved route would imply too high a speed. Dispose stops the worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GMap.NET;
using FileLogLib;

namespace GPSHandler
{
    /// <summary>
    /// The route passed here may be null when a request fails its distance or speed checks or when
    /// resolving throws.
    /// </summary>
    public delegate void RouteCallback(MapRoute route, RouteRequest request);
    public class RouteRequestManager : IDisposable
    {
        public event RouteCallback OnAnyRouteResolved;

        /// <summary>
        /// Counts requests that got through ResolveRoute without an exception, including those that
        /// produced null; only the worker thread changes it.
        /// </summary>
        private int requestsMade;

        /// <summary>
        /// Serves both as the lock guarding requestQueue and as the wake-up signal. Since it is
        /// auto-reset, one wake can cover many queued requests because the worker drains the whole
        /// queue at once.
        /// </summary>
        private readonly AutoResetEvent queueSignal;

        private readonly Thread thread;

        private readonly List<RouteRequest> requestQueue;

        private IGPSRouteResolver routeResolve;

        public RouteRequestManager()
        {
            this.requestQueue = new List<RouteRequest>();
            // The setter is private, so this default resolver is the one used for the manager's
            // whole life.
            this.RouteResolver = new GoogleRouteResolver();
            this.queueSignal = new AutoResetEvent(false);
            this.requestsMade = 0;
            this.ShouldResolveRoute = true;
            this.IsActive = true;
            this.thread = new Thread(this.Thread_ProcessRequests);
            this.thread.Name = "RouteRequestManagerThread";
            this.thread.IsBackground = true;
            // A background thread, so it does not keep the process alive; it runs until Dispose
            // clears IsActive.
            this.thread.Start();
        }

        public IGPSRouteResolver RouteResolver
        {
            get
            {
                return this.routeResolve;
            }
            private set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Route resolver cannot be null.");
                }
                this.routeResolve = value;
            }
        }

        ~RouteRequestManager()
        {
            this.Dispose();
        }
      
        public bool ShouldResolveRoute { get; set; }

        public void RemoveRequest(RouteRequest request)
        {
            lock (this.queueSignal)
            {
                this.requestQueue.Remove(request);
            }
        }

        /// <summary>
        /// Only marks matching queued requests as canceled, comparing with ==; they stay queued and
        /// the worker skips them. Requests the worker has already taken are not reached by this
        /// loop.
        /// </summary>
        public void CancelRouteReqeustFor(GPSRoute route)
        {
            lock (this.queueSignal)
            {
                foreach (RouteRequest r in this.requestQueue)
                {
                    if (r.Route == route)
                    {
                        r.Cancel();
                    }
                }
            }
        }

        public void RequestRoute(RouteRequest request)
        {
            if (request == null) throw new ArgumentNullException("Request cannot be null");
            lock (this.queueSignal)
            {
                // Once 10000 requests are waiting, new ones are dropped without notice, though the
                // worker is still signalled.
                if (this.requestQueue.Count < 10000)
                {
                    this.requestQueue.Add(request);
                }
            }
            this.queueSignal.Set();
        }
        private const double MilesPerKm = 0.621371;
        private const double FeetPerMile = 5280; // 5280ft
        /// <summary>
        /// 30 / 5280 is about 0.00568 miles, so gaps of 30 feet or less are not resolved.
        /// </summary>
        private const double MinimumResolveMiles = 30.0 / FeetPerMile;  // 30 ft
        private const int MaximumResolveMiles = 20;
        private const int MaximumTravelMPH = 110;

        /// <summary>
        /// Example: points 0.5 km apart give 0.5 × 0.621371 ≈ 0.31 miles, which lies between 30
        /// feet and 20 miles, so the pair is in range.
        /// </summary>
        private bool DistanceInResolveRange(PointLatLng start, PointLatLng end)
        {
            var gds = SelvoRix.GMapsDistanceMeasurer.Instance;
            double miles = gds.DistanceInKm(start.Lat, start.Lng, end.Lat, end.Lng) * MilesPerKm;
            bool shouldResolve = miles > MinimumResolveMiles; //  30 feet
            shouldResolve &= miles < MaximumResolveMiles; //  20 miles
            return shouldResolve;
        }

        /// <summary>
        /// Example: 10 miles covered in 5 minutes is 10 / (1/12 h) = 120 mph, which is not under
        /// 110, so the pair is rejected. A zero or negative time gap also gives false, so two
        /// points with the same timestamp are never resolved.
        /// </summary>
        private bool IsSpeedReasonable(TimestampGPSPoint start, TimestampGPSPoint end)
        {
            TimeSpan span = end.TimeStamp - start.TimeStamp;
            if (span > TimeSpan.Zero)
            {
                var gds = SelvoRix.GMapsDistanceMeasurer.Instance;
                double miles = gds.DistanceInKm(start.Point.Lat, start.Point.Lng, end.Point.Lat, end.Point.Lng) * MilesPerKm;
                double averageMPH = miles / span.TotalHours;
                bool reasonable = averageMPH < MaximumTravelMPH;

                return reasonable;
            }
            return false;
        }

        /// <summary>
        /// Virtual so a subclass can change the rule; by default both the distance range and the
        /// speed check must pass.
        /// </summary>
        protected virtual bool ShouldResolveSpecificRoute(TimestampGPSPoint start, TimestampGPSPoint end)
        {
            bool resolve = this.DistanceInResolveRange(start.Point, end.Point);
            resolve &= this.IsSpeedReasonable(start, end);

            return resolve;
        }

        /// <summary>
        /// Adds up the length of each segment along the route's polyline and divides by the time
        /// between the two points. Example: 11 km over 15 minutes is 6.84 miles / 0.25 h ≈ 27.4
        /// mph. A single-point route counts as 0 mph, and a non-positive time gap returns
        /// double.MaxValue so the route is refused.
        /// </summary>
        private double MeasureAverageRouteMPH(TimestampGPSPoint start, TimestampGPSPoint end, MapRoute route)
        {
            TimeSpan span = end.TimeStamp - start.TimeStamp;
            if (span > TimeSpan.Zero)
            {
                List<PointLatLng> points = route.Points;
                if (points.Count == 1) return 0.0;
                var gds = SelvoRix.GMapsDistanceMeasurer.Instance;
                PointLatLng lastPoint = points[0];
                double totalRouteKm = 0.0;
                for (int i = 1; i < points.Count; i++)
                {
                    PointLatLng curPoint = points[i];
                    double routeKm = gds.DistanceInKm(lastPoint.Lat, lastPoint.Lng, curPoint.Lat, curPoint.Lng);
                    totalRouteKm += routeKm;
                    lastPoint = curPoint;
                }
                double miles = totalRouteKm * MilesPerKm;
                double averageMPH = miles / span.TotalHours;
                return averageMPH;
            }
            return double.MaxValue;
        }

        /// <summary>
        /// A false result makes ResolveRoute fall back to a straight line between the two points.
        /// </summary>
        protected virtual bool ShouldUseResolvedRoute(TimestampGPSPoint start, TimestampGPSPoint end, MapRoute route)
        {
            double measure = this.MeasureAverageRouteMPH(start, end, route);
            bool accept = measure < MaximumTravelMPH;

            return accept;
        }

        /// <summary>
        /// This is not allowed to throw exceptions as it is the callback for requests.</summary>
        private MapRoute ResolveRoute(RouteRequest request)
        {
            // Stays null when the distance or speed checks reject the pair or when anything below
            // throws, and the callbacks receive that null.
            MapRoute mr = null;

            try
            {
                if (this.ShouldResolveRoute)
                {
                    if (this.ShouldResolveSpecificRoute(request.Start, request.End))
                    {
                        MapRoute rawMr = this.RouteResolver.ResolveRoute(request.Start.Point, request.End.Point);
                        if (!this.ShouldUseResolvedRoute(request.Start, request.End, rawMr))
                        {
                            mr = new MapRoute(new PointLatLng[] { request.Start.Point, request.End.Point }, "");
                        }
                        else
                        {
                            mr = rawMr;
                        }
                    }
                }
                else
                {
                    // With resolving switched off, every request gets the straight two-point line
                    // without any distance or speed check.
                    mr = new MapRoute(new PointLatLng[] { request.Start.Point, request.End.Point }, "");
                }
                this.requestsMade++;
            }
            catch (Exception e)
            {
                FileLog.Error("RouteRequestManager.FlushRequests() Error retrieving route: " + e);
                Console.WriteLine("RouteRequestManager.FlushRequests() Error retrieving route: " + e);
            }
            return mr;
        }

        private bool IsActive { get; set; }

        /// <summary>
        /// Each pass waits for the signal, copies and empties the queue under the lock, then
        /// resolves outside the lock so RequestRoute is not held up by slow resolver calls.
        /// IsActive is checked again under the lock so that after Dispose no further batch is
        /// taken.
        /// </summary>
        private void Thread_ProcessRequests()
        {
            while (this.IsActive)
            {
                RouteRequest[] requests = new RouteRequest[] { };
                this.queueSignal.WaitOne();
                lock (this.queueSignal)
                {
                    if (this.IsActive)
                    {
                        requests = new RouteRequest[this.requestQueue.Count];
                        this.requestQueue.CopyTo(requests);
                        this.requestQueue.Clear();
                    }
                }
                foreach (RouteRequest r in requests)
                {
                    if (!r.IsCanceled)
                    {
                        var mr = this.ResolveRoute(r);
                        // The manager-wide event fires before the request's own callback, both on
                        // the worker thread.
                        if (this.OnAnyRouteResolved != null)
                        {
                            this.OnAnyRouteResolved(mr, r);
                        }

                        if (r.Callback != null)
                        {
                            r.Callback(mr, r);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears IsActive and the queue, then sets the signal so a waiting worker wakes, finds
        /// nothing and leaves its loop. Join blocks until any batch already taken has finished
        /// resolving.
        /// </summary>
        public void Dispose()
        {
            this.IsActive = false;
            lock (this.queueSignal)
            {
                this.requestQueue.Clear();
            }
            this.queueSignal.Set();
            this.thread.Join();
            GC.SuppressFinalize(this);
        }
    }
}
