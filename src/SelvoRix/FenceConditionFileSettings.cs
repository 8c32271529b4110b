/*
 * Holds one serializable fence condition: the users it covers, how long a state must persist, the
 * hit test and fence type, and the speed or congestion thresholds. The constructors validate and
 * copy the user array, and copy moves every field over from another instance. GetName returns the
 * user's own name, or else the text GeneratedName builds from the hit test, the fence type and,
 * for speed fences, the comparison and the speed in the chosen distance unit.
 */
using System;
using System.Collections.Generic;
using TurboVUi;

namespace SelvoRix{
    [Serializable()]
    public class FenceConditionFileSettings {
        public bool applyToAllUsers;
        public TurboVUi.User[] users;
        public int persistenceMS;
        public string userDefinedName;
        public HitTestType hitTest;
        public FenceType fenceType;
        public double speed;
        public NumberCheck numberCheck;
        public int congestedCount; //how many users need to be in fence to demarcate congestion
        public bool IsAlertCondition = false;
        public List<int> contactGroupUIDs = new List<int>();

        /// <summary>
        /// Defaults are 1000 ms persistence, no users (so the condition applies to all users), an
        /// empty name and a plain INSIDE hit test.
        /// </summary>
        public FenceConditionFileSettings()
            : this(1000, new TurboVUi.User[0], "", FenceType.HIT_TEST, HitTestType.INSIDE) {
            this.applyToAllUsers = true;
        }

        public FenceConditionFileSettings(int persistenceMS, TurboVUi.User[] users,
                       string description, FenceType type, HitTestType hitTest) {
            if (persistenceMS < 0)
                throw new ArgumentOutOfRangeException("Persistence time cannot be negative.");
            if (users == null)
                throw new ArgumentNullException("Users may not be null");

            // Copies the caller's array, so later changes to that array do not reach this
            // instance.
            this.users = new List<TurboVUi.User>(users).ToArray();
            this.userDefinedName = description;
            this.applyToAllUsers = this.users.Length == 0;
            this.persistenceMS = persistenceMS;
            this.fenceType = type;
            this.hitTest = hitTest;
        }

        /// <summary>
        /// Assigns every field from settings, but users and contactGroupUIDs end up as the same
        /// array and list objects, so changing their contents in one instance changes the other.
        /// applyToAllUsers is read through the virtual property, so an override decides its value,
        /// and a null argument throws NullReferenceException.
        /// </summary>
        public void copy(FenceConditionFileSettings settings) {
            this.applyToAllUsers = settings.ApplyToAllUsers;
            this.users = settings.users;
            this.persistenceMS = settings.persistenceMS;
            this.userDefinedName = settings.userDefinedName;
            this.hitTest = settings.hitTest;
            this.fenceType = settings.fenceType;
            this.speed = settings.speed;
            this.numberCheck = settings.numberCheck;
            this.congestedCount = settings.congestedCount;
            this.IsAlertCondition = settings.IsAlertCondition;
            this.contactGroupUIDs = settings.contactGroupUIDs;
        }

        public HitTestType HitTest {
            get { return hitTest; }
            set { hitTest = value; }
        }

        /// <summary>
        /// Renders a duration as space-separated d/h/m/s parts and leaves out parts that are zero.
        /// For 90061000 ms: 1501.0167 minutes gives 1 day and leaves 61.0167, which gives 1 hour
        /// and leaves 1.0167, which gives 1 minute and a fraction. Seconds are 90061 % 60, so the
        /// result is "1d 1h 1m 1s".
        /// </summary>
        public string FormatTime(int milliseconds) {
            string rtnVal = "";

            double minutes = ((milliseconds / 1000.0) / 60.0);
            string days = "";
            string hours = "";
            string mins = "";
            string secs = "";

            const int MINUTES_PER_DAY = 1440;
            if (minutes >= MINUTES_PER_DAY) {
                int iDays = (int)(minutes / MINUTES_PER_DAY);
                minutes -= (iDays * MINUTES_PER_DAY);
                days = iDays.ToString() + "d";
            }

            if (minutes >= 60) {
                int iHours = (int)(minutes / 60);
                minutes -= (iHours * 60);
                hours = iHours.ToString() + "h";
            }

            int iMins = (int)minutes;
            if (iMins > 0) {
                mins = iMins.ToString() + "m";
                minutes -= iMins;
            }

            // Seconds come from the integer milliseconds, not the leftover fraction, so partial
            // seconds are dropped; 500 ms passes this test but prints "0s".
            if (minutes > 0) {
                secs = ((milliseconds / 1000) % 60).ToString() + "s";
                minutes = 0;
            }

            var stringList = new List<string>();
            if (!string.IsNullOrEmpty(days))
                stringList.Add(days);
            if (!string.IsNullOrEmpty(hours))
                stringList.Add(hours);
            if (!string.IsNullOrEmpty(mins))
                stringList.Add(mins);
            if (!string.IsNullOrEmpty(secs))
                stringList.Add(secs);
            // Parts are joined in the order days, hours, minutes, seconds. Zero or negative input
            // adds no part and falls through to "0s".
            rtnVal = string.Join(" ", stringList.ToArray());

            //return "0s" instead of an empty string
            if (string.IsNullOrEmpty(rtnVal))
                rtnVal = "0s";

            return rtnVal;
        }

        /// <summary>
        /// SPEED also needs numberCheck to be GREATER_THAN or LESS_THAN; any other value throws, as
        /// does an unhandled fence type.
        /// </summary>
        virtual public string GeneratedName(DistanceUnit units) {
            string hitTestStr = hitTest.ToString().ToLower();
            // Turns an enum name such as INSIDE into "Inside".
            hitTestStr = char.ToUpper(hitTestStr[0]) + hitTestStr.Substring(1); // upcase
            string timeString = this.FormatTime(persistenceMS);
            switch (fenceType) {
                case FenceType.HIT_TEST: return string.Format("{0}", hitTestStr);
                case FenceType.STOP:
                    return string.Format("Stopped {0}", hitTestStr);
                case FenceType.CONGEST:
                    return string.Format("Congested {0}", hitTestStr);
                case FenceType.SPEED:
                    string numCheck1 = "";
                    switch (numberCheck) {
                        case NumberCheck.GREATER_THAN: numCheck1 = ">"; break;
                        case NumberCheck.LESS_THAN: numCheck1 = "<"; break;
                        default:
                            throw new ArgumentException("Unhandled numbercheck type: " + numberCheck.ToString());
                    }
                    //convert speed to current units
                    double speedDisplay = 0.0;
                    // The stored speed is treated as miles, and for Kilometer it is converted and
                    // rounded up to a whole number.
                    switch (units) {
                        case DistanceUnit.Mile:
                            speedDisplay = this.speed; break;
                        case DistanceUnit.Kilometer:
                            speedDisplay = (int)Math.Ceiling(new KilometerUnitConverter().Convert(this.speed, DistanceUnit.Mile)); break;
                    }
                    // The speed is cut to an int for display; speed 30.7 with GREATER_THAN and
                    // INSIDE in Mile gives "Speed > 30 Mile Inside".
                    return string.Format("Speed {0} {1} " + units.ToString() + " {2}", numCheck1, (int)speedDisplay, hitTestStr);
                default:
                    throw new ArgumentException("Unhandled fence type: " + fenceType.ToString());
            }
        }

        /// <summary>
        /// True when no user-defined name is set, or when the set name matches the generated text
        /// exactly.
        /// </summary>
        public bool HasGeneratedName(DistanceUnit units) {
            return this.GetName(units) != null && this.GetName(units) == this.GeneratedName(units);
        }

        public string GetName(DistanceUnit units) {
            // A null, empty or whitespace-only name falls back to the generated name.
            if (this.userDefinedName == null || string.IsNullOrEmpty(this.userDefinedName.Trim())) {
                return GeneratedName(units);
            }
            return userDefinedName;
        }

        public void SetName(string name) {
            this.userDefinedName = name;
        }

        virtual public bool ApplyToAllUsers {
            get { return this.applyToAllUsers; }
            set { this.applyToAllUsers = value; }
        }

        /// <summary>
        /// Returns a new list on each call, so adding or removing users through it leaves the
        /// stored array unchanged.
        /// </summary>
        virtual public List<TurboVUi.User> User {
            get { return new List<TurboVUi.User>(this.users); }
        }

        /// <summary>
        /// Always builds the name with Mile units.
        /// </summary>
        public override string ToString() {
            return this.GetType().Name + "[" + GetName(DistanceUnit.Mile) + "]";
        }
    }
}
