/*
 * Writes the whole edited theme to the auto-recovery folder as a package. ExecuteCore first
 * selects every theme storage entry and every repository item in the storage manager.
 * SaveAsPackage then builds one repository stream plus one stream per theme and compresses them
 * into a file named after the normalized theme save name. Errors are caught and shown as two
 * message boxes. The recovery command later reads the newest file in the same folder.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Serialization;
    using Telerik.WinControls.Styles;
    using Telerik.WinControls.UI;

    public class SaveAutoRecoveryDataCommand : VsbCommandBase
    {
        public SaveAutoRecoveryDataCommand()
            : base(CommandID.SaveAutoRecoveryData)
        {
            this.Text = "SaveAutoRecoveryData";
        }

        protected override bool ExecuteCore(object context)
        {
            // Overwriting the storage manager's selections makes the recovery file cover all
            // themes and repository items, not only those picked in an earlier save.
            VSBApplication.Instance.StorageManager.SelectedThemes = VSBApplication.Instance.StorageManager.GetThemeStorageEntries();
            VSBApplication.Instance.StorageManager.SelectedRepositoryItems = VSBApplication.Instance.ViewModel.Repository.ToArray();
            try
            {
                this.SaveAsPackage();
            }
            catch (UnauthorizedAccessException ex)
            {
                VSBApplication.Instance.ShowMessageBox(ex.Message, "Save of auto recovery data failed.", MessageBoxButtons.OK, RadMessageIcon.Error);
                VSBApplication.Instance.ShowMessageBox("No auto recovery data was saved!", "Error occured while saving", MessageBoxButtons.OK, RadMessageIcon.Info);
                return false;
            }
            catch (Exception ex)
            {
                VSBApplication.Instance.ShowMessageBox(ex.Message, "Save of auto recovery data failed.", MessageBoxButtons.OK, RadMessageIcon.Error);
                VSBApplication.Instance.ShowMessageBox("No auto recovery data was saved!", "Error occured while saving", MessageBoxButtons.OK, RadMessageIcon.Info);
                return false;
            }
            return true;
        }

        protected void SaveAsPackage()
        {
            var storageManager = VSBApplication.Instance.StorageManager;
            RadThemePackage package = new RadThemePackage();
            package.ThemeName = storageManager.ThemeSaveName;

            XmlTheme repositoryTheme = this.CreateRepository(storageManager);
            if (repositoryTheme != null)
            {
                package.Streams.Add(new RadXmlThemeArchiveStream(repositoryTheme));
            }

            foreach (ThemeStorageEntry entry in storageManager.SelectedThemes)
            {
                this.PrepareTheme(entry);
                package.Streams.Add(new RadXmlThemeArchiveStream(entry.Theme));
            }

            package.throwException = true;

            // The folder is created on first use, so the first save after a clean start still
            // succeeds.
            if (!Directory.Exists(storageManager.AutoRecoverDataFolder))
            {
                Directory.CreateDirectory(storageManager.AutoRecoverDataFolder);
            }

            // For a save name that normalizes to MyTheme, the file is MyTheme.tssp in that folder.
            // Repeated saves for the same name target the same file.
            string file = storageManager.AutoRecoverDataFolder + Path.DirectorySeparatorChar + VSBApplication.Instance.StorageManager.NormalizeFileName(storageManager.ThemeSaveName) + ".tssp";
            package.Compress(file);
        }

        private XmlTheme CreateRepository(VsbThemeStorageManager storageManager)
        {
            // Returns null when no repository items are selected. Otherwise it returns an XmlTheme
            // named after the save name, created with "2.0", holding a wrapper for each item.
            StyleRepository[] selectedRepositories = storageManager.SelectedRepositoryItems;
            if (selectedRepositories != null && selectedRepositories.Length != 0)
            {
                XmlTheme theme = StylesheetHelper.Instance.CreateTheme(storageManager.ThemeSaveName, "2.0");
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
            // Only entries with exactly one builder registration are refreshed. Their style sheet,
            // created if missing, gets copies of the associated registration's current groups in
            // place of the old ones.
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
