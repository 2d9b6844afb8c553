/*
 * Exports repository themes stored as XML folders into package files, one theme at a time. For
 * each selected theme, it loads the XML files from the folder named after the theme plus "XML"
 * inside the theme's directory, using the OpenPackage load command. It then switches the storage
 * manager to package saving under that directory and theme name, and runs
 * ExportThemesSaveAsCommand. Themes without that folder or without XML files count as skipped. A
 * failure is shown per theme without stopping the loop, and a summary follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class ExportXmlToPackagesCommand : ThemeExportCommandBase
    {
        public ExportXmlToPackagesCommand() : base(CommandID.ExportXmlToPackages)
        {
            this.Text = "** Export XML theme files to Packages...";
        }

        protected override bool ExecuteCore(object context)
        {
            string repoRoot = this.ResolveRepoRootOrShowError();
            // Returns false without exporting when no repository root resolves.
            if (repoRoot == null)
                return false;

            Dictionary<string, string> themeProjectMap = this.BuildThemeProjectMap(repoRoot);
            var modifiedThemes = this.GetModifiedThemeNames(repoRoot, ThemeSourceKind.Xml);
            var themesToExport = this.SelectThemesToExport(themeProjectMap.Keys, modifiedThemes);

            // A null or empty selection ends the command with false before anything is loaded.
            if (themesToExport == null || themesToExport.Count == 0)
                return false;

            var storageManager = VSBApplication.Instance.StorageManager;
            LoadCommand loadCommand = (LoadCommand)VSBApplication.Instance.CommandManager.GetCommand(CommandID.OpenPackage);

            int exported = 0;
            int skipped = 0;
            foreach (var pair in themeProjectMap)
            {
                string themeName = pair.Key;
                string themeDir = pair.Value;

                // The loop walks the map, not the selection, so a selected name missing from the
                // map is never exported.
                if (!themesToExport.Contains(themeName))
                    continue;

                // Theme "Fluent" in directory D is read from D\FluentXML.
                string xmlFolder = Path.Combine(themeDir, themeName + "XML");

                if (!Directory.Exists(xmlFolder))
                {
                    skipped++;
                    continue;
                }

                string[] xmlFiles = Directory.GetFiles(xmlFolder, "*.xml");
                if (xmlFiles.Length == 0)
                {
                    skipped++;
                    continue;
                }

                try
                {
                    // Unloads the previous theme so that each export contains only this theme's
                    // files.
                    this.UnloadCurrentThemeIfLoaded(storageManager);

                    // Theme-change notifications are suspended during loading and resumed in
                    // finally, even if loading throws.
                    ThemeResolutionService.SuspendThemeChange();
                    try
                    {
                        storageManager.SaveAsPackage = false;
                        loadCommand.ProcessSelectedFiles(xmlFiles);
                    }
                    finally
                    {
                        ThemeResolutionService.ResumeThemeChange(true);
                    }
                    // Load mode, folder and window title first reflect the XML source. The manager
                    // is then switched to package saving into the theme directory under the theme
                    // name, with all loaded storage entries and repository items selected.
                    storageManager.LoadMode = ThemeLoadMode.Directory;

                    storageManager.LastFolder = xmlFolder;
                    VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageId.UpdateWindowTitle, null, this));
                    storageManager.SaveAsPackage = true;
                    storageManager.LastFolder = themeDir;
                    storageManager.ThemeSaveName = themeName;
                    storageManager.SelectedThemes = storageManager.GetThemeStorageEntries();
                    storageManager.SelectedRepositoryItems = VSBApplication.Instance.ViewModel.Repository.ToArray();

                    ExportThemesSaveAsCommand saveAsCommand = new ExportThemesSaveAsCommand();
                    saveAsCommand.Execute(null);

                    // Counted only after the save command returns; an exception skips the count
                    // and the loop continues with the next theme.
                    exported++;
                }
                catch (Exception ex)
                {
                    this.ShowError($"Failed to export theme \"{themeName}\":\r\n{ex.Message}");
                }
            }

            // No exported theme stays loaded after the loop.
            this.UnloadCurrentThemeIfLoaded(storageManager);

            // With 3 exported and 1 skipped, the message reads "Exported 3 theme(s) to packages."
            // followed by a line for the skipped theme.
            string summary = $"Exported {exported} theme(s) to packages.";
            if (skipped > 0)
                summary += $"\r\n{skipped} theme(s) skipped (no XML folder found).";
            this.ShowInfo(summary);

            return true;
        }
    }
}
