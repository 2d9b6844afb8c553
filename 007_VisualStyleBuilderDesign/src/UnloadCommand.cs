/*
 * Unloads the current theme: it optionally prompts to save, then clears auto-recovery data,
 * styles, the repository and loaded registrations, resets the storage manager flags, and
 * broadcasts ThemeUnloaded.
 */
using System.Windows.Forms;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Unloads the theme from the Visual Style Builder.
    /// </summary>
    public class UnloadCommand : VsbCommandBase
    {
        public UnloadCommand()
            : base(CommandID.Unload)
        {
            this.Text = "&Unload";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.U));
        }

        public override bool CanExecute(object context)
        {
            // Enabled only while a theme is loaded.
            return VSBApplication.Instance.StorageManager.ThemeLoaded;
        }

        protected override bool ExecuteCore(object context)
        {
            bool processed = true;
            // Only a true bool context asks about unsaved changes first, and only while the
            // settings ask for it.
            if(context is bool && (bool)context && VSBApplication.Instance.Settings.PromptForSave)
            {
                processed = VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.PromptSave);
            }
            // Goes on when there are no unsaved changes or the prompt step allowed it. For
            // example, a modified theme with a prompt that returns false leaves everything loaded,
            // and false is returned.
            if(!VSBApplication.Instance.StorageManager.ThemeModified || processed)
            {
                // Auto-recovery data is cleared only once the unload goes on.
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.ClearAutoRecoveryData);
                // Theme changes are suspended around the clearing steps and resumed only after the
                // storage flags are reset.
                Telerik.WinControls.ThemeResolutionService.SuspendThemeChange();
                // Passes false as the context, which the clear commands read as "do not prompt",
                // so the user is not asked again.
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.ClearControlsStyles, false);
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.ClearRepository, false);
                VSBApplication.Instance.StorageManager.ClearLoadedRegistrations();
                VSBApplication.Instance.StorageManager.ThemeLoaded = false;
                VSBApplication.Instance.StorageManager.ThemeModified = false;
                VSBApplication.Instance.StorageManager.ThemeSaveName = null;
                Telerik.WinControls.ThemeResolutionService.ResumeThemeChange(false);
                VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.ThemeUnloaded, null, this));
                return true;
            }
            return false;
        }
    }
}
