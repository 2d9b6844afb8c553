/*
 * Holds the designer's state for the theme on disk. GetThemeStorageEntries walks the view model's
 * control metadata and builds one XmlTheme per style group that has property settings; each
 * theme's builder registration lists that group's stylesheet relations, and the file name joins
 * the normalized save name and group identifier. SynchronizeLoadedRegistrations records the groups
 * of those entries. The recent lists are three lists keyed by CommandID: they are read from
 * RecentItems.xml in the settings folder at construction and rewritten after every update.
 * CanPasteStyles decides whether copied element styles may go onto another element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// What the designer knows about the theme being edited on disk: its name, folder, how it was
    /// loaded, whether it changed, what to save; plus the recent files/directories/packages lists
    /// (kept per user beside the settings) and the styles copied for pasting.
    /// </summary>
    public class VsbThemeStorageManager : IDisposable
    {
        /// <summary>
        /// The cap for each recent list; AddRecent drops entries past the tenth.
        /// </summary>
        private const int MaxRecentItems = 10;

        private readonly List<string> loadedFilePaths = new List<string>();
        private readonly Dictionary<CommandID, List<string>> recentItems = new Dictionary<CommandID, List<string>>();
        private readonly List<StyleGroup> loadedRegistrations = new List<StyleGroup>();

        public VsbThemeStorageManager()
        {
            // All three lists must exist before LoadRecentItems runs, because it fills only keys
            // already present. AddRecent also indexes the dictionary directly with one of these
            // three keys.
            this.recentItems[CommandID.RecentFiles] = new List<string>();
            this.recentItems[CommandID.RecentDirectories] = new List<string>();
            this.recentItems[CommandID.RecentPackages] = new List<string>();
            this.LoadRecentItems();
        }

        public bool ThemeLoaded { get; set; }

        public bool ThemeModified { get; set; }

        public string ThemeSaveName { get; set; }

        public string LastFolder { get; set; }

        public ThemeLoadMode LoadMode { get; set; }

        public bool SaveAsPackage { get; set; }

        /// <summary>
        /// The files the current theme was read from.
        /// </summary>
        public List<string> LoadedFilePaths
        {
            // Returns the live list rather than a copy; ClearLoadedRegistrations empties it.
            get { return this.loadedFilePaths; }
        }

        public ThemeStorageEntry[] SelectedThemes { get; set; }

        public StyleRepository[] SelectedRepositoryItems { get; set; }

        public VsbElementMetadata CopiedStyleRootMetadata { get; set; }

        public string AutoRecoverDataFolder
        {
            // Lies under the per-user settings folder; nothing here creates it.
            get { return Path.Combine(VsbSettings.SettingsFolder, "AutoRecovery"); }
        }

        private static string RecentItemsFile
        {
            get { return Path.Combine(VsbSettings.SettingsFolder, "RecentItems.xml"); }
        }

        /// <summary>
        /// One entry per style group of the designer's theme that holds settings, named after the
        /// theme and the group's control.
        /// </summary>
        public ThemeStorageEntry[] GetThemeStorageEntries()
        {
            // A group with no property setting groups gets no entry.
            List<ThemeStorageEntry> entries = new List<ThemeStorageEntry>();
            VSBApplication application = VSBApplication.Instance;
            foreach (VsbControlMetadata controlMetadata in application.ViewModel.ControlMetadataList)
            {
                foreach (StyleGroup group in controlMetadata.Registrations)
                {
                    if (group.PropertySettingGroups.Count == 0)
                    {
                        continue;
                    }

                    // Every group gets its own theme object under the same save name, created with
                    // the version string "2.0".
                    XmlTheme theme = StylesheetHelper.Instance.CreateTheme(this.ThemeSaveName, "2.0");
                    theme.BuilderRegistrations = new XmlStyleBuilderRegistration[] { CreateBuilderRegistration(group) };
                    // Both parts are normalized. For example, save name "My:Theme" and identifier
                    // "Button" give "My_Theme_Button".
                    string fileName = this.NormalizeFileName(this.ThemeSaveName) + "_" + this.NormalizeFileName(controlMetadata.GetUniqueThemeNameIdentifier(group));
                    entries.Add(new ThemeStorageEntry(theme, fileName, group));
                }
            }

            return entries.ToArray();
        }

        private static XmlStyleBuilderRegistration CreateBuilderRegistration(StyleGroup group)
        {
            XmlStyleBuilderRegistration registration = new XmlStyleBuilderRegistration();
            // Each relation copies the five type and name fields of one style registration in the
            // group. The builder data starts as a new XmlStyleSheet.
            registration.BuilderType = typeof(XmlStyleSheet);
            foreach (StyleRegistration styleRegistration in group.Registrations)
            {
                RadStylesheetRelation relation = new RadStylesheetRelation();
                relation.RegistrationType = styleRegistration.RegistrationType;
                relation.ElementType = styleRegistration.ElementType;
                relation.ControlType = styleRegistration.ControlType;
                relation.ElementName = styleRegistration.ElementName;
                relation.ControlName = styleRegistration.ControlName;
                registration.StylesheetRelations.Add(relation);
            }

            registration.BuilderData = new XmlStyleSheet();
            return registration;
        }

        /// <summary>
        /// Remembers the groups as saved, so the next unload knows what came from disk.
        /// </summary>
        public void SynchronizeLoadedRegistrations()
        {
            // Rebuilt from GetThemeStorageEntries, so it holds exactly the groups an entry would
            // be made for now, with empty groups skipped.
            this.loadedRegistrations.Clear();
            foreach (ThemeStorageEntry entry in this.GetThemeStorageEntries())
            {
                this.loadedRegistrations.Add(entry.AssociatedRegistration);
            }
        }

        public void ClearLoadedRegistrations()
        {
            this.loadedRegistrations.Clear();
            this.loadedFilePaths.Clear();
        }

        /// <summary>
        /// The name with every character a file name cannot hold replaced by '_'.
        /// </summary>
        public string NormalizeFileName(string name)
        {
            // Null or empty input yields an empty string instead of throwing.
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            char[] invalid = Path.GetInvalidFileNameChars();
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // '/', '\\' and ':' are replaced even if the platform's invalid list lacks them.
                // On Windows, "a/b:c?" becomes "a_b_c_".
                if (Array.IndexOf(invalid, chars[i]) >= 0 || chars[i] == '/' || chars[i] == '\\' || chars[i] == ':')
                {
                    chars[i] = '_';
                }
            }

            return new string(chars);
        }

        /// <summary>
        /// Styles copied from an element can go onto another element of the same kind: an item onto
        /// an item, an element onto an element, of an assignable theme type.
        /// </summary>
        public bool CanPasteStyles(VsbElementMetadata source, VsbElementMetadata destination)
        {
            // Refuses the paste when either side is null, both are the same object, either is
            // control-level metadata, one is an item and the other is not, or either has no
            // parent.
            if (source == null || destination == null || source == destination)
            {
                return false;
            }

            if (source is VsbControlMetadata || destination is VsbControlMetadata)
            {
                return false;
            }

            if ((source is VsbItemMetadata) != (destination is VsbItemMetadata))
            {
                return false;
            }

            if (source.ParentMetadata == null || destination.ParentMetadata == null)
            {
                return false;
            }

            // Direction matters: the destination's theme type must equal the source's or derive
            // from it. A derived source pasted onto its base type is refused.
            return source.ElementThemeType != null && destination.ElementThemeType != null &&
                source.ElementThemeType.IsAssignableFrom(destination.ElementThemeType);
        }

        public IList<string> GetRecentItemsFilePaths(CommandID recentCommand)
        {
            List<string> items;
            // A known command gets the stored list itself, so a caller's changes reach the next
            // save. Any other command gets a new empty list.
            return this.recentItems.TryGetValue(recentCommand, out items) ? items : new List<string>();
        }

        /// <summary>
        /// Puts the path first in the recent list of the way it was loaded (at most ten kept) and
        /// saves the lists.
        /// </summary>
        public void UpdateRecentEntry(string path, ThemeLoadMode loadMode)
        {
            this.AddRecent(path, loadMode);
            this.SaveRecentItems();
        }

        public void UpdateRecentFileEntries(string[] paths, ThemeLoadMode loadMode)
        {
            // All paths are added before a single save. Each path moves ahead of the ones added
            // before it, so the last path in the array ends up first.
            foreach (string path in paths)
            {
                this.AddRecent(path, loadMode);
            }

            this.SaveRecentItems();
        }

        private void AddRecent(string path, ThemeLoadMode loadMode)
        {
            // Null or empty paths are ignored.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            List<string> list = this.recentItems[GetRecentCommand(loadMode)];
            // Remove then Insert moves an existing path to the front instead of duplicating it:
            // [a, b, c] plus b gives [b, a, c]. Adding an eleventh distinct path drops the oldest
            // one.
            list.Remove(path);
            list.Insert(0, path);
            if (list.Count > MaxRecentItems)
            {
                list.RemoveRange(MaxRecentItems, list.Count - MaxRecentItems);
            }
        }

        private static CommandID GetRecentCommand(ThemeLoadMode loadMode)
        {
            switch (loadMode)
            {
                // Both directory modes share one list, and Package shares the packages list with
                // FileFromCommandLine. Every other mode, including unlisted values, uses the files
                // list.
                case ThemeLoadMode.Directory:
                case ThemeLoadMode.DirectoryFromCommandLine:
                    return CommandID.RecentDirectories;
                case ThemeLoadMode.Package:
                case ThemeLoadMode.FileFromCommandLine:
                    return CommandID.RecentPackages;
                default:
                    return CommandID.RecentFiles;
            }
        }

        private void LoadRecentItems()
        {
            // A missing or malformed file leaves the lists empty; other read errors reach the
            // constructor's caller.
            if (!File.Exists(RecentItemsFile))
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(RecentItemsFile);
            }
            catch (XmlException)
            {
                return;
            }

            foreach (KeyValuePair<CommandID, List<string>> pair in this.recentItems)
            {
                // Each list is the root child named after its CommandID value, e.g. <RecentFiles>.
                // Items are appended in file order, and the ten-item cap applies only when
                // AddRecent next touches that list.
                XmlElement listElement = document.DocumentElement[pair.Key.ToString()];
                if (listElement == null)
                {
                    continue;
                }

                foreach (XmlElement item in listElement.ChildNodes)
                {
                    pair.Value.Add(item.InnerText);
                }
            }
        }

        private void SaveRecentItems()
        {
            // The folder must exist before document.Save can write into it.
            Directory.CreateDirectory(VsbSettings.SettingsFolder);
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("RecentItems");
            document.AppendChild(root);
            foreach (KeyValuePair<CommandID, List<string>> pair in this.recentItems)
            {
                // Mirrors LoadRecentItems: one element per CommandID name, holding one Path
                // element per entry, most recent first.
                XmlElement listElement = document.CreateElement(pair.Key.ToString());
                foreach (string path in pair.Value)
                {
                    XmlElement item = document.CreateElement("Path");
                    item.InnerText = path;
                    listElement.AppendChild(item);
                }

                root.AppendChild(listElement);
            }

            document.Save(RecentItemsFile);
        }

        public void Dispose()
        {
            // Only in-memory references are dropped; the recent lists and their file stay as they
            // are.
            this.loadedRegistrations.Clear();
            this.CopiedStyleRootMetadata = null;
        }
    }
}
