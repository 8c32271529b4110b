/*
 * Gives each test its own uniquely named scratch directory under the temp path, created on
 * construction and deleted recursively on disposal.
 */
using System;
using System.IO;

namespace SelvoRix.Tests
{
    /// <summary>
    /// A new empty folder under the temporary folder, deleted on Dispose.
    /// </summary>
    public sealed class TestFolder : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format has no hyphens, and it keeps concurrent tests from sharing a
        /// folder.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "selvorix-test-" + Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            // An IOException during cleanup is swallowed so it does not fail the test.
            try
            {
                Directory.Delete(Path, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
