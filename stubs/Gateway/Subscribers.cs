/*
 * Reads the data file into one subscriber per id: each data line is split on ';', the first line
 * of an id sets its name and groups, and every such line adds a point to that id's track. At finds
 * the last point at or before the elapsed time wrapped into the track's period, and Status turns a
 * point into a dispatch status.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DispatchCore.UserManager;
using TurboVUi;

namespace Gateway
{
    /// <summary>
    /// One radio of the data file with its track; Now gives where the track is at a time.
    /// </summary>
    public class Subscriber
    {
        public class Point
        {
            public double Seconds;
            public float Lat;
            public float Lon;
            public float Speed;
            public bool Emergency;
        }

        public User User;
        public List<string> Groups = new List<string>();
        public List<Point> Track = new List<Point>();

        /// <summary>
        /// The track loops: its length is the last point's second plus the first step.
        /// </summary>
        public Point At(TimeSpan elapsed)
        {
            double step = Track.Count > 1 ? Track[1].Seconds - Track[0].Seconds : 10;
            double period = Track[Track.Count - 1].Seconds + step;
            double t = elapsed.TotalSeconds % period;
            return Track.Last(p => p.Seconds <= t);
        }

        public DispatchSubscriberStatus Status(Point point)
        {
            return new DispatchSubscriberStatus(User)
            {
                GroupNames = new List<string>(Groups),
                IsAvailable = true,
                HasEmergency = point.Emergency,
                Latitude = point.Lat,
                Longitude = point.Lon,
                Speed = point.Speed,
                LastUpdated = DateTime.UtcNow
            };
        }
    }

    public static class Subscribers
    {
        /// <summary>
        /// Reads the data file; lines starting with # are comments.
        /// </summary>
        public static List<Subscriber> Load(string file)
        {
            Dictionary<ulong, Subscriber> byId = new Dictionary<ulong, Subscriber>();
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split(';');
                ulong id = ulong.Parse(f[0]);
                Subscriber s;
                if (!byId.TryGetValue(id, out s))
                {
                    s = new Subscriber { User = new User(id, f[1]) { isMototrboRadio = true } };
                    s.Groups.AddRange(f[2].Split(','));
                    byId[id] = s;
                }
                s.Track.Add(new Subscriber.Point
                {
                    Seconds = double.Parse(f[3], CultureInfo.InvariantCulture),
                    Lat = float.Parse(f[4], CultureInfo.InvariantCulture),
                    Lon = float.Parse(f[5], CultureInfo.InvariantCulture),
                    Speed = float.Parse(f[6], CultureInfo.InvariantCulture),
                    Emergency = f.Length > 7 && f[7].Trim() == "E"
                });
            }
            return byId.Values.ToList();
        }
    }
}
