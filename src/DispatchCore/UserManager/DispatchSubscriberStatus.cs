/*
 * Holds what the gateways last reported about one subscriber as plain settable properties,
 * together with the delegate types that announce a changed status or a removed user. Clone gives a
 * copy whose group list can change without affecting the original.
 */
using System;
using System.Collections.Generic;
using TurboVUi;

namespace DispatchCore.UserManager
{
    public delegate void OnSubscriberStatusChangeDel(DispatchSubscriberStatus status);
    public delegate void OnSubscriberStatusRemoveDel(User user);

    /// <summary>
    /// What the gateways last reported of one subscriber: its groups, call state, emergency and
    /// position (speed in km/h).
    /// </summary>
    public class DispatchSubscriberStatus
    {
        public DispatchSubscriberStatus(User user)
        {
            User = user;
            GroupNames = new List<string>();
            // Stamps a new status with its creation time in UTC until a caller sets a later report
            // time.
            LastUpdated = DateTime.UtcNow;
        }

        public User User { get; set; }
        public List<string> GroupNames { get; set; }
        public bool IsAvailable { get; set; }
        public bool IsReceiving { get; set; }
        public bool IsTransmitting { get; set; }
        public bool IsHangtime { get; set; }
        public bool HasEmergency { get; set; }
        public bool HasCallAlert { get; set; }
        public bool HasFixedLocation { get; set; }
        public float Latitude { get; set; }
        public float Longitude { get; set; }
        public float Speed { get; set; }

        /// <summary>
        /// UTC time of the last report.
        /// </summary>
        public DateTime LastUpdated { get; set; }

        public DispatchSubscriberStatus Clone()
        {
            // MemberwiseClone copies every field, so the copy still shares the same User object,
            // and it would share the group list too without the next line.
            DispatchSubscriberStatus copy = (DispatchSubscriberStatus)MemberwiseClone();
            copy.GroupNames = new List<string>(GroupNames);
            return copy;
        }
    }
}
