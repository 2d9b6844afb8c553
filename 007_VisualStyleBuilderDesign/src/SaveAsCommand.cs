/*
 * Saves the working theme either as loose XML files or as one .tssp package, depending on
 * StorageManager.SaveAsPackage. ExecuteCore takes the themes and target folder from
 * SaveThemeDialog. When a derived command's ShouldShowDialog returns false, it instead takes every
 * storage entry and the whole repository, and keeps LastFolder. After a successful write it
 * updates the storage flags, broadcasts ThemeSaved, and then deletes previously loaded files in
 * the folder that this save did not rewrite. Repository items are written as a separate theme
 * named after ThemeSaveName.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls;
using System.Xml;
using System.IO;
using Telerik.WinControls.Serialization;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class SaveAsCommand : VsbCommandBase
    {
        public SaveAsCommand()
            : base(CommandID.SaveAs)
		{
			this.Text = "Save &As";
			this.Shortcuts.Add(new RadShortcut(Keys.Shift | Keys.Control, Keys.S));
		}

        /// <summary>
        /// For derived commands that reuse the save logic under another id; no text or shortcut is
        /// set.
        /// </summary>
        public SaveAsCommand(CommandID id)
            : base(id)
        { }

        private XmlWriter CreateXmlWriter(string fileName)
        {
            // Indented UTF-8 output; XmlTextWriter creates or overwrites the file at fileName.
            return new XmlTextWriter(fileName, Encoding.UTF8) { Formatting = Formatting.Indented };
        }

        /// <summary>
        /// Derived commands return false to save without asking, reusing the last folder and
        /// everything that is loaded.
        /// </summary>
        protected virtual bool ShouldShowDialog()
        {
            return true;
        }

        protected override bool ExecuteCore(object context)
        {
			VsbThemeStorageManager storageManager = VSBApplication.Instance.StorageManager; 
			string folderToStore = storageManager.LastFolder;
            if (this.ShouldShowDialog())
            {
                SaveThemeDialog dialog = new SaveThemeDialog();
                if (VSBApplication.Instance.ShowDialog(dialog) != DialogResult.OK)
                {
                    return false;
                }
                folderToStore = dialog.ThemeSaveFolder;
                storageManager.SelectedThemes = dialog.GetSelectedThemes();
            }
            else
            {
                storageManager.SelectedThemes = storageManager.GetThemeStorageEntries();
                // Without the dialog every repository item is saved.
                storageManager.SelectedRepositoryItems = VSBApplication.Instance.ViewModel.Repository.ToArray();
            }

            try
            {
                // SaveSelected writes into LastFolder, so the chosen folder is applied first.
                storageManager.LastFolder = folderToStore;
                this.SaveSelected();
                // These flags and the ThemeSaved message come only after SaveSelected succeeds; an
                // exception skips them and leaves the theme marked modified.
                storageManager.SynchronizeLoadedRegistrations();
                storageManager.ThemeModified = false;
                storageManager.ThemeLoaded = true;
                VSBApplication.Instance.DispatchMessage(new VsbMessage((int)LocalMessageDictionary.ThemeSaved, null, this));
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access-denied and other failures are reported the same way, with the error text
                // followed by a not-saved notice, and the command returns false.
                VSBApplication.Instance.ShowMessageBox(ex.Message
                    , "Exception Occured While Saving."
                    , MessageBoxButtons.OK
                    , RadMessageIcon.Error);

                VSBApplication.Instance.ShowMessageBox("Your files were not saved!"
                    , "Exception Occured While Saving."
                    , MessageBoxButtons.OK
                    , RadMessageIcon.Info);
                return false;
            }
            catch (Exception ex)
            {
                VSBApplication.Instance.ShowMessageBox(ex.Message
                    , "Exception Occured While Saving"
                    , MessageBoxButtons.OK
                    , RadMessageIcon.Error);

                VSBApplication.Instance.ShowMessageBox("Your files were not saved!"
                    , "Exception Occured While Saving."
                    , MessageBoxButtons.OK
                    , RadMessageIcon.Info);
                return false;
            }

			try
			{
				// Cleanup runs only after a successful save; its failures are shown and then
				// rethrown, unlike save failures, which return false.
				this.DeleteClearedThemes();
			}
			catch (Exception ex)
			{
				VSBApplication.Instance.ShowMessageBox(ex.Message
					, "Exception Occured While Trying To Remove Unused Theme Files."
					, MessageBoxButtons.OK
					, RadMessageIcon.Error);
				VSBApplication.Instance.ShowMessageBox("There Might Be Unwanted Files Left In The Save Directory."
					, "Exception Occured While Cleaning Up."
					, MessageBoxButtons.OK
					, RadMessageIcon.Info);
				throw;
			}
            return true;
        }

        /// <summary>
        /// In XML mode the repository file is written first, then one file per selected theme, all
        /// into LastFolder; PrepareTheme first copies each entry's current settings into its
        /// builder data.
        /// </summary>
        private void SaveSelected()
        {
			VsbThemeStorageManager storageManager = VSBApplication.Instance.StorageManager;
            if (storageManager.SaveAsPackage)
            {
				this.SaveAsPackage(storageManager);
            }
            else
            {
				XmlTheme repositoryTheme = this.CreateRepository(storageManager);
                if (repositoryTheme != null)
                {
                    SaveTheme(repositoryTheme, storageManager.LastFolder,
						VSBApplication.Instance.StorageManager.NormalizeFileName(repositoryTheme.ThemeName));
                }
                foreach (ThemeStorageEntry themeStorage in storageManager.SelectedThemes)
                {
                    this.PrepareTheme(themeStorage);
                    SaveTheme(themeStorage, storageManager.LastFolder);
                }
            }
        }

		/// <summary>
		/// Starts from every path in LoadedFilePaths and takes out the files this save just wrote:
		/// the repository file and one file per storage entry. Each remaining path is deleted if
		/// its folder string equals LastFolder and it contains the last storage entry's theme name.
		/// With LastFolder "out" and an entry whose FileName is "RadButton", "out" + separator +
		/// "RadButton.xml" is kept.
		/// </summary>
		private void DeleteClearedThemes()
		{
			List<string> filesToDelete = new List<string>(VSBApplication.Instance.StorageManager.LoadedFilePaths);
			List<ThemeStorageEntry> selectedThemes = new List<ThemeStorageEntry>(VSBApplication.Instance.StorageManager.GetThemeStorageEntries());
            string pathToControlTheme;
			string currentThemeName = "";

			XmlTheme repositoryTheme = this.CreateRepository(VSBApplication.Instance.StorageManager);
			if (repositoryTheme != null)
			{
				// Must match the path SaveTheme builds for the repository theme: the normalized
				// name followed by "_Repository.xml".
				string repositoryFilePath = VSBApplication.Instance.StorageManager.LastFolder +
					Path.DirectorySeparatorChar +
					VSBApplication.Instance.StorageManager.NormalizeFileName(repositoryTheme.ThemeName) +
					"_Repository.xml";
				filesToDelete.Remove(repositoryFilePath);
			}

            foreach (ThemeStorageEntry theme in selectedThemes)
            {
                pathToControlTheme = VSBApplication.Instance.StorageManager.LastFolder +
					Path.DirectorySeparatorChar + theme.FileName + ".xml";
				currentThemeName = theme.Theme.ThemeName;
				filesToDelete.Remove(pathToControlTheme);
            }

			foreach (string file in filesToDelete)
			{				
				// Both checks are exact string comparisons, so the folder test and the name test
				// are case-sensitive.
				if (file.Contains(currentThemeName) && Path.GetDirectoryName(file) == VSBApplication.Instance.StorageManager.LastFolder)
				{
					File.Delete(file);
				}
			}
		}

		/// <summary>
		/// Applies only to entries with exactly one builder registration. Its builder data is
		/// created if missing, cleared, and refilled with copies of the associated registration's
		/// current property setting groups. Entries with zero or several registrations are saved
		/// unchanged.
		/// </summary>
		private void PrepareTheme(ThemeStorageEntry theme)
		{
			if (theme.Theme.BuilderRegistrations.Length == 1)
			{
				if (theme.Theme.BuilderRegistrations[0].BuilderData == null)
				{
					theme.Theme.BuilderRegistrations[0].BuilderData = new XmlStyleSheet();
				}
				XmlStyleSheet builderData = (XmlStyleSheet)theme.Theme.BuilderRegistrations[0].BuilderData;
				builderData.PropertySettingGroups.Clear();

				foreach (PropertySettingGroup settingGroup in theme.AssociatedRegistration.PropertySettingGroups)
				{
					builderData.PropertySettingGroups.Add(new XmlPropertySettingGroup(settingGroup));
				}
			}
		}

		/// <summary>
		/// Returns null when no repository items are selected, so no repository file or stream is
		/// written. Otherwise it returns a version "2.0" theme named ThemeSaveName, holding one
		/// XmlRepositoryItem per item.
		/// </summary>
		private XmlTheme CreateRepository(VsbThemeStorageManager storageManager)
		{
			StyleRepository[] repositories = storageManager.SelectedRepositoryItems;
            if (repositories != null && repositories.Length > 0)
			{				
				XmlTheme repositoryTheme = StylesheetHelper.Instance.CreateTheme(storageManager.ThemeSaveName, "2.0");
				foreach (StyleRepository repository in repositories)
				{
					repositoryTheme.StyleRepository.RepositoryItems.Add(new XmlRepositoryItem(repository));
				}
				return repositoryTheme;
			}
			return null;
		}

		/// <summary>
		/// Packs the repository theme, if there is one, and every selected theme as streams of one
		/// package, written to LastFolder as the normalized save name plus ".tssp".
		/// </summary>
		protected void SaveAsPackage(VsbThemeStorageManager storageManager)
		{
            RadThemePackage package = new RadThemePackage();
			package.ThemeName = storageManager.ThemeSaveName;

			XmlTheme repositoryTheme = this.CreateRepository(storageManager);
			if (repositoryTheme != null)
			{
				package.Streams.Add(new RadXmlThemeArchiveStream(repositoryTheme));
			}

            foreach (ThemeStorageEntry storageEntry in storageManager.SelectedThemes)
            {
                this.PrepareTheme(storageEntry);
                package.Streams.Add(new RadXmlThemeArchiveStream(storageEntry.Theme));
            }

			package.throwException = true;
			string packageFilePath = storageManager.LastFolder +
				Path.DirectorySeparatorChar +
                VSBApplication.Instance.StorageManager.NormalizeFileName(storageManager.ThemeSaveName) + ".tssp";
			try
			{
				// A false result from Compress becomes an exception, so ExecuteCore reports the
				// save as failed.
				if (!package.Compress(packageFilePath))
				{
					throw new InvalidOperationException("Failed to compress theme package");
				}
			}
			catch (UnauthorizedAccessException ex)
			{
				throw ex;
			}
		}

        protected void SaveTheme(ThemeStorageEntry theme, string folder)
        {
            this.SaveTheme(theme.Theme, folder, theme.FileName);
        }

        /// <summary>
        /// A theme that holds repository items gets "_Repository" before ".xml": fileName "Dark"
        /// becomes "Dark_Repository.xml", while a control theme "RadButton" becomes
        /// "RadButton.xml".
        /// </summary>
        protected void SaveTheme(XmlTheme theme, string folder, string fileName)
        {
            string themeFilePath = folder + Path.DirectorySeparatorChar + fileName;

			if (theme.StyleRepository.RepositoryItems.Count > 0)
			{
				themeFilePath += "_Repository";
			}
			themeFilePath += ".xml";

            XmlWriter xmlWriter = null;
            try
            {
                xmlWriter = this.CreateXmlWriter(themeFilePath);
                theme.SaveToWriter(xmlWriter);
            }
            finally
            {
                // Closed in finally so that a failed write still releases the file.
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Enabled once a theme is loaded or anything has been modified.
        /// </summary>
        public override bool CanExecute(object context)
        {
            return VSBApplication.Instance.StorageManager.ThemeModified || VSBApplication.Instance.StorageManager.ThemeLoaded;
        }
    }
}
