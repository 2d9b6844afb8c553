/*
 * Offers to restore the newest file in the auto-recovery folder after an unclean exit. If the user
 * agrees, the file is read into the dummy theme. Its style groups are rebuilt from fresh control
 * registrations, and the file's repositories and style groups are merged in. Item states are then
 * merged into each control's metadata and views are told to reload. Returns false when the folder
 * or files are missing or the user declines.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Serialization;
    using Telerik.WinControls.Styles;
    using Telerik.WinControls.Themes;

    using VsbTheme = Telerik.WinControls.Theme;
    using VsbStyleGroup = Telerik.WinControls.StyleGroup;
    using VsbControlMetadata = Telerik.WinControls.Themes.VsbControlMetadata;
    using VsbStyleSheet = Telerik.WinControls.XmlStyleSheet;
    using VsbPropertySetting = Telerik.WinControls.PropertySetting;
    using VsbPropertySettingGroup = Telerik.WinControls.PropertySettingGroup;

    public class RecoverAutoRecoveryDataCommand : VsbCommandBase
    {
        public RecoverAutoRecoveryDataCommand()
            : base(CommandID.RecoverAutoRecoveryData)
        {
            this.Text = "RecoverAutoRecoveryData";
        }

        protected override bool ExecuteCore(object context)
        {
            if (!Directory.Exists(VSBApplication.Instance.StorageManager.AutoRecoverDataFolder))
            {
                return false;
            }

            // Only the newest file in the folder is offered, even if there are several.
            string[] files = Directory.GetFiles(VSBApplication.Instance.StorageManager.AutoRecoverDataFolder);
            if (files.Length == 0)
            {
                return false;
            }

            // Compares b to a, so the newest write time comes first and files[0] is the most
            // recent.
            Array.Sort(files, (a, b) => File.GetLastWriteTimeUtc(b).CompareTo(File.GetLastWriteTimeUtc(a)));

            var fileName = Path.GetFileName(files[0]);
            if (VSBApplication.Instance.ShowMessageBox(
                    "We detected that VisualStyleBuilder did not close properly last time." + Environment.NewLine + "The following file is available for recovery: " + fileName + Environment.NewLine + "Would you like to load this file?",
                    "Auto recovery data.",
                    MessageBoxButtons.YesNo,
                    RadMessageIcon.Exclamation) == DialogResult.Yes)
            {
                // Load mode and LoadCompleted are set only after the load itself, so listeners see
                // a finished package load.
                LoadPackageFromFile(files[0]);
                VSBApplication.Instance.StorageManager.LoadMode = ThemeLoadMode.Package;
                VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.LoadCompleted, null, this));

                return true;
            }

            return false;
        }

        private void LoadPackageFromFile(string fileName)
        {
            // The dummy theme is cleared and refilled from reset registrations, so nothing of the
            // previously edited theme remains.
            VsbTheme destinationTheme = ThemeRepository.FindTheme(VSBApplication.Instance.DummyThemeName);
            destinationTheme.StyleGroups.Clear();

            foreach (VsbControlMetadata controlMetadata in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                controlMetadata.ResetStyleBuilderRegistrations();

                foreach (var group in controlMetadata.Registrations)
                {
                    destinationTheme.StyleGroups.Add(group);
                }
            }

            VsbTheme sourceTheme = new TSSPThemeReader(true).Read(fileName);
            // The save name is taken from the file only when no theme is flagged loaded.
            if (!VSBApplication.Instance.StorageManager.ThemeLoaded)
            {
                VSBApplication.Instance.StorageManager.ThemeLoaded = true;
                VSBApplication.Instance.StorageManager.ThemeSaveName = sourceTheme.Name;
            }

            // No conflict handler is passed here.
            StylesheetHelper.Instance.MergeRepositories(
                VSBApplication.Instance.ViewModel.Repository,
                sourceTheme.Repositories,
                null);

            destinationTheme.Combine(sourceTheme, false, true);
            destinationTheme.MergeRepositories();
            MergeStates(sourceTheme);

            // Recovered content counts as unmodified, and SaveAsPackage makes later saves write a
            // package.
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.ThemeReload, null, this));
            VSBApplication.Instance.StorageManager.SaveAsPackage = true;
            VSBApplication.Instance.StorageManager.ThemeModified = false;
        }

        private void MergeStates(VsbTheme theme)
        {
            // Every control's metadata is given every style group of the recovered theme.
            foreach (VsbControlMetadata controlMetadata in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                foreach (VsbStyleGroup group in theme.StyleGroups)
                {
                    controlMetadata.MergeItemStates(group);
                }
            }
        }
    }
}
