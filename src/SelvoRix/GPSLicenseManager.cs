using System.Collections.Generic;
using TurboVUi;

namespace SelvoRix
{
    /// <summary>
    /// Hands the licence's GPS subscriber seats to the radios in the order they are first asked
    /// about; once the seats are taken, other radios are not licensed.
    /// </summary>
    public class GPSLicenseManager
    {
        private readonly HashSet<User> licensed = new HashSet<User>();
        private int seats;

        public void SetLicensedCount(int count)
        {
            lock (licensed)
            {
                seats = count;
            }
        }

        public bool AnySubscribersLicensed
        {
            get { return seats > 0; }
        }

        public bool IsUserLicensed(User user)
        {
            lock (licensed)
            {
                if (!licensed.Contains(user) && licensed.Count < seats)
                {
                    licensed.Add(user);
                }
                return licensed.Contains(user);
            }
        }
    }
}
