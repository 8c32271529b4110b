/*
 * Keeps the most recent GPS history events for each user, capped at numStatesToTrack, under a lock
 * on the user hash. The getters hand back array copies, ordered oldest to newest, so callers never
 * see the live lists.
 */
using System.Collections.Generic;
using TurboVUi;

namespace GPSHandler
{
    public class UserGPSStateManager
    {
        /// <summary>
        /// With a limit of 1, each Add replaces the user's previous event, so only the newest is
        /// kept.
        /// </summary>
        private const int numStatesToTrack = 1;
        private readonly UserHash<List<GPSHistoryEventV2>> states;

        public UserGPSStateManager()
        {
            this.states = new UserHash<List<GPSHistoryEventV2>>();

        }

        /// <summary>
        /// Most recent state is states[states.Length - 1].</summary>
        public void Add(GPSHistoryEventV2 gpsEvent)
        {
            lock (this.states)
            {
                User user = gpsEvent.user;
                // A null here is treated as a user with no history yet.
                List<GPSHistoryEventV2> userStates = this.states[user];
                if (userStates == null)
                {
                    userStates = new List<GPSHistoryEventV2>();
                    this.states[user] = userStates;
                }

                userStates.Add(gpsEvent);
                if (userStates.Count > numStatesToTrack)
                {
                    // Trims from the front, so the list stays in arrival order with the newest
                    // last.
                    userStates.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Most recent state is states[states.Length - 1].</summary>
        public GPSHistoryEventV2[] GetStatesFor(User user)
        {
            lock (this.states)
            {
                List<GPSHistoryEventV2> userStates = this.states[user];
                if (userStates == null)
                {
                    // An unknown user gives null, not an empty array.
                    return null;
                }
                return userStates.ToArray();
            }
        }

        public UserGPSState[] GetAllUsersStates()
        {
            var states = new List<UserGPSState>();
            lock (this.states)
            {
                foreach (User user in this.states.GetAllUsers())
                {
                    List<GPSHistoryEventV2> userStates = this.states[user];
                    states.Add(new UserGPSState(user, userStates.ToArray()));
                }
            }
            return states.ToArray();
        }
    }

    public class UserGPSState
    {
        public User User { get; private set; }
        public GPSHistoryEventV2[] States { get; private set; }

        /// <summary>
        /// Reads the last element. Arrays built by UserGPSStateManager are never empty, because a
        /// list is created only when an event is added to it.
        /// </summary>
        public GPSHistoryEventV2 MostRecentState { get { return this.States[this.States.Length - 1]; } }

        public UserGPSState(User user, GPSHistoryEventV2[] states)
        {
            this.User = user;
            this.States = states;
        }
    }
}
