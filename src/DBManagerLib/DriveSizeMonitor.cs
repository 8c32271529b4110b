/*
 * Tracks free space on one drive by sampling it on a timer, every 30 minutes by default. Up to 100
 * samples are kept in a ring buffer, reloaded from a settings file at construction and saved after
 * every sample. Each sample records free bytes, minutes since the previous successful sample, and
 * the change since the previous stored sample. DaysUntilFull divides current free space by the
 * average drop per interval, scaled to one day.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Timers;
using CustomSerializer;
using GPSHandler;

namespace DBManagerLib
{
   public class DriveSizeMonitor : IDisposable
   {
      public static readonly TimeSpan DEFAULT_CHECK_FREQUENCY = TimeSpan.FromMinutes(30);

      private String driveName;
      private DriveInfo driveInfo;

      private readonly DriveSizeArray sizeData;

      private SafeTimer timer;

      /// <summary>
      /// Time from ticks whose reading failed since the last stored sample; it is added to the next
      /// sample's elapsed minutes.
      /// </summary>
      private TimeSpan elapsedAccumulator;

      public DriveSizeMonitor(String driveName, String filepath)
         : this(driveName, filepath, DEFAULT_CHECK_FREQUENCY)
      {
         // NOOP.
      }

      /// <summary>
      /// Loads saved samples from driveSizePath before the timer starts, so the first new sample's
      /// delta is measured against the last loaded one.
      /// </summary>
      public DriveSizeMonitor(String driveName, String driveSizePath, TimeSpan checkSizeFrequency)
      {
         if (String.IsNullOrEmpty(driveSizePath))
         {
            throw new System.ArgumentNullException("Drive file cannot be null.");
         }

         if (String.IsNullOrEmpty(driveName))
         {
            throw new System.ArgumentNullException("Drive name cannot be null or empty.");
         }

         elapsedAccumulator = TimeSpan.Zero;
         this.driveName = driveName;
         this.driveInfo = new DriveInfo(driveName);

         DriveSizeFile driveFile = new DriveSizeFile();
         driveFile.SetFilename(driveSizePath);
         driveFile.LoadSettings();

         sizeData = new DriveSizeArray(driveFile);

         timer = new SafeTimer(checkSizeFrequency.TotalMilliseconds);
         timer.Elapsed += timer_Elapsed;
         timer.Start();
      }

      /// <summary>
      /// Example: 100 GB free with an average drop of 2 GB per 30-minute interval gives -96 GB per
      /// day, so about 1.04 days. With no drops recorded the change is 0 and the result is
      /// infinity.
      /// </summary>
      public double DaysUntilFull
      {
         get
         {
            return Math.Abs(driveInfo.AvailableFreeSpace / ChangeInFreeSpacePerDay);
         }
      }

      public long OccupiedSpace
      {
         get
         {
            return driveInfo.TotalSize - driveInfo.AvailableFreeSpace;
         }
      }

      private void timer_Elapsed(object sender, ElapsedEventArgs e)
      {
         checkSize();
      }

      public void Save()
      {
         this.sizeData.Save();
      }

      private bool TryInitDrive()
      {
         bool wasInit;

         if (driveInfo == null)
         {
            try
            {
               driveInfo = new DriveInfo(driveName);
               wasInit = true;
            }
            catch
            {
               wasInit = false;
            }
         }
         else
         {
            wasInit = true;
         }

         return wasInit;
      }

      /// <summary>
      /// If the drive can't be read, driveInfo is cleared so the next tick recreates it, and the
      /// interval is carried in elapsedAccumulator. Example: with a 30-minute interval, two failed
      /// ticks followed by a good one store elapsedMin 90. The first sample ever stored has delta
      /// 0.
      /// </summary>
      public void checkSize()
      {
         if (TryInitDrive())
         {
            long? freespace;

            freespace = null;

            try
            {
               freespace = driveInfo.AvailableFreeSpace;
            }
            catch (Exception)
            {
               driveInfo = null;
            }

            if (freespace != null)
            {
               long delta = 0;

               DriveSizeData last = sizeData.LastDriveData;

               if (last != null)
               {
                  delta = freespace.Value - last.availableFreeSpace;
               }

               DriveSizeData data = new DriveSizeData((long)freespace, (elapsedAccumulator + timer.Interval).TotalMinutes, delta);

               sizeData.add(data);

               // Saving after every sample keeps the file matching the ring.
               sizeData.Save();

               elapsedAccumulator = TimeSpan.Zero;
            }
            else
            {
               elapsedAccumulator += timer.Interval;
            }
         }
         else
         {
            elapsedAccumulator += timer.Interval;
         }
      }

      /// <summary>
      /// Average per-sample drop divided by the timer interval in days; the samples' elapsedMin
      /// values are not used here.
      /// </summary>
      public double ChangeInFreeSpacePerDay
      {
         get
         {
            return sizeData.ChangeInFreeSpace / timer.Interval.TotalDays;
         }
      }

      public void Dispose()
      {
         this.timer.Stop();
      }
   }

   /// <summary>
   /// Fixed ring of 100 samples. writeIndex is the next slot to write and wraps to 0, so once the
   /// ring is full the oldest sample is overwritten.
   /// </summary>
   public class DriveSizeArray
   {
      public const int DRIVE_SIZE_MAX_DATA = 100;

      private readonly DriveSizeData[] array;

      private int writeIndex;

      private DriveSizeFile driveFile;

      public DriveSizeArray(DriveSizeFile file)
      {
         if (file == null) throw new ArgumentNullException("DriveSizeFile cannot be null.");

         array = new DriveSizeData[DRIVE_SIZE_MAX_DATA];
         driveFile = file;

         // At most 100 saved entries are loaded. The empty slots of a ring that was not full are
         // skipped, so new samples follow the loaded ones.
         int stop = Math.Min(array.Length, file.sizeData.Length);

         for (int i = 0; i < stop; i++)
         {
            if (file.sizeData[i] != null)
            {
               add(file.sizeData[i]);
            }
         }
      }

      public void Save()
      {
         if (driveFile != null)
         {
            driveFile.sizeData = array;
            driveFile.SaveSettings();
         }
         else
         {
            throw new ArgumentNullException("Cannot save null data.");
         }
      }

      /// <summary>
      /// Reads the slot just before writeIndex. When writeIndex is 0 it reads the last slot, which
      /// is null while no samples exist.
      /// </summary>
      public DriveSizeData LastDriveData
      {
         get
         {
            int index = writeIndex - 1;

            if (index < 0)
            {
               index = array.Length - 1;
            }

            return array[index];
         }
      }

      public void add(DriveSizeData data)
      {
         array[writeIndex] = data;

         writeIndex++;

         writeIndex %= array.Length;
      }

      /// <summary>
      /// Averages only negative deltas, meaning drops in free space; gains are ignored, and 0 is
      /// returned when there are no drops. The scan stops at the first empty slot. Example: deltas
      /// -4, +10 and -2 give (-4 + -2) / 2 = -3.
      /// </summary>
      public double ChangeInFreeSpace
      {
         get
         {
            double total = 0;

            int valid = 0;

            for (int i = 0; i < array.Length && array[i] != null; i++)
            {
               DriveSizeData data = array[i];

               if (data.deltaFreeSpace < 0)
               {
                  total += data.deltaFreeSpace;
                  valid++;
               }
            }

            if (valid > 0)
            {
               total /= valid;
            }

            return total;
         }
      }
   }

   /// <summary>
   /// Settings-file form of the ring. Save writes the whole array, empty slots included, and the
   /// DriveSizeArray constructor skips the empty slots when loading.
   /// </summary>
   public class DriveSizeFile : FileSettingsSerializer
   {
      public DriveSizeData[] sizeData;

      public DriveSizeFile()
      {
         sizeData = new DriveSizeData[0];
      }

      public DriveSizeFile(DriveSizeData[] data)
      {
         sizeData = data;
      }
   }

   /// <summary>
   /// One sample; a negative deltaFreeSpace means free space shrank.
   /// </summary>
   public class DriveSizeData
   {
      public long availableFreeSpace;
      public double elapsedMin;
      public long deltaFreeSpace;

      public DriveSizeData()
         : this(0, 0, 0)
      {
      }

      public DriveSizeData(long availableSpace, double elapsedMin, long deltaFreeSpace)
      {
         this.elapsedMin = elapsedMin;
         this.availableFreeSpace = availableSpace;
         this.deltaFreeSpace = deltaFreeSpace;
      }
   }
}
