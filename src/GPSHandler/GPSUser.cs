/*
 * Bundles a user with its route history and GPS freshness status. It re-raises every route and
 * history event from the RoutePath as a user-level event whose sender is this GPSUser, so
 * subscribers learn which user changed without holding the RoutePath. The status moves to FRESH
 * when a non-null most recent point is stored, and OnGPSFrequencyChanged fires only when the
 * status really changes. Equality and hashing rest on the wrapped user alone.
 */
using System;
using GMap.NET;
using TurboVUi;

namespace GPSHandler
{
    /// <summary>
    /// Container object for all the GPS-related data a user may have.
    /// </summary>
    public class GPSUser
    {
        private RoutePath routeHistory;

        private GPSFrequency gpsFrequency;

        private TurboVUi.User user;

        private TimestampGPSPoint gpsPoint;

        public event UserGPSRouteAdded OnUserGPSRouteAdded;
        public event UserGPSRouteRemoved OnUserGPSRouteRemoved;
        public event UserGPSRouteModified OnUserGPSRouteModified;
        public event UserHistoryEventAdded OnUserHistoryEventAdded;
        public event UserHistoryEventRemoved OnUserHistoryEventRemoved;
        public event GPSFrequencyChanged OnGPSFrequencyChanged;

        /// <summary>
        /// Builds a new RoutePath with the given tracking window and passes it to the main
        /// constructor, which does the validation and event wiring; MinutesToTrackRoutes is then
        /// assigned the same value again.
        /// </summary>
        public GPSUser(TurboVUi.User user, double minutesToTrackPoints)
            : this(user, new RoutePath(minutesToTrackPoints))
        {
            this.routeHistory.MinutesToTrackRoutes = minutesToTrackPoints;
        }

        public GPSUser(TurboVUi.User user, RoutePath routeHistory)
        {
            if (user == null)
                throw new ArgumentNullException("User cannot be null.");

            if (routeHistory == null)
                throw new ArgumentNullException("RoutePath cannot be null.");

            this.User = user;
            this.routeHistory = routeHistory;

            // No handler can be attached during construction, so this initial assignment raises no
            // OnGPSFrequencyChanged.
            this.GPSFrequencyStatus = GPSFrequency.UNKNOWN;

            // The RoutePath keeps references to these handlers for as long as it lives; each
            // handler only forwards its arguments, swapping the RoutePath sender for this object.
            this.routeHistory.OnGPSRouteAdded += new GPSRouteAdded(routeHistory_OnGPSRouteAdded);
            this.routeHistory.OnGPSRouteRemoved += new GPSRouteRemoved(routeHistory_OnGPSRouteRemoved);
            this.routeHistory.OnGPSRouteModified += new GPSRouteModified(routeHistory_OnGPSRouteModified);
            this.routeHistory.OnHistoryEventAdded += new HistoryEventAdded(routeHistory_OnHistoryEventAdded);
            this.routeHistory.OnHistoryEventRemoved += new HistoryEventRemoved(routeHistory_OnHistoryEventRemoved);
        
        }

        public GPSFrequency GPSFrequencyStatus
        {
            get
            {
                return this.gpsFrequency;
            }
            set
            {
                // Compares against the previous value so that repeated assignments are silent:
                // UNKNOWN to FRESH raises the event once, and FRESH to FRESH raises nothing.
                GPSFrequency oldValue = this.gpsFrequency;
                this.gpsFrequency = value;
                if (this.gpsFrequency != oldValue)
                {
                    if (this.OnGPSFrequencyChanged != null)
                    {
                        this.OnGPSFrequencyChanged(this);
                    }
                }
            }
        }

        public TurboVUi.User User
        {
            get
            {
                return this.user;
            }
            set
            {
                if ( value == null )
                {
                    throw new ArgumentNullException("User must be non-null.");
                }
                this.user = value;
            }
            
        }

        private void routeHistory_OnHistoryEventRemoved(RoutePath history, GPSPositionedHistoryEvent historyEvent)
        {
            if (OnUserHistoryEventRemoved != null)
            {
                OnUserHistoryEventRemoved(this, historyEvent);
            }
        }

        private void routeHistory_OnHistoryEventAdded(RoutePath history, GPSPositionedHistoryEvent historyEvent)
        {
            if (OnUserHistoryEventAdded != null)
            {
                OnUserHistoryEventAdded(this, historyEvent);
            }
        }

        private void routeHistory_OnGPSRouteModified(RoutePath history, GPSRoute oldRoute, GPSRoute newRoute)
        {
            if (OnUserGPSRouteModified != null)
            {
                OnUserGPSRouteModified(this, oldRoute, newRoute);
            }
        }

        private void routeHistory_OnGPSRouteRemoved(RoutePath history, GPSRoute route)
        {
            if (OnUserGPSRouteRemoved != null)
            {
                OnUserGPSRouteRemoved(this, route);
            }
        }

        private void routeHistory_OnGPSRouteAdded(RoutePath history, GPSRoute route)
        {
            if (OnUserGPSRouteAdded != null)
            {
                OnUserGPSRouteAdded(this, route);
            }
        }

        /// <summary>
        /// Read-only: the RoutePath is fixed at construction, so the event wiring made there stays
        /// attached to the object that callers receive.
        /// </summary>
        public RoutePath RouteHistory
        {
            get { return this.routeHistory; }
        }

        public TimestampGPSPoint MostRecentPoint
        {
            get
            {
                return this.gpsPoint;
            }
            set
            {
                this.gpsPoint = value;
                // A null point clears the stored point but leaves the status as it was; any
                // non-null point marks the user FRESH, which raises OnGPSFrequencyChanged only if
                // the status was something else.
                if (this.gpsPoint != null)
                {
                    this.GPSFrequencyStatus = GPSFrequency.FRESH;
                }
            }
        }

        public override string ToString()
        {
            return this.User.ToString();
        }

        /// <summary>
        /// Hash and Equals both use only the wrapped user, so two GPSUser objects for the same user
        /// match in dictionaries and sets even if their route histories differ.
        /// </summary>
        public override int GetHashCode()
        {
            return this.user.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            GPSUser other = obj as GPSUser;
            if (other != null)
            {
                return this.user.Equals(other.user);
            }
            return false;
        }


        public System.Drawing.Bitmap ActiveImage
        {
            get;
            set;
        }

        public System.Drawing.Bitmap InactiveImage
        {
            get;
            set;
        }
    }
}
