/*
 * Checks that starting a driver removes old rolling log files from the SECS-II log folder while
 * leaving the folder's other files alone.
 */
using System;
using System.IO;
using System.Threading;
using SELTEVIA.Hsms;
using Xunit;

namespace Hsms.Tests
{
    /// <summary>
    /// The driver's rolling logs: cleanup of old files in the log folder.
    /// </summary>
    public class LogTests
    {
        [Fact]
        public void LogCleanup_DeletesOldLogFiles_AndLeavesOtherFilesInTheFolder()
        {
            Configuration config = Rig.Config(false, Rig.FreePort(), Rig.TempDir());
            string dir = config.Secs2LogParameters.Path;
            Directory.CreateDirectory(dir);
            // Both files are backdated 60 days, but only the one named like a Secs2 log may be
            // deleted.
            string backup = Path.Combine(dir, "Secs2.log_2000-01-01_00.Log"), other = Path.Combine(dir, "notes.txt");
            foreach (string file in new[] { backup, other })
            {
                File.WriteAllText(file, "old");
                File.SetLastWriteTime(file, DateTime.Now.AddDays(-60));
            }
            var driver = new HsmsDriver();
            driver.Initialize(null, config);
            driver.Start();
            try
            {
                // Deletion happens on the driver's side after Start, so the test polls for up to
                // 5000 ms.
                Assert.True(Rig.WaitFor(() => !File.Exists(backup), 5000), "old log kept");
                // The extra pause lets a late deletion of notes.txt show up before the check.
                Thread.Sleep(500);
                Assert.True(File.Exists(other), "a file not of the logs was deleted");
            }
            finally
            {
                driver.Terminate();
            }
        }
    }
}
