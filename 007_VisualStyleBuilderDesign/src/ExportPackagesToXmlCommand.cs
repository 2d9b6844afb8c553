/*
 * Exports the chosen theme packages as XML theme folders. For each selected theme, the .tssp
 * package in its project folder is loaded into the editor and then saved again, without a dialog,
 * into a sibling folder named after the theme plus 'XML'. Themes whose packages show up in Git's
 * change list start pre-checked in the selection dialog. All selected themes are validated before
 * any loaded state is touched. Each export runs in its own try, so one failure does not stop the
 * others, and the last loaded theme is unloaded before the summary appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes.FileSerialization;

namespace VisualStyleBuilder.Design
{
    public class ExportPackagesToXmlCommand : ThemeExportCommandBase
    {
        public ExportPackagesToXmlCommand()
            : base(CommandID.ExportPackagesToXml)
        {
            this.Text = "** Export Theme Packages to XML...";
        }

        protected override bool ExecuteCore(object context)
        {
            string repoRoot = this.ResolveRepoRootOrShowError();
            // The base class has already shown an error for a null root, so this only stops.
            if (repoRoot == null)
            {
                return false;
            }

            Dictionary<string, string> themeMap = this.BuildThemeProjectMap(repoRoot);


            ISet<string> preChecked = this.GetModifiedThemeNames(
                repoRoot,
                ThemeSourceKind.Package);

            ISet<string> selectedThemes = this.SelectThemesToExport(
                themeMap.Keys,
                preChecked);

            // Null means the dialog was cancelled. Both null and an empty selection end the
            // command quietly with false.
            if (selectedThemes == null || selectedThemes.Count == 0)
            {
                return false;
            }

            int succeeded = 0;
            int skipped = 0;

            // Pre-validate all selected themes before touching loaded state
            List<ThemeExportEntry> validEntries = new List<ThemeExportEntry>();

            foreach (string themeName in selectedThemes)
            {
                string projectFolder;
                // A selected name that is not in the map is counted as skipped and reported in its
                // own warning.
                if (!themeMap.TryGetValue(themeName, out projectFolder))
                {
                    skipped++;
                    this.ShowWarning("Theme \"" + themeName + "\" is not in the mappings dictionary.");
                    continue;
                }

                // The package must sit directly in the project folder. For example, theme T mapped
                // to folder P gives P/T.tssp.
                string tsspPath = Path.Combine(projectFolder, themeName + ".tssp");
                if (!File.Exists(tsspPath))
                {
                    skipped++;
                    this.ShowWarning("Package file not found for theme \"" + themeName + "\":\r\n" + tsspPath);
                    continue;
                }

                validEntries.Add(new ThemeExportEntry(themeName, tsspPath, projectFolder));
            }

            VsbThemeStorageManager storageManager = VSBApplication.Instance.StorageManager;

            foreach (ThemeExportEntry entry in validEntries)
            {
                try
                {
                    // Reset ThemeLoadMode before loading each package to prevent previously
                    // loaded themes from being overwritten
                    UnloadCurrentThemeIfLoaded(storageManager);

                    LoadCommand loadPackageCommand = (LoadCommand)VSBApplication.Instance.CommandManager.GetCommand(CommandID.OpenPackage);
                    // Loading runs with theme changes suspended. The finally block resumes them
                    // even if LoadPackageFromFile throws.
                    ThemeResolutionService.SuspendThemeChange();
                    try
                    {
                        string extractedInFolder = loadPackageCommand.LoadPackageFromFile(entry.TsspPath);
                        storageManager.LoadMode = ThemeLoadMode.Package;
                        storageManager.LastFolder = extractedInFolder;
                    }
                    finally
                    {
                        ThemeResolutionService.ResumeThemeChange(true);
                    }
                    VSBApplication.Instance.DispatchMessage(new VsbMessage(EnumCommandParameters.Edit, null, this));

                    // The XML folder sits beside the package. CreateDirectory does nothing if the
                    // folder already exists.
                    string xmlFolder = Path.Combine(entry.ProjectFolder, entry.ThemeName + "XML");
                    Directory.CreateDirectory(xmlFolder);

                    // Switches the storage manager to folder output in the XML folder, with every
                    // theme entry and repository item selected. Then it runs the SaveAs variant
                    // that skips its dialog.
                    storageManager.SaveAsPackage = false;
                    storageManager.LastFolder = xmlFolder;
                    storageManager.SelectedThemes = storageManager.GetThemeStorageEntries();
                    storageManager.SelectedRepositoryItems = VSBApplication.Instance.ViewModel.Repository.ToArray();

                    SaveAsCommand saveAs = new ExportThemesSaveAsCommand();
                    saveAs.Execute(null);

                    succeeded++;
                }
                catch (Exception ex)
                {
                    // A failed theme counts as neither succeeded nor skipped, and the loop moves
                    // on to the next entry.
                    this.ShowError("Failed to export theme \"" + entry.ThemeName + "\":\r\n" + ex.Message);
                }
            }

            // Clean up: unload the last-loaded package theme so there is no half-loaded state
            UnloadCurrentThemeIfLoaded(storageManager);

            string summary = "Exported " + succeeded + " theme(s) to XML.";
            if (skipped > 0)
            {
                summary += "\r\n" + skipped + " theme(s) skipped (package file not found).";
            }

            ShowInfo(summary);

            // Returns true once the loop has run, even when no theme was exported.
            return true;
        }

        // -- Internal types

        private class ThemeExportEntry
        {
            public string ThemeName { get; private set; }
            public string TsspPath { get; private set; }
            public string ProjectFolder { get; private set; }

            public ThemeExportEntry(string themeName, string tsspPath, string projectFolder)
            {
                ThemeName = themeName;
                TsspPath = tsspPath;
                ProjectFolder = projectFolder;
            }
        }
    }
}
