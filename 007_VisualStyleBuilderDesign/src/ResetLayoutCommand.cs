/*
 * Restores the dock layout from an XML file embedded in this assembly. CanExecute requires a
 * loaded RadDock as context that is neither disposing nor disposed. ExecuteCore loads the layout
 * into it, reports any failure in a message box and closes the stream in every case.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI.Docking;

    public class ResetLayoutCommand : VsbCommandBase
    {
        /// <summary>
        /// Must match the embedded resource name exactly, since GetManifestResourceStream returns
        /// null for an unknown name.
        /// </summary>
        private const string DefaultLayoutFile = "VisualStyleBuilder.Design.Resources.DefaultDockLayout.xml";

        public ResetLayoutCommand()
            : base(CommandID.ResetLayout)
        {
            this.Text = "&Reset Layout";
            // Registered with the Control modifier and the keys L and R.
            this.Shortcuts.Add(new RadShortcut(Keys.Control, new Keys[] { Keys.L, Keys.R }));
        }

        public override bool CanExecute(object context)
        {
            RadDock dockControl = context as RadDock;
            // Refuses a control that is not yet loaded or is being torn down, so the layout is
            // never applied to it.
            return dockControl != null && dockControl.IsLoaded && !dockControl.Disposing && !dockControl.IsDisposed;
        }

        protected override bool ExecuteCore(object context)
        {
            RadDock dockControl = context as RadDock;

            Stream layoutStream = null;
            
            try
            {
                layoutStream = typeof(ResetLayoutCommand).Assembly.GetManifestResourceStream(DefaultLayoutFile);
                // The false argument is passed on to LoadFromXml unchanged. Any exception here,
                // including one from a missing resource, ends in the message box below.
                dockControl.LoadFromXml(layoutStream, false);
                
                return true;
            }
            catch (Exception ex)
            {
                VSBApplication.Instance.ShowMessageBox("Failed to reset dock layout due to:\r\n" + ex.Message, "Visual Style Builder",
                    MessageBoxButtons.OK, RadMessageIcon.Error);

                return false;
            }
            finally
            {
                if (layoutStream != null)
                {
                    layoutStream.Close();
                }
            }
        }
    }
}
