/*
 * Polls for a hardware licence key on a timer and caches the latest result. The constructor reads
 * once, then every two seconds until a valid read slows polling to two minutes; three failed reads
 * in a row replace the cached key with a blank one. Each read goes through TryReadKey, whose
 * shared lock keeps dongle access to one thread, and DetectDongle, which tries Ultrapro before
 * KeyLok3.
 */
using System;
using System.Security.Cryptography;
using KeyLokWrapper;
using System.Threading;

namespace SelvoRix
{
    public class HardwareKeyPoller : IDisposable
    {
        private const int MaxReadFailures = 3;
        private Timer timer;
        private TimeSpan dongleCheckFrequency = TimeSpan.FromSeconds(2);

        private int failReadCount;

        private HardwareKeyInfo lastKey;
        /// <summary>
        /// Static, so reads from different pollers and direct TryReadKey calls never overlap.
        /// </summary>
        private static object obj = new object();
        /// <summary>
        /// When true, each read also writes the current UTC time to the dongle if it is later than
        /// the stored date.
        /// </summary>
        public static bool ShouldUpdateDate { get; set; }

        static HardwareKeyPoller()
        {
            ShouldUpdateDate = false;
        }

        public HardwareKeyPoller()
        {
            failReadCount = 0;
            // Runs before the timer exists, so timer is still null here, which the null check
            // inside checkDongleThread covers.
            checkDongleThread(null);
            timer = new Timer(new TimerCallback(checkDongleThread), null, dongleCheckFrequency, dongleCheckFrequency);
        }

        public HardwareKeyInfo GetHardwareKeyInfo()
        {
            // Returns null until the first valid read or the third consecutive failure, since
            // lastKey starts unset.
            return lastKey;
        }

        private void checkDongleThread(object state)
        {
            
            HardwareKeyInfo keyInfo = TryReadKey();
            if (keyInfo.validKey)
            {
                lastKey = keyInfo;
                failReadCount = 0;

                lock (this)
                {
                    if (timer != null)
                        timer.Change(TimeSpan.FromMinutes(2), TimeSpan.FromMinutes(2));
                }

            }
            else
            {
                failReadCount++;
            }
            // Example: fail, fail, fail brings the count to 3, so the cached key becomes a blank
            // HardwareKeyInfo and counting restarts; a valid read in between resets it to 0.
            if (failReadCount >= MaxReadFailures)
            {
                lastKey = new HardwareKeyInfo();
                failReadCount = 0;
            }
        }
        
        public static HardwareKeyInfo TryReadKey()
        {
            // Waits at most one millisecond; if another read holds the lock, the caller gets a
            // fresh HardwareKeyInfo with no dongle access.
            bool locked = Monitor.TryEnter(obj, 1);
            
            HardwareKeyInfo info = new HardwareKeyInfo();
            if (locked)
            {
                try
                {
                    TurboVUiDongle dongle = DetectDongle.LoadDongle();
                    if (dongle != null)
                    {
                        // Taken before ReadSerialNumber may overwrite the date, so lastAccessed
                        // holds the earlier value.
                        DateTime? lastAccessedTimePreUpdate = dongle.ReadDate();

                        uint? serialNumber = dongle.ReadSerialNumber(HardwareKeyPoller.ShouldUpdateDate);
                        if (serialNumber.HasValue)
                        {
                            info.lastAccessed = lastAccessedTimePreUpdate;
                            info.SerialNumber = serialNumber.Value;
                            info.validKey = true;
                        }
                        else
                            info.validKey = false;
                    }
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            return info;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (timer != null) lock (this)
            {
                timer.Dispose();
                timer = null;
            }
        }

        #endregion
    }

    public static class DetectDongle
    {
        /// <summary>
        /// Shared instances, so connection state kept inside a dongle object carries over between
        /// polls.
        /// </summary>
        private static UltraproDongle ultraPro;
        private static KeyLok3Dongle keylok3;

        static DetectDongle()
        {
            keylok3 = new KeyLok3Dongle();
            ultraPro = new UltraproDongle();
        }

        public static TurboVUiDongle LoadDongle()
        {
            IDongle dongle = getDongle();
            if (dongle != null)
                return new TurboVUiDongle(dongle);
            else
                return null;
        }

        private static IDongle getDongle()
        {
            IDongle dongle = tryLoadUltraPro();
            if (dongle == null)
            {
                dongle = tryLoadKeyLok3();
            }
            return dongle;
        }


        private static IDongle tryLoadKeyLok3()
        {
            if (keylok3.ReadSerialNumber().HasValue)
                return keylok3;
            return null;
        }

        private static IDongle tryLoadUltraPro()
        {
            if (ultraPro.ReadSerialNumber().HasValue)
                return ultraPro;
            return null;
        }
    }
}
