/*
 * Checks that a framework logger created for a folder removes old log files there while leaving
 * other files alone. Both files are made ten days old, so only the name separates the file that
 * must go from the one that must stay.
 */
using System;
using System.IO;
using System.Threading;
using BRILELIN.Framework.Log;
using Xunit;

namespace Framework.Tests
{
    /// <summary>The framework's rolling logs: cleanup of old files in the log folder.</summary>
    public class LogTests
    {
        [Fact]
        public void LogCleanup_DeletesOldLogFiles_AndLeavesOtherFilesInTheFolder()
        {
            // Deleting and recreating the folder keeps leftovers from earlier runs out of the
            // check.
            string dir = Path.Combine(Path.GetTempPath(), "Framework.Tests.cleanup");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // The first name follows the EQP log pattern and the second does not. Both are dated
            // older than the 7 passed to the logger.
            string backup = Path.Combine(dir, "EQP_2000-01-01_00.Log"), other = Path.Combine(dir, "notes.txt");
            foreach (string file in new[] { backup, other })
            {
                File.WriteAllText(file, "old");
                File.SetLastWriteTime(file, DateTime.Now.AddDays(-10));
            }
            // Deletion happens in the background after creation, so the test polls for it below
            // instead of checking at once.
            var logger = LogManager.GetNewLogger("CleanupTest", dir, "EQP", true, 7);
            try
            {
                Assert.True(DemoFixture.WaitFor(() => !File.Exists(backup), 5000), "old log kept");
                // Waits a little longer so that a late, too-wide deletion would have time to
                // remove notes.txt before it is checked.
                Thread.Sleep(500);
                Assert.True(File.Exists(other), "a file not of the log was deleted");
            }
            finally
            {
                (logger.Logger as log4net.Repository.Hierarchy.Logger).RemoveAllAppenders();
            }
        }
    }
}
