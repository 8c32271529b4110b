/*
 * Checks that drive free-space samples taken by DriveSizeMonitor are written to a file and carried
 * over to the next monitor. Each monitor is disposed before ReadSamples reads the file back
 * through a fresh DriveSizeFile.
 */
using System;
using System.IO;
using System.Linq;
using DBManagerLib;
using Xunit;

namespace SelvoRix.Tests
{
    public class DriveSizeMonitorTests
    {
        private static DriveSizeData[] ReadSamples(string file)
        {
            DriveSizeFile saved = new DriveSizeFile();
            saved.SetFilename(file);
            saved.LoadSettings();
            // Only non-null entries are counted, so empty slots in sizeData do not inflate the
            // sample count.
            return saved.sizeData.Where(d => d != null).ToArray();
        }

        [Fact]
        public void SamplesAreSavedAndReadBackByTheNextMonitor()
        {
            using (TestFolder folder = new TestFolder())
            {
                string file = folder.File("drive_monitor.dat");
                string drive = Path.GetPathRoot(folder.Path);

                using (DriveSizeMonitor monitor = new DriveSizeMonitor(drive, file, TimeSpan.FromHours(1)))
                {
                    monitor.checkSize();
                    monitor.checkSize();
                }
                DriveSizeData[] first = ReadSamples(file);
                Assert.Equal(2, first.Length);
                Assert.True(first[0].availableFreeSpace > 0);
                // Both checks run back to back, yet 60 is expected: the one-hour interval in
                // minutes, not wall-clock time.
                Assert.Equal(60, first[1].elapsedMin);

                using (DriveSizeMonitor monitor = new DriveSizeMonitor(drive, file, TimeSpan.FromHours(1)))
                {
                    monitor.checkSize();
                }
                // A new monitor on the same file must append: 2 earlier samples + 1 new = 3.
                Assert.Equal(3, ReadSamples(file).Length);
            }
        }
    }
}
