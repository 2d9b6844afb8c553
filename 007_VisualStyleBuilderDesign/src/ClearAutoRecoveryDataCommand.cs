/*
 * Deletes every file directly inside the auto-recovery data folder and keeps going past individual
 * failures. Those failures are collected into one error message shown at the end. A missing folder
 * does nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class ClearAutoRecoveryDataCommand : VsbCommandBase
    {
        public ClearAutoRecoveryDataCommand()
            : base(CommandID.ClearAutoRecoveryData)
        {
            this.Text = "ClearAutoRecoveryData";
        }
        protected override bool ExecuteCore(object context)
        {
            if (Directory.Exists(VSBApplication.Instance.StorageManager.AutoRecoverDataFolder))
            {
                StringBuilder sb = new StringBuilder();
                // Only top-level files are removed; subfolders and their contents stay.
                foreach (var filePath in Directory.GetFiles(VSBApplication.Instance.StorageManager.AutoRecoverDataFolder))
                {
                    // A failed delete adds its message and the loop moves on to the next file.
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch (Exception ex)
                    {
                        sb.AppendLine(Environment.NewLine + ex.Message);
                    }
                }
                if (sb.Length > 0)
                    VSBApplication.Instance.ShowMessageBox("Visual Style Bulder was unable to clear its Auto Recovery cache. Here is a list of the problems:" + sb.ToString(), "Error clearing the Auto Recovery cache", MessageBoxButtons.OK, RadMessageIcon.Error);
            }

            // Returns true even when some deletions failed.
            return true;
        }
    }
}
