/*
 * Previews the edited theme in the separate ThemeViewer program. SaveAsPackage builds a package
 * from all themes and all used repository items, picked through a SaveThemeDialog that is
 * configured but not shown, and writes it to the temp folder. ExecuteCore then starts
 * ThemeViewer.exe from the application folder, passing the folder and the file name as quoted
 * arguments. The path and name fields set by SaveAsPackage are what ExecuteCore hands on.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;

    using Telerik.WinControls;
    using Telerik.WinControls.Enumerations;
    using Telerik.WinControls.Serialization;
    using Telerik.WinControls.UI;

    class PreviewInThemeViewer : VsbCommandBase
    {
        private SaveThemeDialog dialog;

        private string themePath =  "";
        private string themeName = "";
        private string fullThemeName = "";

        public PreviewInThemeViewer()
            : base(CommandID.PreviewInThemeViewer)
        {
            this.Text = "&Preview in ThemeViewer";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, new Keys[] { Keys.P }));
        }

        protected override bool ExecuteCore(object context)
        {
            if (this.SaveAsPackage())
            {
                // Launch errors are only shown as a message, and the command returns true either
                // way. An exception from a failed compress propagates out of ExecuteCore.
                string viewerPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ThemeViewer.exe");
                ProcessStartInfo info = new ProcessStartInfo(viewerPath, string.Format("{0} {1}", QuoteArgument(themePath), QuoteArgument(fullThemeName)));

                try
                {
                    Process.Start(info);
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Quotes a value for the Windows command-line parser. Backslashes are counted and written
        /// as they are unless a quote follows them. Trailing backslashes are doubled so they cannot
        /// escape the closing quote, so C:\Temp\ becomes "C:\Temp\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                // Before a quote, the backslashes are doubled plus one. For example, two
                // backslashes and a quote become five backslashes and the quote: four for the
                // literal ones and one to escape the quote.
                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(c);
                backslashes = 0;
            }

            builder.Append('\\', backslashes * 2);
            return builder.Append('"').ToString();
        }

        protected bool SaveAsPackage()
        {
            // Fill theme file name
            themePath = Path.GetTempPath();

            //Fill theme save name
            fullThemeName = @"MyTheme.tssp";
            themeName = "MyTheme";
            // Material and Fluent themes get the current save name as a prefix. For example,
            // MaterialTeal gives MaterialTealMyTheme.tssp and the theme name MaterialTealMyTheme.
            // Other themes keep MyTheme.
            string currentThemeName = VSBApplication.Instance.StorageManager.ThemeSaveName;
            if (currentThemeName != null && (currentThemeName.StartsWith("Material") || currentThemeName.Contains("Fluent")))
            {
                fullThemeName = currentThemeName + fullThemeName;
                themeName = currentThemeName + themeName;
            }

            // The dialog only serves as a selector: every theme is toggled on and all used
            // repository items are selected. CreateRepository reads from it, so the dialog must
            // exist before that call.
            this.dialog = new SaveThemeDialog();
            this.dialog.SelectThemes(ToggleState.On);
            this.dialog.SetRepositoryItemsSelected(true);
            this.dialog.SelectAllUsed();
            this.dialog.ThemeSaveFolder = themePath;
            this.dialog.ThemeSaveName = themeName;


            RadThemePackage package = new RadThemePackage();
            package.ThemeName = themeName;

            // The repository stream, when there is one, goes into the package ahead of the theme
            // streams.
            XmlTheme repositoryTheme = this.CreateRepository();
            if (repositoryTheme != null)
            {
                package.Streams.Add(new RadXmlThemeArchiveStream(repositoryTheme));
            }

            foreach (ThemeStorageEntry entry in this.dialog.GetSelectedThemes())
            {
                this.PrepareTheme(entry);
                package.Streams.Add(new RadXmlThemeArchiveStream(entry.Theme));
            }

            // With neither repository items nor selected themes there is nothing to write.
            if (repositoryTheme == null && package.Streams.Count == 0)
            {
                RadMessageBox.Show("Theme is not loaded or modified.");
                return false;
            }

            // Path.GetTempPath ends with a separator, so plain concatenation yields the file path.
            if (!package.Compress( themePath+ fullThemeName))
            {
                throw new InvalidOperationException("Failed to compress theme package");
            }
            return true;
        }

        private XmlTheme CreateRepository()
        {
            // Returns null when no repository items are selected. Otherwise it returns one
            // XmlTheme named themeName holding a wrapper for each item.
            StyleRepository[] selectedRepositories = this.dialog.GetSelectedRepositoryItems();
            if (selectedRepositories != null && selectedRepositories.Length != 0)
            {
                XmlTheme theme = StylesheetHelper.Instance.CreateTheme(themeName);
                foreach (StyleRepository item in selectedRepositories)
                {
                    theme.StyleRepository.RepositoryItems.Add(new Telerik.WinControls.Styles.XmlRepositoryItem(item));
                }

                return theme;
            }

            return null;
        }

        private void PrepareTheme(ThemeStorageEntry theme)
        {
            // Only entries with exactly one builder registration are refreshed. Its style sheet,
            // created if missing, has its groups replaced by copies of the associated
            // registration's current groups, so the package carries the latest edits.
            if (theme.Theme.BuilderRegistrations.Length == 1)
            {
                if (theme.Theme.BuilderRegistrations[0].BuilderData == null)
                {
                    theme.Theme.BuilderRegistrations[0].BuilderData = new Telerik.WinControls.XmlStyleSheet();
                }

                XmlStyleSheet data = (XmlStyleSheet)theme.Theme.BuilderRegistrations[0].BuilderData;
                data.PropertySettingGroups.Clear();
                foreach (PropertySettingGroup item in theme.AssociatedRegistration.PropertySettingGroups)
                {
                    data.PropertySettingGroups.Add(new XmlPropertySettingGroup(item));
                }
            }
        }
    }
}
