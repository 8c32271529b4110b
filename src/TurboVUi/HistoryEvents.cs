using System;

namespace TurboVUi
{
    /// <summary>
    /// One event of the console's history: who, when, and on which gateway, zone and channel.
    /// The history archive stores the public fields of each event, so events hold plain fields
    /// and have parameterless constructors.
    /// </summary>
    public class HistoryEventV2
    {
        public User user;
        public DateTime timestamp;
        public string gatewayName;
        public string gatewayIPAddress;
        public string zoneName;
        public string channelName;
        public ushort zone;
        public ushort chan;

        public HistoryEventV2()
        {
        }

        public HistoryEventV2(DateTime timestamp, User user, ushort chan, ushort zone)
        {
            this.timestamp = timestamp;
            this.user = user;
            this.chan = chan;
            this.zone = zone;
        }
    }

    /// <summary>
    /// A voice call, with its recording's id and length.
    /// </summary>
    public class AudioHistoryEventV2 : HistoryEventV2
    {
        public User toUser;
        public int toGroup;
        public AudioID audio_id;
        public TimeSpan event_elaps;
        public AUDIOEVENT_DIR audio_dir;
    }

    public class TextHistoryEventV2 : HistoryEventV2
    {
        public User toUser;
        public string text;
    }

    public class CallAlertHistoryEventV2 : HistoryEventV2
    {
        public User toUser;
    }

    public class EmergencyHistoryEventV2 : HistoryEventV2
    {
    }

    /// <summary>
    /// A position report; speed is in km/h.
    /// </summary>
    public class GPSHistoryEventV2 : HistoryEventV2
    {
        public float lat;
        public float lon;
        public float speed;
        public string address;

        public GPSHistoryEventV2()
        {
        }

        public GPSHistoryEventV2(DateTime timestamp, User user, ushort chan, ushort zone, float lat, float lon, float speed)
            : base(timestamp, user, chan, zone)
        {
            this.lat = lat;
            this.lon = lon;
            this.speed = speed;
        }
    }

    /// <summary>
    /// A subscriber that stopped at a position for a while.
    /// </summary>
    public class StopHistoryEvent : GPSHistoryEventV2
    {
        public TimeSpan stoppedFor;
    }

    /// <summary>
    /// The point of a geofence where a condition was met.
    /// </summary>
    public class GeoRegion
    {
        public double Lat1;
        public double Lng1;
    }

    /// <summary>
    /// A geofence condition met by users for a time.
    /// </summary>
    public class GeoFenceConditionHistoryEvent : HistoryEventV2
    {
        public string Name;
        public string userNames;
        public string address;
        public TimeSpan CondionMetFor;
        public GeoRegion Region = new GeoRegion();

        public GeoFenceConditionHistoryEvent()
        {
        }

        public GeoFenceConditionHistoryEvent(DateTime timestamp, User user)
            : base(timestamp, user, 0, 0)
        {
        }
    }

    /// <summary>
    /// A subscriber became available or unavailable.
    /// </summary>
    public class UserStatusHistoryEventV2 : HistoryEventV2
    {
        public bool available;

        public UserStatusHistoryEventV2()
        {
        }

        public UserStatusHistoryEventV2(DateTime timestamp, User user, ushort chan, ushort zone, bool available)
            : base(timestamp, user, chan, zone)
        {
            this.available = available;
        }
    }
}
