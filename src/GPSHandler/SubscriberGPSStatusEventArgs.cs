/*
 * Wraps a SubscriberGPSStatus for event handlers. Address and User are handed out through Clone.
 * The other properties read the live status, so they report its state when read, not when the args
 * were made.
 */
using System;
using GPSHandler;
using TurboVUi;

namespace GPSHandler
{
    public class SubscriberGPSStatusEventArgs
    {
        private readonly SubscriberGPSStatus status;

        public SubscriberGPSStatusEventArgs(SubscriberGPSStatus status)
        {
            if (status == null) throw new ArgumentNullException("Status cannot be null");
            this.status = status;
        }

        public Address Address
        {
            get
            {
                return status.Address.Clone();
            }
        }

        public bool IsStopped
        {
            get
            {
                return status.IsStopped;
            }
        }

        /// <summary>
        /// Measured against the current time on each read.
        /// </summary>
        public TimeSpan StoppedFor
        {
            get
            {
                return status.StoppedFor;
            }
        }

        public User User
        {
            get
            {
                return status.User.Clone();
            }
        }

        public float Lat
        {
            get
            {
                return status.Lat;
            }
        }

        public float Lon
        {
            get
            {
                return status.Lon;
            }
        }
    }
}
