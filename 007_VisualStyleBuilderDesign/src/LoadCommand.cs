/*
 * Loads theme files into the style builder's working theme, picking the source by load mode: a
 * folder of XML files, a set of chosen XML files, a .tssp package, or a path given on the command
 * line. ExecuteCore suspends theme changes and shows the matching dialog. For the dialog modes it
 * then asks PrepareLoad whether the current theme may be replaced, before anything is cleared.
 * ProcessSelectedFiles and LoadPackageFromFile each refill the dummy theme from every control's
 * reset builder registrations, then read the files. They merge the files' repositories into the
 * view model's repository through the conflict handler and combine the files' style groups into
 * the dummy theme. The storage manager holds the state that loading shares with saving: loaded
 * paths, save name, load mode, last folder and whether to save as a package.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Telerik.WinControls.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
	/// <summary>
	/// Has two setups: the parameterless constructor makes the Open command (Ctrl+O, selected
	/// files), while the id constructor starts in Directory mode, and derived commands can change
	/// the mode through the protected LoadMode setter.
	/// </summary>
	public class LoadCommand : VsbCommandBase
	{
		ThemeLoadMode loadMode;
		ListBox listBoxColors;

		/// <summary>
		/// Starts in Directory mode; the caller supplies the command id, and no text or shortcut is
		/// set here.
		/// </summary>
		public LoadCommand(CommandID id)
			: base(id)
		{
			this.loadMode = ThemeLoadMode.Directory;
		}

		public LoadCommand()
			: base(CommandID.Open)
		{
			this.Text = "&Open...";
			this.Shortcuts.Add(new RadShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.O));
			this.loadMode = ThemeLoadMode.SelectedFiles;
		}

		/// <summary>
		/// Selects the branch ExecuteCore takes, and after a successful load the mode is copied
		/// into the storage manager.
		/// </summary>
		public ThemeLoadMode LoadMode
		{
			get
			{
				return this.loadMode;
			}
			protected set
			{
				this.loadMode = value;
			}
		}

		private string GetThemeName(List<XmlTheme> themeFiles)
		{
			foreach (XmlTheme theme in themeFiles)
			{
				return theme.ThemeName;
			}
			return null;
		}

		private XmlTheme GetLoadedRepository(Dictionary<string, List<XmlTheme>> themes)
		{
			foreach (List<XmlTheme> themeList in themes.Values)
			{
				return themeList[0];
			}
			return null;
		}

		/// <summary>
		/// Replaces the working theme's content with the given XML files; an empty array leaves
		/// only the controls' default registrations and still sends ThemeReload.
		/// </summary>
		public void ProcessSelectedFiles(string[] fileNames)
		{
			// Rebuilt to exactly this call's files; SaveAsCommand.DeleteClearedThemes later starts
			// from this list when deciding which files in the save folder to delete.
			VSBApplication.Instance.StorageManager.LoadedFilePaths.Clear();
			// The dummy theme must already be registered under DummyThemeName, as its result is
			// used directly.
			Theme theme = ThemeRepository.FindTheme(VSBApplication.Instance.DummyThemeName);
			theme.StyleGroups.Clear();

			foreach (VsbControlMetadata control in VSBApplication.Instance.ViewModel.ControlMetadataList)
			{
				// Registrations are reset before being copied, so the dummy theme starts from the
				// controls' reset groups rather than ones left from an earlier load.
				control.ResetStyleBuilderRegistrations();
				foreach (StyleGroup group in control.Registrations)
				{
					theme.StyleGroups.Add(group);
				}				
			}

			foreach (string filePath in fileNames)
			{
				VSBApplication.Instance.StorageManager.LoadedFilePaths.Add(filePath);

				// An exception from reading propagates to the caller; from ExecuteCore that lands
				// in its catch, which resumes theme changes and rethrows.
				Theme loadedTheme = new XMLThemeReader(true).Read(filePath);
				// Only the first file read while no theme is loaded sets the save name; loading
				// a.xml then b.xml into an empty builder names the theme after a.xml's theme.
				if (!VSBApplication.Instance.StorageManager.ThemeLoaded)
				{
                    VSBApplication.Instance.StorageManager.ThemeLoaded = true;
                    VSBApplication.Instance.StorageManager.ThemeSaveName = loadedTheme.Name;
				}
                // The file's repository items are merged into the view model's repository, with
                // clashes passed to HandleRepositoryConflicts.
                StylesheetHelper.Instance.MergeRepositories(VSBApplication.Instance.ViewModel.Repository, loadedTheme.Repositories, this.HandleRepositoryConflicts);
				theme.Combine(loadedTheme, false, true);
			}
			// Repositories inside the dummy theme are merged once after all files, not once per
			// file.
			theme.MergeRepositories();
			// ThemeReload signals that the working theme's content changed; ExecuteCore sends
			// ThemeLoaded separately once the whole load has finished.
			VSBApplication.Instance.DispatchMessage(new VsbMessage((int)LocalMessageDictionary.ThemeReload, null, this));
		}

		private void PerformThemeLoadedTasks(object themeData, string themeName)
		{
			VSBApplication.Instance.StorageManager.ThemeLoaded = true;
            VSBApplication.Instance.StorageManager.ThemeSaveName = themeName;
		}

		private void LoadTheme(List<XmlTheme> themeFilesByName)
		{
			string themeName = themeFilesByName[0].ThemeName;
			this.PerformThemeLoadedTasks(themeFilesByName, themeName);
		}

		private void AddThemeToDictionary(XmlTheme theme, Dictionary<string, List<XmlTheme>> dictionary)
		{
			if (!dictionary.ContainsKey(theme.ThemeName))
			{
				List<XmlTheme> list = new List<XmlTheme>();
				list.Add(theme);
				dictionary.Add(theme.ThemeName, list);
			}
			else
			{
				dictionary[theme.ThemeName].Add(theme);
			}
		}

		private bool ParseFile(string fileName, Dictionary<string, List<XmlTheme>> newThemes, Dictionary<string, List<XmlTheme>> oldThemes)
		{
			StreamReader streamReader = null;
			XmlTextReader readerXml = null;
			try
			{				
				streamReader = new StreamReader(fileName);
				readerXml = new XmlTextReader(streamReader);
				XmlTheme theme = XmlTheme.LoadFromReader(readerXml);
				if (theme.ThemeVersion == "1.0")
				{
					this.AddThemeToDictionary(theme, oldThemes);
				}
				else
				{
					this.AddThemeToDictionary(theme, newThemes);
				}
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (readerXml != null)
				{					
					readerXml.Close();
				}
				if (streamReader != null)
				{
					streamReader.Close();
				}
			}
		}

		/// <summary>
		/// Adapts the shared helper to the conflict callback shape that MergeRepositories expects.
		/// </summary>
		private StylesheetHelper.ConflictResolvingAction HandleRepositoryConflicts(List<StyleRepository> destination, List<StyleRepository> conflictingItems)
		{
            return VsbHelperMethods.HandleRepositoryConflicts(destination, conflictingItems);
		}

		/// <summary>
		/// Runs the load for the current mode between SuspendThemeChange and
		/// ResumeThemeChange(true). Every early exit resumes on its own, either before a cancelled
		/// dialog returns, inside PrepareLoad, or in the catch, because the resume after the try is
		/// only reached on success. Returns false when a dialog is cancelled or PrepareLoad
		/// refuses; otherwise it records mode and folder and broadcasts ThemeLoaded.
		/// </summary>
		protected override bool ExecuteCore(object context)
		{			
			// The context is only used as a file list; anything that is not a List<XmlTheme>
			// becomes null, which in SelectedFiles mode means the file dialog is shown.
			ThemeLoadContext themeLoadContext = new ThemeLoadContext(this.LoadMode, context as List<XmlTheme>);
            Telerik.WinControls.ThemeResolutionService.SuspendThemeChange();
			// Stays empty unless a branch sets it; at the end it becomes
			// StorageManager.LastFolder.
			string directoryName = "";
			try
			{
			switch (this.loadMode)
			{
				case ThemeLoadMode.Directory:
                    {
                        FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                        folderDialog.SelectedPath = VSBApplication.Instance.StorageManager.LastFolder;
                        folderDialog.Description = "Select folder with theme files:";
                        folderDialog.ShowNewFolderButton = false;
                        if (folderDialog.ShowDialog() != DialogResult.OK)
                        {
                            Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(true);
                            return false;
                        }
                        // Only *.xml files directly in the chosen folder are read; the first
                        // file's theme name is what PrepareLoad compares with the current theme,
                        // and an empty folder passes null.
                        string[] directoryFiles = Directory.GetFiles(folderDialog.SelectedPath, "*.xml");
                        if (!this.PrepareLoad(directoryFiles.Length == 0 ? null : new XMLThemeReader(true).Read(directoryFiles[0]).Name))
                        {
                            return false;
                        }
                        // A folder load saves back as loose XML files, not as a package.
                        VSBApplication.Instance.StorageManager.SaveAsPackage = false;
                        directoryName = folderDialog.SelectedPath;
                        VSBApplication.Instance.StorageManager.UpdateRecentEntry(directoryName, this.loadMode);
                        this.ProcessSelectedFiles(directoryFiles);
                        break;
                    }
				case ThemeLoadMode.SelectedFiles:
					if (themeLoadContext.FilesToLoad == null)
					{
                        OpenFileDialog fileDialog = new OpenFileDialog();
						fileDialog.Filter = "Xml Files|*.xml";
						fileDialog.Multiselect = true;
						fileDialog.Title = "Select Theme Files:";
						if (fileDialog.ShowDialog() != DialogResult.OK)
						{
                            Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(true);
							return false;
						}
                        // Only the first selected file's theme name is checked against the current
                        // theme.
                        if (!this.PrepareLoad(new XMLThemeReader(true).Read(fileDialog.FileNames[0]).Name))
                        {
                            return false;
                        }
                        VSBApplication.Instance.StorageManager.SaveAsPackage = false;
                        // The folder of the first selected file becomes LastFolder, which
                        // SaveAsCommand writes into.
                        directoryName = Path.GetDirectoryName(fileDialog.FileNames[0]);
                        VSBApplication.Instance.StorageManager.UpdateRecentFileEntries(fileDialog.FileNames, this.loadMode);
						this.ProcessSelectedFiles(fileDialog.FileNames);
					}
					break;
				case ThemeLoadMode.Package:
                    OpenFileDialog packageFileDialog = new OpenFileDialog();
                    packageFileDialog.Filter = "tssp Files|*.tssp";
                    packageFileDialog.Title = "Select Theme Package File:";
                    if (packageFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(true);
                        return false;
                    }
                    // The package is read here for its name, then read again inside
                    // LoadPackageFromFile for its content.
                    if (!this.PrepareLoad(new TSSPThemeReader(true).Read(packageFileDialog.FileName).Name))
                    {
                        return false;
                    }
                    // LoadPackageFromFile turns on SaveAsPackage and returns the package's folder.
                    directoryName = this.LoadPackageFromFile(packageFileDialog.FileName);
                    VSBApplication.Instance.StorageManager.UpdateRecentEntry(packageFileDialog.FileName, this.loadMode);
					break;
				// Command-line modes skip the dialogs and PrepareLoad, loading View.FileNameToOpen
				// directly.
				case ThemeLoadMode.FileFromCommandLine:
                    string filePath = VSBApplication.Instance.View.FileNameToOpen;
                    directoryName = this.LoadPackageFromFile(filePath);
                    VSBApplication.Instance.StorageManager.UpdateRecentEntry(filePath, this.loadMode);
                    break;
                // A single XML path goes through ProcessSelectedFiles like a one-file selection,
                // with its own folder as LastFolder.
                case ThemeLoadMode.XmlFileFromCommandLine:
                    string xmlPath = VSBApplication.Instance.View.FileNameToOpen;
                    directoryName = Path.GetDirectoryName(xmlPath);
                    ProcessSelectedFiles(new string[] { xmlPath });
                    VSBApplication.Instance.StorageManager.UpdateRecentEntry(xmlPath, this.loadMode);
                    break;
				// Here FileNameToOpen names a folder, whose *.xml files load like a folder picked
				// in the dialog.
				case ThemeLoadMode.DirectoryFromCommandLine:
                    VSBApplication.Instance.StorageManager.SaveAsPackage = false;
                    directoryName = VSBApplication.Instance.View.FileNameToOpen;
                    string[] files = Directory.GetFiles(VSBApplication.Instance.View.FileNameToOpen, "*.xml");
                    VSBApplication.Instance.StorageManager.UpdateRecentEntry(directoryName, this.loadMode);
                    ProcessSelectedFiles(files);
					break;
			}
			}
			catch
			{
				// Resume before rethrowing so that a failed load does not leave theme changes
				// suspended.
				Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(true);
				throw;
			}
            Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(true);
            // Recorded only after a successful load, so a cancelled dialog keeps the previous mode
            // and folder.
            VSBApplication.Instance.StorageManager.LoadMode = this.loadMode;
            VSBApplication.Instance.StorageManager.LastFolder = directoryName;
            VSBApplication.Instance.DispatchMessage(new VsbMessage((int)LocalMessageDictionary.ThemeLoaded, null, this));
			return true;
		}

		/// <summary>
		/// Loads a .tssp package into the working theme with the same steps ProcessSelectedFiles
		/// uses for one file. It then merges item states into the control metadata and marks the
		/// storage to save back as an unmodified package. It does not change LoadedFilePaths. It
		/// returns the package's folder for LastFolder.
		/// </summary>
		internal string LoadPackageFromFile(string fileName)
		{
            Theme theme = ThemeRepository.FindTheme(VSBApplication.Instance.DummyThemeName);
            theme.StyleGroups.Clear();
            foreach(VsbControlMetadata control in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                control.ResetStyleBuilderRegistrations();
                foreach(StyleGroup group in control.Registrations)
                {
                    theme.StyleGroups.Add(group);
                }
            }
            Theme loadedTheme = new TSSPThemeReader(true).Read(fileName);
            this.ExtractColorsFromTheme(loadedTheme);
            if (!VSBApplication.Instance.StorageManager.ThemeLoaded)
            {
                VSBApplication.Instance.StorageManager.ThemeLoaded = true;
                VSBApplication.Instance.StorageManager.ThemeSaveName = loadedTheme.Name;
            }
            StylesheetHelper.Instance.MergeRepositories(VSBApplication.Instance.ViewModel.Repository, loadedTheme.Repositories, this.HandleRepositoryConflicts);
            theme.Combine(loadedTheme, false, true);
            theme.MergeRepositories();
            // Item states are merged from the package's own style groups, after these have been
            // combined into the dummy theme.
            this.MergeStates(loadedTheme);
            VSBApplication.Instance.DispatchMessage(new VsbMessage((int)LocalMessageDictionary.ThemeReload, null, this));
            // A package load saves back as a package, and the freshly loaded theme counts as
            // unmodified.
            VSBApplication.Instance.StorageManager.SaveAsPackage = true;
            VSBApplication.Instance.StorageManager.ThemeModified = false;
            return Path.GetDirectoryName(fileName);
		}

		private void ExtractColorsFromTheme(Theme theme)
		{
        }

        private Color GenerateColor(Color mainColor, double hueDiff, double saturationDiff, double luminanceDiff)
        {
            HslColor hslColor = HslColor.FromColor(mainColor);
            hslColor.H -= hueDiff;
            hslColor.S -= saturationDiff;
            hslColor.L -= luminanceDiff;
            return hslColor.RgbValue;
        }

        private bool AreColorsClose(Color color1, Color color2, int distance = 1)
        {
            if (AreClose(color1.R, color2.R, distance) 
                && AreClose(color1.G, color2.G, distance)
                && AreClose(color1.B, color2.B, distance))
            {
                return true;
            }
            return false;
        }

        private bool AreClose(int c1, int c2, int distance)
        {
            if (Math.Abs((c1-c2)) <= distance)
            {
                return true;
            }
            return false;
        }

        private List<Color> FilterColors(HashSet<Color> colors, List<Color> accentColors)
        {
            List<Color> uniqueColorsList = new List<Color>();
            foreach (Color color in colors)
            {
                bool found = false;
                if (color.R == color.G && color.G == color.B)
                {
                    found = true;
                }
                else if (color.A < 255)
                {
                    foreach(Color acentColor in accentColors)
                    {
                        if (acentColor.R != color.R || acentColor.G != color.G || acentColor.B != color.B)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (found)
                {
                    uniqueColorsList.Add(color);
                }
            }
            uniqueColorsList.AddRange(accentColors);
            foreach (Color color in uniqueColorsList)
            {
                colors.Remove(color);
            }
            return colors.ToList();
        }

        private void VisualizeColors(IEnumerable<Color> colors)
        {
            listBoxColors = new ListBox();
            Form form = new Form();
            form.Size = new Size(200, 500);
            listBoxColors.Parent = form;
            listBoxColors.Dock = DockStyle.Fill;

            foreach (Color color in colors)
            {
                listBoxColors.Items.Add(color);
            }

            listBoxColors.DrawMode = DrawMode.OwnerDrawFixed;
            listBoxColors.DrawItem += new DrawItemEventHandler(listBoxColors_DrawItem);

            form.Show();
        }

        void listBoxColors_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }
            Graphics graphics = e.Graphics;
            Color color = (Color)listBoxColors.Items[e.Index];
            Rectangle rect = new Rectangle(e.Bounds.Left, e.Bounds.Top, 20, e.Bounds.Height);
            graphics.FillRectangle(new SolidBrush(color), rect);
            graphics.DrawString(color.ToString(), e.Font, Brushes.Black, e.Bounds.Left + 25, e.Bounds.Top);
            e.DrawFocusRectangle();
        }

		/// <summary>
		/// Gives every control every style group of the loaded theme, so the number of
		/// MergeItemStates calls is controls times groups; 10 controls and 30 groups make 300
		/// calls.
		/// </summary>
		private void MergeStates(Theme theme)
		{
			foreach (VsbControlMetadata control in VSBApplication.Instance.ViewModel.ControlMetadataList)
			{				
                foreach (StyleGroup group in theme.StyleGroups)
                {
                    control.MergeItemStates(group);
                }
			}
		}

		private void ProcessLoadedOldThemes(Dictionary<string, List<XmlTheme>> oldThemes)
		{
			if (oldThemes.Count == 0)
			{
				return;
			}
			string message = 
				"Themes with old version have been loaded.\n" +
				"Themes with old versions are not supported in the new Visual Style Builder.\n\n" +
				"Would you like to extract repository items from the old themes?";
			string caption = "Visual Style Builder";
			DialogResult result = VSBApplication.Instance.ShowMessageBox(message, caption, MessageBoxButtons.YesNo, RadMessageIcon.Question);
			if (result == DialogResult.No)
			{
				return;
			}
            List<XmlTheme> oldThemeList = new List<XmlTheme>();
			foreach (List<XmlTheme> oldThemeVersionFiles in oldThemes.Values)
			{
				oldThemeList.AddRange(oldThemeVersionFiles);
			}
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.OpenRepositoryItemGenerator, oldThemeList);
			if (!VSBApplication.Instance.StorageManager.ThemeLoaded)
			{
				this.PerformThemeLoadedTasks(oldThemeList, "NewThemeName");
			}
		}

		private List<XmlTheme> GetThemeFileList(Dictionary<string, List<XmlTheme>> themes)
		{
			List<XmlTheme> list = null;
			if (themes.Values.Count > 1)
			{
                using (HandleMultipleThemesDialog dialog = new HandleMultipleThemesDialog(themes))
                {
                    if (VSBApplication.Instance.ShowDialog(dialog) != DialogResult.OK)
                    {
                        return null;
                    }
                    list = dialog.SelectedThemeByName;
                    XmlTheme operandTheme = dialog.MergedRepository;
                    if (operandTheme != null)
                    {
                        list.Add(operandTheme);
                    }
                }
			}
			else
			{
				foreach (List<XmlTheme> collection in themes.Values)
				{
					list = collection;
					break;
				}
			}
			return list;
		}

		/// <summary>
		/// Returns true without unloading when the new theme has the same name as the current one,
		/// otherwise the result of the Unload command, which first asks to save unsaved changes.
		/// </summary>
		private bool CheckUnloadOldTheme(string newThemeName)
		{
			// The comparison is exact and case-sensitive; a null name from an empty folder matches
			// only a null save name.
			if (VSBApplication.Instance.StorageManager.ThemeSaveName == newThemeName)
			{
				return true;
			}
            if (!VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.Unload, true))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs before a theme chosen in a dialog loads: over a loaded theme, CheckUnloadOldTheme
		/// decides, and a cancelled save prompt keeps the loaded theme and ends the load.
		/// </summary>
		private bool PrepareLoad(string newThemeName)
		{
			// With no theme loaded there is nothing to unload, so CheckUnloadOldTheme is not
			// called.
			if (VSBApplication.Instance.StorageManager.ThemeLoaded && !this.CheckUnloadOldTheme(newThemeName))
			{
				// Resumes theme changes itself because ExecuteCore returns straight after a false
				// result without resuming.
				Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(true);
				return false;
			}
			// BeforeLoadTheme is sent only when the load will go ahead.
			VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.BeforeLoadTheme, null, this));
			return true;
		}
	}
}
