/*
 * Dialogs of the style designer. Each one derives from VsbDialogBase, lays out labelled rows
 * through AddRow, and exposes the user's choices through properties or methods that the caller
 * reads once the dialog closes. The save dialog fills its two checked lists from the storage
 * manager and the view model's repository when it is built. It prefills its fields from the
 * storage manager's last values and writes part of the result back to the storage manager on
 * submit. The other dialogs take their choices as constructor arguments and keep no state beyond
 * their own controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Save As: the theme's name and folder, package or XML files, which control themes and which
    /// repository items to save. OK hands the name, the repository items and the package choice to
    /// the storage manager; the caller takes the folder and the themes.
    /// </summary>
    public class SaveThemeDialog : VsbDialogBase
    {
        private readonly TextBox nameBox = new TextBox();
        private readonly TextBox folderBox = new TextBox();
        private readonly CheckBox packageCheck = new CheckBox { Text = "Save as package (.tssp)" };
        private readonly CheckedListBox themesList = new CheckedListBox { Height = 140, CheckOnClick = true };
        private readonly CheckedListBox repositoryList = new CheckedListBox { Height = 140, CheckOnClick = true };
        /// <summary>
        /// Snapshot of the theme entries taken when the dialog is built. The checked list holds
        /// these same objects, so GetSelectedThemes can match them against a freshly fetched set.
        /// </summary>
        private readonly ThemeStorageEntry[] themes;
        /// <summary>
        /// A copy of the repository list made at construction. The checked list gets one text per
        /// item, added in the same order, so an index into the checked list is an index into this
        /// copy. Items added to or removed from the repository later do not shift that mapping.
        /// </summary>
        private readonly List<StyleRepository> repositoryItems;

        public SaveThemeDialog()
        {
            VsbThemeStorageManager storageManager = VSBApplication.Instance.StorageManager;
            this.Text = "Save Theme As";
            // The width is fixed here before the rows are added; the zero height is replaced once
            // the rows are in place.
            this.ClientSize = new Size(520, 0);

            Button browseButton = new Button { Text = "Browse...", Dock = DockStyle.Right, Width = 80 };
            browseButton.Click += this.OnBrowseClick;
            Panel folderPanel = new Panel { Height = 24 };
            folderPanel.Controls.Add(this.folderBox);
            folderPanel.Controls.Add(browseButton);
            this.folderBox.Dock = DockStyle.Fill;

            this.themes = storageManager.GetThemeStorageEntries();
            foreach (ThemeStorageEntry entry in this.themes)
            {
                // Every control theme starts checked, and so does every repository item below.
                this.themesList.Items.Add(entry, true);
            }

            this.repositoryItems = new List<StyleRepository>(VSBApplication.Instance.ViewModel.Repository);
            foreach (StyleRepository item in this.repositoryItems)
            {
                // The list holds only the "Name (Key)" text; the StyleRepository itself is reached
                // again through its index in repositoryItems.
                this.repositoryList.Items.Add(item.Name + " (" + item.Key + ")", true);
            }

            // The fields start from the storage manager's last save name, folder and package
            // choice, so a second Save As offers the previous answers.
            this.nameBox.Text = storageManager.ThemeSaveName;
            this.folderBox.Text = storageManager.LastFolder;
            this.packageCheck.Checked = storageManager.SaveAsPackage;

            this.AddRow("Theme name:", this.nameBox);
            this.AddRow("Folder:", folderPanel);
            this.AddRow(string.Empty, this.packageCheck);
            this.AddRow("Control themes:", this.themesList);
            this.AddRow("Repository items:", this.repositoryList);

            // Room for both lists (the rows' own sizing allows one line each).
            this.ClientSize = new Size(this.ClientSize.Width, 470);
        }

        public string ThemeSaveName
        {
            get { return this.nameBox.Text; }
            set { this.nameBox.Text = value; }
        }

        public string ThemeSaveFolder
        {
            get { return this.folderBox.Text; }
            set { this.folderBox.Text = value; }
        }

        /// <summary>
        /// The checked control themes, named after the theme name as submitted (the list was
        /// filled under the name the dialog opened with).
        /// </summary>
        public ThemeStorageEntry[] GetSelectedThemes()
        {
            ThemeStorageEntry[] current = VSBApplication.Instance.StorageManager.GetThemeStorageEntries();
            List<ThemeStorageEntry> selected = new List<ThemeStorageEntry>();
            foreach (ThemeStorageEntry entry in this.themesList.CheckedItems)
            {
                // Each checked entry is replaced by the fresh entry whose AssociatedRegistration
                // compares equal with ==. When none matches, the entry captured at construction is
                // kept, so every checked item yields exactly one result.
                selected.Add(Array.Find(current, e => e.AssociatedRegistration == entry.AssociatedRegistration) ?? entry);
            }

            return selected.ToArray();
        }

        public StyleRepository[] GetSelectedRepositoryItems()
        {
            List<StyleRepository> selected = new List<StyleRepository>();
            foreach (int index in this.repositoryList.CheckedIndices)
            {
                // CheckedIndices come in list order, so the result keeps the repository's order.
                selected.Add(this.repositoryItems[index]);
            }

            return selected.ToArray();
        }

        public void SelectThemes(ToggleState state)
        {
            for (int i = 0; i < this.themesList.Items.Count; i++)
            {
                // Only ToggleState.On checks the themes; Off and any other state uncheck every
                // one.
                this.themesList.SetItemChecked(i, state == ToggleState.On);
            }
        }

        public void SetRepositoryItemsSelected(bool selected)
        {
            for (int i = 0; i < this.repositoryList.Items.Count; i++)
            {
                this.repositoryList.SetItemChecked(i, selected);
            }
        }

        /// <summary>
        /// Selects exactly the repository items some style is based on.
        /// </summary>
        public void SelectAllUsed()
        {
            for (int i = 0; i < this.repositoryItems.Count; i++)
            {
                // Every item is set to checked or unchecked, so earlier checks are overwritten
                // rather than added to.
                this.repositoryList.SetItemChecked(i, StylesheetHelper.Instance.IsRepositoryItemUsed(this.repositoryItems[i]));
            }
        }

        protected override void OnSubmit()
        {
            // Whitespace-only text counts as empty. The dialog stays open after the message
            // because base.OnSubmit is not reached.
            if (string.IsNullOrWhiteSpace(this.ThemeSaveName) || string.IsNullOrWhiteSpace(this.ThemeSaveFolder))
            {
                VSBApplication.Instance.ShowMessageBox("Enter the theme name and the folder to save to.", this.Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            VsbThemeStorageManager storageManager = VSBApplication.Instance.StorageManager;
            // The storage manager is updated only after validation passes, and before
            // base.OnSubmit runs.
            storageManager.ThemeSaveName = this.ThemeSaveName;
            storageManager.SaveAsPackage = this.packageCheck.Checked;
            storageManager.SelectedRepositoryItems = this.GetSelectedRepositoryItems();
            base.OnSubmit();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            // The browser opens at the folder currently typed; cancelling leaves the text as it
            // was.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = this.ThemeSaveFolder })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ThemeSaveFolder = dialog.SelectedPath;
                }
            }
        }
    }

    /// <summary>
    /// Picks the themes to export, the given ones checked at first; all of them when none is given
    /// (the callers then tell the user "All themes are now checked").
    /// </summary>
    public class SelectThemesToExportDialog : VsbDialogBase
    {
        private readonly CheckedListBox themesList = new CheckedListBox { Height = 260, CheckOnClick = true };

        public SelectThemesToExportDialog(IEnumerable<string> themeNames, ISet<string> preChecked)
        {
            this.Text = "Select Themes to Export";
            foreach (string name in themeNames)
            {
                // A null or empty preChecked checks every name; otherwise only the names it
                // contains are checked. Example: names A, B and C with preChecked {B} check B
                // only, while an empty set checks all three.
                this.themesList.Items.Add(name, preChecked == null || preChecked.Count == 0 || preChecked.Contains(name));
            }

            this.AddRow("Themes:", this.themesList);
            this.ClientSize = new Size(this.ClientSize.Width, 340);
        }

        public IEnumerable<string> SelectedThemes
        {
            get
            {
                // The checked items are read when the sequence is enumerated, not when the
                // property is fetched.
                foreach (object name in this.themesList.CheckedItems)
                {
                    yield return (string)name;
                }
            }
        }
    }

    /// <summary>
    /// Picks the repository root among candidate folders, the first one selected at first.
    /// </summary>
    public class SelectRepositoryRootDialog : VsbDialogBase
    {
        private readonly ListBox rootsList = new ListBox { Height = 160 };

        public SelectRepositoryRootDialog(IList<string> candidates)
        {
            this.Text = "Select Repository Root";
            foreach (string candidate in candidates)
            {
                this.rootsList.Items.Add(candidate);
            }

            // With no candidates nothing is selected, and SelectedRepositoryRoot returns null.
            if (this.rootsList.Items.Count > 0)
            {
                this.rootsList.SelectedIndex = 0;
            }

            this.AddRow("Repository root:", this.rootsList);
        }

        public string SelectedRepositoryRoot
        {
            // The "as string" cast gives null rather than throwing when no item is selected.
            get { return this.rootsList.SelectedItem as string; }
        }
    }

    /// <summary>
    /// The files of an old-format theme hold several theme names: picks the one to load, and
    /// whether the repository items of the others come along.
    /// </summary>
    public class HandleMultipleThemesDialog : VsbDialogBase
    {
        private readonly Dictionary<string, List<XmlTheme>> themes;
        private readonly ListBox namesList = new ListBox { Height = 160 };
        private readonly CheckBox mergeRepositoriesCheck = new CheckBox { Text = "Take the repository items of the other themes", Checked = true };

        public HandleMultipleThemesDialog(Dictionary<string, List<XmlTheme>> themes)
        {
            this.themes = themes;
            this.Text = "Several Themes Found";
            foreach (string name in themes.Keys)
            {
                this.namesList.Items.Add(name);
            }

            // Requires at least one theme name: with an empty dictionary, selecting index 0
            // throws.
            this.namesList.SelectedIndex = 0;
            this.AddRow("Theme to load:", this.namesList);
            this.AddRow(string.Empty, this.mergeRepositoriesCheck);
        }

        public List<XmlTheme> SelectedThemeByName
        {
            // Returns a new list, so the caller can change it without touching the dictionary's
            // lists; the XmlTheme objects themselves are shared.
            get { return new List<XmlTheme>(this.themes[(string)this.namesList.SelectedItem]); }
        }

        /// <summary>
        /// A theme holding the repository items of the other themes (the first of each key), or null.
        /// </summary>
        public XmlTheme MergedRepository
        {
            get
            {
                // When the option is unchecked, no merge is done and null is returned.
                if (!this.mergeRepositoriesCheck.Checked)
                {
                    return null;
                }

                string selectedName = (string)this.namesList.SelectedItem;
                // A new theme is built on every read, so each access returns a separate object
                // named after the selected theme.
                XmlTheme merged = StylesheetHelper.Instance.CreateTheme(selectedName);
                HashSet<string> keys = new HashSet<string>();
                foreach (KeyValuePair<string, List<XmlTheme>> pair in this.themes)
                {
                    if (pair.Key == selectedName)
                    {
                        continue;
                    }

                    foreach (XmlTheme theme in pair.Value)
                    {
                        foreach (XmlRepositoryItem item in theme.StyleRepository.RepositoryItems)
                        {
                            // HashSet.Add returns false for a key already seen, so the first item
                            // with a given key wins, in the order the dictionary and its lists
                            // enumerate. Example: with A selected, B holding k1 and k2, and C
                            // holding k2 and k3, the result has k1 and k2 from B and k3 from C.
                            if (keys.Add(item.Key))
                            {
                                merged.StyleRepository.RepositoryItems.Add(item);
                            }
                        }
                    }
                }

                // When the other themes contribute no item, null is returned, the same as when the
                // option is unchecked.
                return keys.Count > 0 ? merged : null;
            }
        }
    }

    /// <summary>
    /// About: the product, its version and the version of the control library it runs on.
    /// </summary>
    public class AboutBoxDialog : VsbDialogBase
    {
        public AboutBoxDialog()
        {
            this.Text = "About Visual Style Builder";
            this.AddRow("Product:", new Label { Text = "Visual Style Builder", AutoSize = true, TextAlign = ContentAlignment.MiddleLeft });
            // This row shows the version of the running program's assembly; the next row shows the
            // version of the assembly that defines RadControl.
            this.AddRow("Version:", new Label { Text = Assembly.GetExecutingAssembly().GetName().Version.ToString(), AutoSize = true, TextAlign = ContentAlignment.MiddleLeft });
            this.AddRow("Controls:", new Label { Text = typeof(RadControl).Assembly.GetName().Version.ToString(), AutoSize = true, TextAlign = ContentAlignment.MiddleLeft });
        }
    }
}
