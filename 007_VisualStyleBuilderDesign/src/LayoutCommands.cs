/*
 * Loads and saves the docking layout of a RadDock passed as the command context, using the file
 * path in VsbSettings.LayoutFile.
 */
using System;
using Telerik.WinControls.UI.Docking;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
namespace VisualStyleBuilder.Design
{
    public class LoadLayoutCommand : VsbCommandBase
    {
        public LoadLayoutCommand()
            : base(CommandID.LoadLayout)
        {
        }

        public override bool CanExecute(object context)
        {
            // Needs both an existing layout file and a RadDock context, so loading is off on a
            // first run with no saved layout.
            return File.Exists(VsbSettings.LayoutFile) && context is RadDock;
        }

        protected override bool ExecuteCore(object context)
        {
            try
            {
                (context as RadDock).LoadFromXml(VsbSettings.LayoutFile, false);
                return true;
            }
            catch (Exception)
            {
                // Load failures are swallowed silently and only reported through the false result.
                return false;
            }
        }
    }

    public class SaveLayoutCommand : VsbCommandBase
    {
        public SaveLayoutCommand()
            : base(CommandID.SaveLayout)
        {
        }

        public override bool CanExecute(object context)
        {
            return context is RadDock;
        }

        protected override bool ExecuteCore(object context)
        {
            try
            {
                (context as RadDock).SaveToXml(VsbSettings.LayoutFile);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike loading, a failed save tells the user and shows the exception message.
                RadMessageBox.Show("Failed to save VsbLayout due to:" + Environment.NewLine + ex.Message, "Visual Style Builder");
                return false;
            }
        }
    }
}
