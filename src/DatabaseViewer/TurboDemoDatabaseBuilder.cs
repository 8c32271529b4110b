/*
 * Generates synthetic radio history data and either writes it through DBManager or returns single
 * events. The static constructor fills a pool of ten users with distinct names from a fixed-seed
 * Random. lastUserPosition is a parallel array that holds each pooled user's last GPS point at the
 * same index. buildTestDatabase drives ExecutePrimitiveInsertTest, which spreads a fixed number of
 * mixed events across each day and flushes the manager's queue. GetRandomEvent builds one event of
 * the same kinds without storing it. Both GPS paths read and write lastUserPosition, so a user's
 * repeated positions gain 0.1 lat across calls. PrimitiveTest separately inserts and queries plain
 * PrimitiveObject records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using DBManagerLib;
using XPTable.Models;
using TurboVUi;

namespace DatabaseViewer
{
    //class that takes care of adding new data to the database
    public class TurboDemoDatabaseBuilder
    {
        /// <summary>
        /// Pool of generated users. Index i here matches index i in lastUserPosition, and ids run
        /// from 1 to 10 in creation order.
        /// </summary>
        public static User[] randomUsers;
        /// <summary>
        /// Last position for each pooled user, with X as lat and Y as lon. An unset slot stays
        /// (0,0), which PointF.IsEmpty reports as empty, so callers read it as no position yet.
        /// </summary>
        public static PointF[] lastUserPosition;

        /// <summary>
        /// Name source for both user creation and getRandomWords.
        /// </summary>
        static string[] names;
        static TurboDemoDatabaseBuilder()
        {
            names = new string[]
            {
                "Bob",
                "Will",
                "Greg",
                "Chris",
                "Tom",
                "Dave",
                "Dan",
                "Crystal",
                "John",
                "Rick",
                "Adam"
            };

            // totalCount must not exceed the number of distinct names the picker below can reach,
            // or the retry loop never finishes.
            ulong count = 0;
            ulong totalCount = 10;
            randomUsers = new User[totalCount];
            lastUserPosition = new PointF[totalCount];

            // The fixed seed makes the same users, flags and order come out on every run.
            Random rand = new Random(4013);

            while (count < totalCount)
            {
                // NextDouble times (Length - 1) truncates to 0..9 with eleven names, so the last
                // entry is never picked here, and the ten reachable names exactly fill the ten
                // slots.
                string name = names[(int)(rand.NextDouble() * (names.Length - 1))];

                bool found = false;
                // Linear scan of the slots filled so far. A duplicate name discards this draw and
                // retries without advancing count.
                for (ulong i = 0; i < count; i++)
                {
                    if (randomUsers[i].name.Equals(name))
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                    continue;

                User user = new User();
                user.name = name;
                // Ids start at 1, so the first user gets 1 and the tenth gets 10.
                user.id = count + 1;
                // About half the users become admins and about one in three become bases. The
                // remaining flags are fixed.
                user.isAdmin = rand.Next(2) == 0;
                user.isBase = rand.Next(3) == 0;
                user.isClient = false;
                user.isGateway = false;
                user.isGroup = false;
                user.isMDC = false;
                user.isMototrboRadio = true;

                randomUsers[count] = user;
                count++;
            }
        }
        /// <summary>
        /// Finds the user in the pool with User.IsEqualTo and stores the point at the matching
        /// index. A user not in the pool is ignored.
        /// </summary>
        public static void SetLastPositionForUser(User user, PointF lastGPSPosition)
        {
            for (int i = 0; i < randomUsers.Length; i++)
            {
                if (User.IsEqualTo(user, randomUsers[i]))
                {
                    lastUserPosition[i] = lastGPSPosition;
                    return;
                }
            }
        }
        /// <summary>
        /// Returns PointF.Empty both when the user is not pooled and when no point was ever stored,
        /// since an untouched slot is (0,0) and generated lats are never 0.
        /// </summary>
        public static PointF GetLastPositionForUser(User user)
        {
            for (int i = 0; i < randomUsers.Length; i++)
            {
                if (User.IsEqualTo(user, randomUsers[i]))
                {
                    return lastUserPosition[i];
                }
            }
            return PointF.Empty;
        }

        /// <summary>
        /// Inserts 1000 PrimitiveObject records one second apart, ending at the current time. It
        /// then queries the last day for field1 and starts the query with both handlers attached.
        /// </summary>
        public static void PrimitiveTest()
        {
            // An empty directory string is passed to the manager together with a SQLite file
            // factory.
            DBManager d = new DBManagerLib.DBManager("", new SQLiteDBFileFactory());

            DateTime utcNow = DateTime.UtcNow;
            for (int i = 0; i < 1000; i++)
            {
                // Each record is i seconds before utcNow, so record 0 is the newest and record 999
                // is about 16.6 minutes older.
                d.Insert(utcNow.AddSeconds(-1*i), new DBManagerLib.PrimitiveObject());
            }

            var result = d.QueryDatabase(
                new DBManagerLib.SQLiteDatabaseQuery(
                utcNow.AddDays(-1),
                DateTime.UtcNow,
                false,
                false,
                new string[] { "field1" },
                new Type[] { typeof(DBManagerLib.PrimitiveObject) }));

            // Flushes the queued inserts before the query is started.
            d.FlushQueue();

            // Handlers are attached before Start so they are already in place when it runs.
            result.OnQueryPageComplete += result_OnQueryPageComplete;
            result.OnQueryComplete += result_queryComplete;
            result.Start();
        }


        private static void result_queryComplete(DatabaseQueryResult result)
        {
        }
        /// <summary>
        /// Reads page 1 of the result rather than newPage and casts every record's Data to
        /// PrimitiveObject. A record of any other type would make the cast throw
        /// InvalidCastException.
        /// </summary>
        private static void result_OnQueryPageComplete(DatabaseQueryResult result, DatabasePage newPage)
        {
            DatabasePageInfo pageInfo = result.GetPage(1);

            if (pageInfo != null)
            {
                List<DBObject> page = pageInfo.Records;

                foreach (DBObject dbo in page)
                {
                    Object o = dbo.Data;
                    DBManagerLib.PrimitiveObject po = (DBManagerLib.PrimitiveObject)o;
                }
            }
            Console.WriteLine("Query page complete.");
        }
        
        /// <summary>
        /// Writes generated events for two full days plus all of today into a fixed directory, then
        /// prints the elapsed time and the insert count.
        /// </summary>
        public static void buildTestDatabase()
        {
            DBManagerLib.SQLiteDBFileFactory factory = new DBManagerLib.SQLiteDBFileFactory();
            string directory = "C:\\Users\\devuser\\Desktop\\TEST_DATABASE\\Test2";

            // Strips a file:\ prefix if the path carries one.
            if (directory.StartsWith("file:\\"))
                directory = directory.Replace("file:\\", "");

            DBManagerLib.DBManager m = new DBManagerLib.DBManager(directory, factory);
            Console.WriteLine("Writing to: " + directory);
            DateTime now = DateTime.UtcNow;

            const int numDaysBackFromNow = 2;

            // Midnight of today's UTC date. Subtracting two days below gives the first day to
            // fill.
            DateTime startDate = new DateTime(now.Year, now.Month, now.Day);
            DateTime endDate = DateTime.UtcNow;

            startDate = startDate.AddDays(-1*numDaysBackFromNow);

            // With start at midnight two days back, the loop fills three whole days: 3 x 5000 =
            // 15000 inserts, including today's entries later than the current time.
            int numInserted = ExecutePrimitiveInsertTest(startDate, endDate, m, 5000);

            // Pushes any inserts still queued after the last per-day flush.
            m.FlushQueue();

            // Measured from now, so it covers manager setup, all inserts and the final flush.
            double elaps = (DateTime.UtcNow - now).TotalMilliseconds;
            
            Console.WriteLine("Test complete: " + elaps.ToString() + "ms, numInserted=" + numInserted);
        }

        /// <summary>
        /// Uniform pick from the pool. The caller's Random decides the sequence.
        /// </summary>
        public static User getRandomUser(Random random)
        {
            return randomUsers[random.Next(randomUsers.Length)];
        }

        /// <summary>
        /// Builds 1 to 19 names drawn from the full list, each followed by a space. For example,
        /// length 2 could give "Tom Rick ".
        /// </summary>
        private static string getRandomWords(Random random)
        {
            int length = random.Next(1, 20);
            string words = "";
            for (int i = 0; i < length; i++)
                words += names[random.Next(names.Length)] + " ";

            return words;
        }

        /// <summary>
        /// Sets only the descriptive text fields: gateway1..gateway20, an address with each part
        /// 1..254, zone1..zone3 and channel1..channel20. These are drawn independently of the
        /// event's numeric chan and zone.
        /// </summary>
        private static void fillHistoryEvent(HistoryEventV2 evt, Random random)
        {
            evt.gatewayName = "gateway" + random.Next(1, 21);
            evt.gatewayIPAddress = random.Next(1, 255) + "." + random.Next(1, 255) + "." + random.Next(1, 255) + "." + random.Next(1, 255);
            evt.zoneName = "zone" + random.Next(1, 4);
            evt.channelName = "channel" + random.Next(1, 21);
        }

        /// <summary>
        /// Walks day by day from start, writing entriesPerDay events per day spaced evenly over 24
        /// hours. Returns how many events it wrote.
        /// </summary>
        private static int ExecutePrimitiveInsertTest(
            DateTime start,
            DateTime end,
            DBManagerLib.DBManager manager,
            int entriesPerDay)
        {
            // Cache of each user's most recent GPS event, used to repeat an earlier position.
            UserHash<GPSHistoryEventV2> lastGps = new UserHash<GPSHistoryEventV2>();
            int insertCount = 0;
            // Hours between entries. With 5000 per day this is 0.0048 h, about 17.28 seconds.
            double deltaInterval = 24d / (double)entriesPerDay;
            
            // Start after end is rejected. Start equal to end still fills one whole day.
            if (start > end)
                throw new ArgumentException("Start time must be before end time.");

            DateTime time = start;
            int counter = 0;
            // The fixed seed gives the same sequence of choices on each call. GPS positions also
            // depend on lastUserPosition, which persists between calls.
            Random rand = new Random(4013);

                // Each pass covers one day. A day whose anchor is not past end is filled
                // completely, even past end.
                while (time <= end)
                {
                    DateTime dayAnchor = time;

                    for (int i = 0; i < entriesPerDay; i++)
                    {
                        // Offsets from the day anchor. For example, i = 100 gives 100 x 0.0048 =
                        // 0.48 h after the anchor.
                        time = dayAnchor.AddHours(i * deltaInterval);
                        // A choice up to 0.25 gives GPS, above 0.25 up to 0.5 gives audio, and the
                        // remaining half is split five ways at about 10% each.
                        double choice = rand.NextDouble();

                        if (choice <= 0.25)
                        {
                            GPSHistoryEventV2 chosenGPS = null;

                            User chosenUser = getRandomUser(rand);

                            double userPicker = rand.NextDouble();

                            // A fresh position is made half the time, and always when this user
                            // has no cached GPS event. Otherwise the cached event is sent again
                            // with a new time.
                            if (userPicker > 0.5 || !lastGps.ContainsKey(chosenUser))
                            {
                                // Next(0xFFFF) yields 0..65534, which always fits in a ushort.
                                ushort chan = (ushort)rand.Next(0xFFFF);
                                ushort zone = (ushort)rand.Next(0xFFFF);

                                PointF lastpos = GetLastPositionForUser(chosenUser);
                                float lat, lon;
                                // With no stored point, the user starts somewhere in lat 39..44
                                // and lon -98..-93. Otherwise lat moves up by 0.1 and lon is kept.
                                if (lastpos.IsEmpty)
                                {
                                    lat = 39f + (float)rand.NextDouble() * 5f;
                                    lon = -98f + (float)rand.NextDouble() * 5f;
                                }
                                else
                                {
                                    lat = lastpos.X + 0.1f;
                                    lon = lastpos.Y;
                                }

                                chosenGPS = new GPSHistoryEventV2(time, chosenUser, chan, zone, (float)lat, (float)lon, 100f);
                                fillHistoryEvent(chosenGPS, rand);
                                SetLastPositionForUser(chosenUser, new PointF(lat, lon));
                            }
                            else
                            {
                                // The cached instance was never passed to Insert, so changing its
                                // timestamp here does not alter an event already stored.
                                chosenGPS = lastGps[chosenUser];
                                chosenGPS.timestamp = time;
                            }

                            DBObject chosenGpsDBObj = manager.Insert(time, chosenGPS);
                            addNotes(chosenGpsDBObj, rand);
                            // Caches a new copy built from timestamp, user, chan, zone, lat and
                            // lon, so the instance just handed to Insert is never the one retimed
                            // later.
                            lastGps[chosenUser] = new GPSHistoryEventV2(chosenGPS.timestamp, chosenGPS.user, chosenGPS.chan, chosenGPS.zone, chosenGPS.lat, chosenGPS.lon, 100f);
                        }
                        else if (choice > 0.25 && choice <= 0.5)
                        {
                            // Audio event with a random sender, receiver, group, ids and a length
                            // of 0..49 seconds.
                            int toGroup = rand.Next(int.MaxValue);
                            ushort chan = (ushort)rand.Next(0xFFFF);
                            ushort zone = (ushort)rand.Next(0xFFFF);
                            User user = getRandomUser(rand);
                            ulong call_id = (ulong)rand.Next(int.MaxValue);
                            ushort short_call_id = (ushort)rand.Next(0xFFFF);
                            AudioID audio_id = new AudioID(user, short_call_id, call_id);
                            TimeSpan event_elaps = new TimeSpan(0,0,rand.Next(50));
                            // RX_GROUP or TX_GROUP with equal odds.
                            AUDIOEVENT_DIR audio_dir = rand.Next(2) == 0 ? AUDIOEVENT_DIR.RX_GROUP : AUDIOEVENT_DIR.TX_GROUP;
                            AudioHistoryEventV2 evt = new AudioHistoryEventV2();
                            evt.timestamp = time;
                            evt.user = user;
                            evt.toUser = getRandomUser(rand);
                            evt.toGroup = toGroup;
                            evt.chan = chan;
                            evt.zone = zone;
                            evt.audio_id = audio_id;
                            evt.event_elaps = event_elaps;
                            evt.audio_dir = audio_dir;
                            fillHistoryEvent(evt, rand);

                            DBObject dbo = manager.Insert(time, evt);
                            addNotes(dbo, rand);
                        }
                        else
                        {
                            // Next(0, 5) gives 0..4, one value for each event kind below.
                            int pick = rand.Next(0, 5);
                            if (pick == 0)
                            {
                                ushort chan = (ushort)rand.Next(0xFFFF);
                                ushort zone = (ushort)rand.Next(0xFFFF);
                                TextHistoryEventV2 evt = new TextHistoryEventV2();
                                evt.timestamp = time;
                                evt.user = getRandomUser(rand);
                                evt.chan = chan;
                                evt.zone = zone;
                                evt.toUser = getRandomUser(rand);
                                evt.text = getRandomWords(rand);
                                fillHistoryEvent(evt, rand);
                                DBObject dbo =  manager.Insert(time, evt);
                                addNotes(dbo, rand);
                            }
                            else if (pick == 1)
                            {
                                ushort chan = (ushort)rand.Next(0xFFFF);
                                ushort zone = (ushort)rand.Next(0xFFFF);
                                EmergencyHistoryEventV2 evt = new EmergencyHistoryEventV2();
                                evt.timestamp = time;
                                evt.user = getRandomUser(rand);
                                evt.chan = chan;
                                evt.zone = zone;
                                fillHistoryEvent(evt, rand);
                                DBObject dbo = manager.Insert(time, evt);
                                addNotes(dbo, rand);
                            }
                            else if (pick == 2)
                            {
                                ushort chan = (ushort)rand.Next(0xFFFF);
                                ushort zone = (ushort)rand.Next(0xFFFF);
                                CallAlertHistoryEventV2 evt = new CallAlertHistoryEventV2();
                                evt.timestamp = time;
                                evt.user = getRandomUser(rand);
                                evt.toUser = getRandomUser(rand);
                                evt.chan = chan;
                                evt.zone = zone;
                                fillHistoryEvent(evt, rand);
                                DBObject dbo = manager.Insert(time, evt);
                                addNotes(dbo, rand);
                            }
                            else if (pick == 3)
                            {
                                ushort chan = (ushort)rand.Next(0xFFFF);
                                ushort zone = (ushort)rand.Next(0xFFFF);
                                bool status = rand.Next(2) == 0;
                                UserStatusHistoryEventV2 evt = new UserStatusHistoryEventV2(time,getRandomUser(rand), chan,zone,status);
                                fillHistoryEvent(evt, rand);
                                DBObject dbo = manager.Insert(time, evt);
                                addNotes(dbo, rand);
                            }
                            else if (pick == 4)
                            {
                                // Geofence events get one pooled user and use its ToString as
                                // userNames. They skip both fillHistoryEvent and addNotes.
                                var membersOfInterest = getRandomUser(rand);
                                
                                GeoFenceConditionHistoryEvent evt = new GeoFenceConditionHistoryEvent(
                                    time,
                                    membersOfInterest);
                                evt.userNames = membersOfInterest.ToString();
                                evt.Name = "Some Fence";
                                
                                DBObject dbo = manager.Insert(time, evt);
                            }
                        }

                        // Counts every iteration, geofence events included.
                        insertCount++;
                        // i stays below entriesPerDay, so with 5000 per day this flushes only at i
                        // = 0, once at the start of each day.
                        if ((i % 10000) == 0)
                        {
                            manager.FlushQueue();
                        }
                        
                    }
                    // Moves to the next day's anchor. The loop ends once that anchor passes end.
                    time = dayAnchor.AddDays(1);
                    counter++;
                }
            return insertCount;
        }

        /// <summary>
        /// Builds one event stamped with local DateTime.Now, using the same kind odds and field
        /// rules as the insert loop, without writing anything to the database.
        /// </summary>
        public static HistoryEventV2 GetRandomEvent()
        {
            // Time-seeded, unlike the fixed seed used for bulk inserts.
            Random rand = new Random();

            double choice = rand.NextDouble();
            DateTime time = DateTime.Now;
            
            UserHash<GPSHistoryEventV2> lastGps = new UserHash<GPSHistoryEventV2>();

            if (choice <= 0.25)
            {
                GPSHistoryEventV2 chosenGPS = null;

                User chosenUser = getRandomUser(rand);

                double userPicker = rand.NextDouble();

                if (userPicker > 0.5 || !lastGps.ContainsKey(chosenUser))
                {
                    ushort chan = (ushort)rand.Next(0xFFFF);
                    ushort zone = (ushort)rand.Next(0xFFFF);

                    PointF lastpos = GetLastPositionForUser(chosenUser);
                    float lat, lon;
                    if (lastpos.IsEmpty)
                    {
                        lat = 39f + (float)rand.NextDouble() * 5f;
                        lon = -98f + (float)rand.NextDouble() * 5f;
                    }
                    else
                    {
                        lat = lastpos.X + 0.1f;
                        lon = lastpos.Y;
                    }

                    chosenGPS = new GPSHistoryEventV2(time, chosenUser, chan, zone, (float)lat, (float)lon, 100f);
                    fillHistoryEvent(chosenGPS, rand);
                    // Stores the point in shared state, so the next new GPS event for this user
                    // starts 0.1 lat further on.
                    SetLastPositionForUser(chosenUser, new PointF(lat, lon));
                }
                else
                {

                    chosenGPS = lastGps[chosenUser];
                    chosenGPS.timestamp = time;
                }

                // Returns this copy, built from timestamp, user, chan, zone, lat and lon, rather
                // than chosenGPS itself.
                lastGps[chosenUser] = new GPSHistoryEventV2(chosenGPS.timestamp, chosenGPS.user, chosenGPS.chan, chosenGPS.zone, chosenGPS.lat, chosenGPS.lon, 100f);
                return lastGps[chosenUser];
            }
            else if (choice > 0.25 && choice <= 0.5)
            {
                int toGroup = rand.Next(int.MaxValue);
                ushort chan = (ushort)rand.Next(0xFFFF);
                ushort zone = (ushort)rand.Next(0xFFFF);
                User user = getRandomUser(rand);
                ulong call_id = (ulong)rand.Next(int.MaxValue);
                ushort short_call_id = (ushort)rand.Next(0xFFFF);
                AudioID audio_id = new AudioID(user, short_call_id, call_id);
                TimeSpan event_elaps = new TimeSpan(0, 0, rand.Next(50));
                AUDIOEVENT_DIR audio_dir = rand.Next(2) == 0 ? AUDIOEVENT_DIR.RX_GROUP : AUDIOEVENT_DIR.TX_GROUP;
                AudioHistoryEventV2 evt = new AudioHistoryEventV2();
                evt.timestamp = time;
                evt.user = user;
                evt.toUser = getRandomUser(rand);
                evt.toGroup = toGroup;
                evt.chan = chan;
                evt.zone = zone;
                evt.audio_id = audio_id;
                evt.event_elaps = event_elaps;
                evt.audio_dir = audio_dir;

                fillHistoryEvent(evt, rand);

                return evt;
            }
            else
            {
                int pick = rand.Next(0, 5);
                if (pick == 0)
                {
                    ushort chan = (ushort)rand.Next(0xFFFF);
                    ushort zone = (ushort)rand.Next(0xFFFF);
                    TextHistoryEventV2 evt = new TextHistoryEventV2();
                    evt.timestamp = time;
                    evt.user = getRandomUser(rand);
                    evt.chan = chan;
                    evt.zone = zone;
                    evt.toUser = getRandomUser(rand);
                    evt.text = getRandomWords(rand);
                    fillHistoryEvent(evt, rand);

                    return evt;
                }
                else if (pick == 1)
                {
                    ushort chan = (ushort)rand.Next(0xFFFF);
                    ushort zone = (ushort)rand.Next(0xFFFF);
                    EmergencyHistoryEventV2 evt = new EmergencyHistoryEventV2();
                    evt.timestamp = time;
                    evt.user = getRandomUser(rand);
                    evt.chan = chan;
                    evt.zone = zone;
                    fillHistoryEvent(evt, rand);
                    return evt;
                }
                else if (pick == 2)
                {
                    ushort chan = (ushort)rand.Next(0xFFFF);
                    ushort zone = (ushort)rand.Next(0xFFFF);
                    CallAlertHistoryEventV2 evt = new CallAlertHistoryEventV2();
                    evt.timestamp = time;
                    evt.user = getRandomUser(rand);
                    evt.toUser = getRandomUser(rand);
                    evt.chan = chan;
                    evt.zone = zone;
                    fillHistoryEvent(evt, rand);

                    return evt;
                }
                else if (pick == 3)
                {
                    ushort chan = (ushort)rand.Next(0xFFFF);
                    ushort zone = (ushort)rand.Next(0xFFFF);
                    bool status = rand.Next(2) == 0;
                    UserStatusHistoryEventV2 evt = new UserStatusHistoryEventV2(time, getRandomUser(rand), chan, zone, status);
                    fillHistoryEvent(evt, rand);
                    return evt;
                }
                else if (pick == 4)
                {
                    var membersOfInterest = getRandomUser(rand);

                    GeoFenceConditionHistoryEvent evt = new GeoFenceConditionHistoryEvent(
                        time,
                        membersOfInterest);
                    evt.userNames = membersOfInterest.ToString();
                    evt.Name = "Some Fence";
                    return evt;
                }

                return null;
            }
        }

        /// <summary>
        /// One object in five gets notes on average. It then receives 1 to 3 notes named note 0,
        /// note 1 and so on, each stamped with the object's timestamp.
        /// </summary>
        private static void addNotes(DBObject obj, Random random)
        {
            if (random.Next(5) == 0)
            {
                int numNotes = random.Next(1, 4);
                for (int i = 0; i < numNotes; i++)
                {
                    obj.AddNote(new DBNote(obj.Timestamp, "note " + i));
                }
            }
        }
    }
}
