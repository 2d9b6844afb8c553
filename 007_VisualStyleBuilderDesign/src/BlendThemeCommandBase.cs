/*
 * Base for commands that produce a color variation of a built-in theme. ExecuteCore first makes
 * sure that theme is the one being edited. That can mean saving current changes, extracting the
 * theme package from a loaded Telerik assembly, unloading, and loading it. It then shows the
 * subclass Dialog, runs the subclass BlendTheme while theme changes are suspended, syncs
 * stylesheets, marks the theme modified and starts Save As. Subclasses supply the theme name, the
 * dialog and the color swaps, usually through BlendThemeColor, which visits every control's
 * metadata.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Serialization;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    using VsbTheme = Telerik.WinControls.Theme;

    public abstract class BlendThemeCommandBase : VsbCommandBase
    {

        public abstract string ThemeName { get; }
        public abstract RadForm Dialog { get; }

        protected abstract void BlendTheme();

        public BlendThemeCommandBase(CommandID id)
            : base(id)
        {
            // UpdateText reads the abstract ThemeName before the derived constructor body runs, so
            // overrides must not rely on state set there.
            UpdateText();
        }

        protected void UpdateText()
        {
            this.Text = string.Format("Generate {0} Theme Variation", this.ThemeName);
        }

        protected override bool ExecuteCore(object context)
        {
            // A false return at any step leaves the edited theme as it was, apart from changes the
            // user chose to save.
            if (!this.PrepareTheme())
            {
                return false;
            }

            if (VSBApplication.Instance.ShowDialog(Dialog) != DialogResult.OK)
            {
                return false;
            }

            // Suspending batches the many per-color edits into a single theme change when resumed.
            ThemeResolutionService.SuspendThemeChange();
            this.BlendTheme();
            ThemeResolutionService.ResumeThemeChange();

            // Runs after resume so the stylesheets pick up the blended values. ThemeModified then
            // marks the variation as unsaved work for Save As.
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            VSBApplication.Instance.StorageManager.ThemeModified = true;

            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.SaveAs);

            return true;
        }

        private bool PrepareTheme()
        {
            // This is an exact comparison with the save name. After a blend, the save name carries
            // a palette suffix, so a second run counts as not loaded and asks to reload the stock
            // theme.
            bool loaded = VSBApplication.Instance.StorageManager.ThemeSaveName == this.ThemeName;
            string message = string.Format("{0} blend command requires the \"{0}\" theme to be loaded.{1}The default \"{0}\" theme will be automatically loaded.{1}Do you want to proceed?", this.ThemeName, Environment.NewLine);
            // The prompt appears only when the theme is not loaded, and any answer other than Yes
            // cancels.
            if (!loaded && RadMessageBox.Show(message, string.Format("Load {0} Theme", this.ThemeName), MessageBoxButtons.YesNo, RadMessageIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return false;
            }
            // Pending edits are offered for saving before Unload below discards them. A cancelled
            // or failed save stops the command with an error box.
            if (!this.SaveChangesToCurrentTheme())
            {
                RadMessageBox.Show(string.Format("Unable to save theme!{1}{0} Blend Command will not execute!{1}Please, save your theme and try again.", this.ThemeName, Environment.NewLine), "Unable to save theme", MessageBoxButtons.OK, RadMessageIcon.Error);
                return false;
            }

            if (!loaded)
            {
                // An empty path means no matching resource or a failed export, and the command
                // stops before anything is unloaded.
                var path = ExportTheme();
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                // Unload runs before LoadTheme so the stock theme replaces the edited one instead
                // of joining it.
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.Unload);
                this.LoadTheme(path);
            }

            return true;
        }

        protected void LoadTheme(string path)
        {
            ThemeLoadContext context = new ThemeLoadContext(ThemeLoadMode.Package, null);

            ThemeResolutionService.SuspendThemeChange();

            // The dummy theme is emptied and refilled with fresh builder registrations of every
            // control, giving a clean target for the package content.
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

            // ThemeSaveName is taken from the package only when no theme is flagged loaded.
            // Otherwise the existing save name is kept.
            VsbTheme sourceTheme = new TSSPThemeReader(true).Read(path);
            if (!VSBApplication.Instance.StorageManager.ThemeLoaded)
            {
                VSBApplication.Instance.StorageManager.ThemeLoaded = true;
                VSBApplication.Instance.StorageManager.ThemeSaveName = sourceTheme.Name;
            }

            // Repository conflicts between the view model and the package are settled through
            // HandleRepositoryConflicts.
            StylesheetHelper.Instance.MergeRepositories(
                VSBApplication.Instance.ViewModel.Repository,
                sourceTheme.Repositories,
                this.HandleRepositoryConflicts);

            // Combine brings the package's style groups into the dummy theme. MergeStates then
            // lets each control's metadata absorb item states from those groups.
            destinationTheme.Combine(sourceTheme, false, true);
            destinationTheme.MergeRepositories();
            this.MergeStates(sourceTheme);

            // ThemeModified is cleared because the reload itself is not a user edit. SaveAsPackage
            // makes later saves write a package.
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.ThemeReload, null, this));
            VSBApplication.Instance.StorageManager.SaveAsPackage = true;
            VSBApplication.Instance.StorageManager.ThemeModified = false;

            string folder = Path.GetDirectoryName(path);
            // Resume comes after the reload message so views get the complete theme in one change.
            // LastFolder points at the folder holding the exported file.
            ThemeResolutionService.ResumeThemeChange(true);
            VSBApplication.Instance.StorageManager.LoadMode = ThemeLoadMode.Package;
            VSBApplication.Instance.StorageManager.LastFolder = folder;
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.LoadCompleted, null, this));
        }

        private void MergeStates(VsbTheme theme)
        {
            // Every control's metadata sees every style group of the theme, so the work grows as
            // controls times groups.
            foreach (VsbControlMetadata controlMetadata in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                foreach (StyleGroup group in theme.StyleGroups)
                {
                    controlMetadata.MergeItemStates(group);
                }
            }
        }

        private bool SaveChangesToCurrentTheme()
        {
            // Prompts only when there are unsaved edits and the setting asks for it. Otherwise it
            // returns true without saving.
            if (VSBApplication.Instance.StorageManager.ThemeModified
                && VSBApplication.Instance.Settings.PromptForSave)
            {
                string msg = "There are unsaved changes in the currently edited theme. Do you want to save them?";
                string title = "Visual Style Builder";
                DialogResult result = VSBApplication.Instance.ShowMessageBox(msg, title, MessageBoxButtons.YesNoCancel, RadMessageIcon.Exclamation);

                if (result == DialogResult.Cancel)
                {
                    return false;
                }

                // Yes saves through the Save command and fails if that command fails. No proceeds,
                // and the edits are dropped at Unload.
                if (result == DialogResult.Yes && !VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.Save))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the first embedded "&lt;ThemeName&gt;.tssp" resource in a Telerik.WinControls
        /// assembly other than a design assembly, and rewrites it into a BuiltInThemes folder beside
        /// the settings so that it can be loaded as a file. That folder is offered for saving the
        /// variation; the auto-recovery folder is not used, as Unload and a normal close empty it.
        /// </summary>
        private string ExportTheme()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Design assemblies are skipped and EvalFormTheme resources are excluded. The
                // first remaining resource whose name ends in ThemeName.tssp is used.
                if (assembly.FullName.StartsWith("Telerik.WinControls") &&
                    !assembly.FullName.Contains(".UI.Design"))
                {
                    foreach (string resource in assembly.GetManifestResourceNames())
                    {
                        if (resource.EndsWith(string.Format("{0}.{1}", this.ThemeName, "tssp")) &&
                            !resource.Contains("EvalFormTheme"))
                        {
                            Stream stream = null;
                            try
                            {
                                // get the theme package from the embedded resources
                                stream = assembly.GetManifestResourceStream(resource);

                                // reconstruct the package and the theme
                                RadArchivePackage package = RadArchivePackage.Decompress(stream, typeof(RadThemePackage));

                                // The package is decompressed and compressed again into a real
                                // file because LoadTheme reads from a path.
                                string file = Path.Combine(VsbSettings.SettingsFolder, "BuiltInThemes", GetResourceName(resource) + ".tssp");
                                Directory.CreateDirectory(Path.GetDirectoryName(file));
                                package.Compress(file);
                                return file;
                            }
                            catch (Exception)
                            {
                                // Any exception ends the whole search with an error box and an
                                // empty result, so PrepareTheme stops.
                                VSBApplication.Instance.ShowMessageBox("Failed to import theme package from resource:\r\n", "Visual Style Builder", MessageBoxButtons.OK,
                                    RadMessageIcon.Error);
                                return string.Empty;
                            }
                            finally
                            {
                                if (stream != null)
                                {
                                    stream.Close();
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        private string GetResourceName(string resource)
        {
            // Strips the trailing ".tssp" and keeps the text after the last dot. For example,
            // "A.B.Office2019.tssp" becomes "A.B.Office2019" and then "Office2019". A name without
            // a dot is returned whole, since LastIndexOf gives -1.
            string name = resource.Remove(resource.Length - 1 - "tssp".Length, "tssp".Length + 1);
            int index = name.LastIndexOf('.');
            return name.Remove(0, index + 1);
        }

        /// <summary>
        /// Replaces one source color with one destination color across every control's metadata.
        /// The virtual per-storage step lets subclasses treat particular controls differently.
        /// </summary>
        protected void BlendThemeColor(Color sourceColor, Color destinationColor, Color? mixedBackgroundColor = null)
        {
            foreach (VsbControlMetadata themeStorage in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                this.BlendThemeStorageColor(themeStorage, sourceColor, destinationColor, mixedBackgroundColor);
            }
        }

        protected virtual void BlendThemeStorageColor(VsbControlMetadata themeStorage, Color sourceColor, Color destinationColor, Color? mixedBackgroundColor = null)
        {
            // Uses fixed amplify settings and no remainder. This base pass does not forward the
            // mixed background color.
            ColorBlender.BlendColor(sourceColor, destinationColor, colorAmplifyThreshold: 10, colorAmplifyCoefficient: 1.0f, blendRemainder: 0.0, themeStorage: themeStorage);
        }

        private StylesheetHelper.ConflictResolvingAction HandleRepositoryConflicts(List<StyleRepository> destination, List<StyleRepository> conflictingItems)
        {
            // Delegates to the shared helper, whose returned action tells MergeRepositories how to
            // treat the conflicting repositories.
            return VsbHelperMethods.HandleRepositoryConflicts(destination: destination, conflictingItems: conflictingItems);
        }
    }
}
