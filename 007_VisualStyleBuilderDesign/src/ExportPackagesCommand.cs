/*
 * Exports the theme packages embedded in loaded library assemblies as .tssp files into a folder
 * the user picks. The static constructor makes sure two theme types are loaded, and ExecuteCore
 * then scans each matching assembly's manifest resources. ExportPackage decompresses and
 * recompresses every match under a file name made by GetResourceName. The chosen folder is stored
 * in the settings and offered again next time.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class ExportPackagesCommand : VsbCommandBase
    {
        /// <summary>
        /// Creating these themes makes the runtime load the assemblies that define them, so the
        /// GetAssemblies scan below can find their resources.
        /// </summary>
        static ExportPackagesCommand()
        {
            new Office2007SilverTheme();
            new Office2007BlackTheme();
        }

        public ExportPackagesCommand()
            : base(CommandID.ExportPackages)
        {
            this.Text = "Export Built-in Themes...";
            this.Shortcuts.Add(new RadShortcut(Keys.Shift | Keys.Control, Keys.G));
        }

        protected override bool ExecuteCore(object context)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = VSBApplication.Instance.Settings.ExportPackagesFolder;
            fbd.Description = "Select folder to export packages into:";
            fbd.ShowNewFolderButton = true;
            // Cancelling the dialog ends the command with false and leaves the saved folder
            // unchanged.
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Design-time assemblies are skipped, and below, so is the one named theme
                // resource.
                if (assembly.FullName.StartsWith("Telerik.WinControls") && !assembly.FullName.Contains(".UI.Design"))
                {
                    foreach (string resource in assembly.GetManifestResourceNames())
                    {
                        if (resource.EndsWith(".tssp") && !resource.Contains("EvalFormTheme"))
                        {
                            ExportPackage(assembly, resource, fbd.SelectedPath);
                        }
                    }
                }
            }

            // The folder is saved even when some packages failed to export.
            VSBApplication.Instance.Settings.ExportPackagesFolder = fbd.SelectedPath;

            return true;
        }

        private void ExportPackage(Assembly assembly, string resource, string directory)
        {
            Stream stream = null;
            try
            {
                stream = assembly.GetManifestResourceStream(resource);
                // Each resource is read as a theme package archive and written out as a file. If
                // one resource fails, a message box is shown and the loop moves on to the next.
                RadArchivePackage package = RadArchivePackage.Decompress(stream, typeof(RadThemePackage));
                package.Compress(directory + Path.DirectorySeparatorChar + GetResourceName(resource) + ".tssp");
            }
            catch (Exception)
            {
                VSBApplication.Instance.ShowMessageBox("Failed to export package from resource:\r\n", "Visual Style Builder", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        private string GetResourceName(string resource)
        {
            // Strips the trailing ".tssp" and then everything up to the last remaining dot, so
            // "A.B.Dark.tssp" becomes "A.B.Dark" and then "Dark". A name with no other dot stays
            // whole, because LastIndexOf returns -1 and nothing is removed.
            var resourceName = resource.Remove(resource.Length - 1 - "tssp".Length, "tssp".Length + 1);
            var index = resourceName.LastIndexOf('.');

            return resourceName.Remove(0, index + 1);
        }
    }
}
