/*
 * Keeps one SubscriberGPSStatus per user in a UserHash, guarded by a lock on that hash.
 * TrackStatus creates or updates a user's status from each GPS event and compares the stopped flag
 * before and after. It raises the enter or exit stop event, then the status-changed event.
 * ResolveAddress reverse-geocodes a position only while the cached address is empty and stores the
 * result on the status. Events are raised outside the lock.
 */
using System;
using System.Collections.Generic;
using TurboVUi;
using System.Linq;

namespace GPSHandler
{
    public class SubscriberGPSStatusManager
    {
        private const double FeetPerKilometer = 3280;
        public const double FeetConsideredMovement = 40;

        /// <summary>
        /// 40 / 3280 ≈ 0.0122 km, about 12 metres.
        /// </summary>
        public const double KMConsideredMovement = FeetConsideredMovement / FeetPerKilometer;

        private readonly UserHash<SubscriberGPSStatus> statusHash;

        public event Action<SubscriberGPSStatusEventArgs> OnEnterStopState;
        public event ExitStoppedState OnExitStopState;
        public event Action<SubscriberGPSStatusEventArgs> OnStatusChanged;
        public event Action<SubscriberGPSStatusManager> OnStatusCleared;

        private readonly IReverseGeocoder reverseGeocoder;
        private readonly IGPSPointFilter pointFilter;

        public SubscriberGPSStatusManager(IReverseGeocoder reverseGeocoder, IGPSPointFilter pointFilter)
        {
            if (reverseGeocoder == null) throw new ArgumentNullException("Reverse geocoder cannot be null");
            if (pointFilter == null) throw new ArgumentNullException("Point filter cannot be null");
            
            this.pointFilter = pointFilter;
            
            this.statusHash = new UserHash<SubscriberGPSStatus>();
            this.reverseGeocoder = reverseGeocoder;
        }

        /// <summary>
        /// Moving when IntersectorUtil.GPSCircleContains returns false for the two points with
        /// KMConsideredMovement passed as the distance.
        /// </summary>
        public bool ArePointsMoving(double lat1, double lng1, double lat2, double lng2)
        {
            bool moving = !IntersectorUtil.GPSCircleContains(lat1, lng1, lat2, lng2, KMConsideredMovement);
            return moving;
        }

        public IEnumerable<SubscriberGPSStatusEventArgs> GetAllGPSStatus()
        {
            lock (statusHash)
            {
                // The query is deferred: statuses are read and wrapped when the caller enumerates,
                // after this lock has been released.
                return from s in statusHash.GetValues()
                       select new SubscriberGPSStatusEventArgs(s);
            }
        }

        private SubscriberGPSStatus InternalGetStatus(User user)
        {
            lock (statusHash)
            {
                return statusHash[user];
            }
        }

        public SubscriberGPSStatusEventArgs GetStatus(User user)
        {
            SubscriberGPSStatus stat = InternalGetStatus(user);
            if (stat != null)
            {
                return new SubscriberGPSStatusEventArgs(stat);
            }
            return null;
        }

        /// <summary>
        /// OnStatusCleared is raised after the lock is released.
        /// </summary>
        public void Clear()
        {
            lock (statusHash)
            {
                statusHash.Clear();
            }

            FireStatusCleared();
        }

        private void FireStatusCleared()
        {
            if (OnStatusCleared != null)
            {
                OnStatusCleared(this);
            }
        }

        private void FireStatusChanged(SubscriberGPSStatus status)
        {
            if (OnStatusChanged != null)
            {
                OnStatusChanged(new SubscriberGPSStatusEventArgs(status));
            }
        }

        public Address ResolveAddress(User user)
        {
            // Unknown users get a new empty Address and nothing is geocoded.
            SubscriberGPSStatus stat = InternalGetStatus(user);
            if (stat != null)
            {
                // Geocodes only while the address is empty; UpdateStatus clears it whenever
                // movement is accepted, so a new position is looked up on the next call.
                if (stat.Address.IsEmpty)
                {
                    Address addr = reverseGeocoder.LocationToAddress(GeocodeAccuracyHint.Precise, new Location(stat.Lat, stat.Lon));
                    addr.Latitude = stat.Lat;
                    addr.Longitude = stat.Lon;
                    // The result is cached on the status and announced through OnStatusChanged
                    // before a clone is returned.
                    stat.Address = addr;

                    FireStatusChanged(stat);
                }
                return stat.Address.Clone();
            }
            return new Address();
        }

        public void TrackStatus(GPSHistoryEventV2 evt)
        {
            SubscriberGPSStatus stat = null;
            lock (statusHash)
            {
                // A new user's status is built from this same event, so UpdateStatus below
                // compares the event with itself through the point filter.
                if (statusHash.ContainsKey(evt.user))
                {
                    stat = statusHash[evt.user];
                }
                else
                {
                    stat = new SubscriberGPSStatus(evt, pointFilter);
                    statusHash[evt.user] = stat;
                }
            }

            // Position and stopped duration are read before the update because accepted movement
            // replaces the last event; the exit event reports where and how long the user was
            // stopped.
            bool before = stat.IsStopped;
            float lat = stat.Lat;
            float lon = stat.Lon;
            TimeSpan timeStopped = stat.StoppedFor;

            stat.UpdateStatus(evt);

            bool after = stat.IsStopped;
            // Enter or exit fires only when IsStopped changes; OnStatusChanged then fires for
            // every event.
            if (before && !after)
            {
                FireExitStoppedState(stat, lat, lon, timeStopped);
            }
            else if (!before && after)
            {
                FireEnterStoppedState(stat);
            }

            FireStatusChanged(stat);
        }

        private void FireExitStoppedState(SubscriberGPSStatus newStatus, float stoppedLat, float stoppedLon, TimeSpan timeStopped)
        {
            if (OnExitStopState != null)
            {
                OnExitStopState(new SubscriberGPSStatusEventArgs(newStatus), stoppedLat, stoppedLon, timeStopped);
            }
        }

        private void FireEnterStoppedState(SubscriberGPSStatus status)
        {
            if (OnEnterStopState != null)
            {
                OnEnterStopState(new SubscriberGPSStatusEventArgs(status));
            }
        }
    }
}
