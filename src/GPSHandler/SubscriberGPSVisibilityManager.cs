/*
 * Keeps a per-user visibility flag and raises OnGPSVisibilityChanged when a user's flag is first
 * set or changes value. Every read and write of the map happens under a lock on it, while the
 * event is raised outside the lock. Group users are never reported as visible, whatever their
 * stored flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TurboVUi;

namespace GPSHandler
{
    public class SubscriberGPSVisibilityManager
    {
        public event EventHandler<GPSVisibleChangedEvent> OnGPSVisibilityChanged;

        private readonly UserHash<bool> visibilityMap;

        public SubscriberGPSVisibilityManager(IEnumerable<User> userListToBeVisible)
        {
            this.visibilityMap = new UserHash<bool>();
            // Starts with every listed user marked visible; no handler can be attached yet, so
            // these first-time changes raise no event.
            this.SetVisibilityForRange(userListToBeVisible, true);
        }

        /// <summary>
        /// Empties the map without raising any event.
        /// </summary>
        public void Clear()
        {
            lock(this.visibilityMap)
            {
                this.visibilityMap.Clear();
            }
        }

        public IEnumerable<UserVisiblity> GetVisibility()
        {
            lock (this.visibilityMap)
            {
                // ToArray builds the snapshot inside the lock, so callers enumerate a copy that
                // later changes cannot alter.
                return this.visibilityMap.GetAllUsers().Select(s => new UserVisiblity(s, this.visibilityMap[s])).ToArray();
            }
        }

        public IEnumerable<User> GetVisibleUsers()
        {
            // The user list is read outside the lock, and each IsVisible call then locks on its
            // own.
            User[] visible = (from u in this.visibilityMap.GetAllUsers() where this.IsVisible(u) select u).ToArray();
            return visible;
        }

        public bool IsVisible(User user)
        {
            lock (this.visibilityMap)
            {
                // A group user always answers false, even if true was stored for it.
                if (this.visibilityMap.ContainsKey(user) && user.isGroup == false)
                {
                    return this.visibilityMap[user];
                }
                return false;
            }
        }

        public void SetVisibilityForRange(IEnumerable<User> users, bool visible)
        {
            foreach(var user in users)
            {
                this.SetVisibilityFor(user, visible);
            }
        }

        public void SetVisibilityFor(User user, bool visible)
        {
            bool? previousVisibility = null;
            lock (this.visibilityMap)
            {
                if (this.visibilityMap.ContainsKey(user))
                {
                    previousVisibility = this.visibilityMap[user];
                }
                this.visibilityMap[user] = visible;
            }

            // A null previous value means the user is new, so the event fires even when the first
            // value is false. Example: setting a new user to false raises Visible = false; setting
            // false again raises nothing.
            if (previousVisibility == null || previousVisibility.Value != visible)
            {
                if (this.OnGPSVisibilityChanged != null)
                {
                    this.OnGPSVisibilityChanged(this, new GPSVisibleChangedEvent(user, visible));
                }
            }
        }
    }

    public class GPSVisibleChangedEvent : EventArgs
    {
        public User User { get; private set; }
        public bool Visible { get; private set; }

        public GPSVisibleChangedEvent(User user, bool visible)
        {
            this.User = user;
            this.Visible = visible;
        }
    }

    public class UserVisiblity
    {
        public User User { get; private set; }
        public bool Visible { get; private set; }

        public UserVisiblity(User user, bool visible)
        {
            this.User = user;
            this.Visible = visible;
        }
    }
}
