/*
 * Defines two edit commands that clear the loaded styling, plus a context object for adding or
 * removing a state. Clearing all styles resets every control's metadata settings, syncs the
 * stylesheet with the theme resolution service, and broadcasts StylesReset. Clearing the
 * repository unregisters every repository item, empties the binding list, resets preview styles
 * and broadcasts RepositoryCleared. Both commands ask the user first unless the context is the
 * bool false, which lets other commands run them silently. The context object carries a selection
 * and an optional explicit state name, and otherwise derives the state name from the selection.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.RadControlSpy;
using System.Text;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    //-----------------------
    // CLEAR ALL STYLES COMMAND
    //-----------------------
    public class ClearAllControlsStylesCommand : VsbCommandBase
    {
        public ClearAllControlsStylesCommand()
            : base(CommandID.ClearControlsStyles)
        {
            this.Text = "Clear &All Styles";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, System.Windows.Forms.Keys.C, Keys.A));
        }

        /// <summary>
        /// Returns true as soon as any style group of any control metadata has at least one
        /// property setting group, and false for an empty metadata list or when no group holds
        /// settings.
        /// </summary>
        public override bool CanExecute(object context)
        {
            bool result = false;
            foreach (Telerik.WinControls.Themes.VsbControlMetadata md in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                foreach (Telerik.WinControls.StyleGroup sb in md.Registrations)
                {
                    if (sb.PropertySettingGroups.Count > 0)
                    {
                        return true;
                    }
                }
            }
            return result;
        }

        protected override bool ExecuteCore(object context)
        {
            // A null or non-bool context still prompts; only a bool false skips the question.
            bool prompt = !(context is bool) || (bool)context;
            if (prompt && VSBApplication.Instance.ShowMessageBox("Are you sure that you want to clear all applied styles?", "Clear Styles",
                System.Windows.Forms.MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            foreach (Telerik.WinControls.Themes.VsbControlMetadata control in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                VSBApplication.Instance.ResetMetadataControlSettings(control, false);
            }
            // Runs after every control is reset, so the theme resolution service sees the fully
            // cleared state before listeners get StylesReset.
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.StylesReset, null, this));
            return true;
        }
    }

    //-----------------------
    // CLEAR REPOSITORY
    //-----------------------
    public class ClearRepositoryCommand : VsbCommandBase
    {
        /// <summary>
        /// Created once and reused, so RemoveStateAssociations keeps the choice from the last time
        /// the dialog was shown, and it is still read when the prompt is skipped.
        /// </summary>
        ClearRepositoryDialog clearRepositoryDialog;
        public ClearRepositoryCommand()
            : base(CommandID.ClearRepository)
        {
            this.clearRepositoryDialog = new ClearRepositoryDialog();
            this.Text = "Clear &Repository...";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.C, Keys.R));
        }

        public override bool CanExecute(object context)
        {
            return VSBApplication.Instance.ViewModel.Repository.Count > 0;
        }

        protected override bool ExecuteCore(object context)
        {
            bool prompt = !(context is bool) || (bool)context;
            // Only Cancel aborts; any other dialog result goes on to clear.
            if (prompt && VSBApplication.Instance.ShowDialog(this.clearRepositoryDialog) == DialogResult.Cancel)
            {
                return false;
            }
            // Iterates a snapshot copy so the loop does not enumerate a collection that the
            // unregister calls may change.
            StyleRepository[] aux = new StyleRepository[VSBApplication.Instance.ViewModel.Repository.Count];
            VSBApplication.Instance.ViewModel.Repository.CopyTo(aux);
            foreach (StyleRepository i in aux)
            {
                StylesheetHelper.Instance.UnregisterRepositoryItem(i, this.clearRepositoryDialog.RemoveStateAssociations);
            }
            VSBApplication.Instance.ViewModel.RepositoryBindingList.Clear();
            foreach (Telerik.WinControls.Themes.VsbControlMetadata control in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                control.ResetPreviewControlStyleSettings();
            }
            aux = null;
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.RepositoryCleared, null, this));
            return true;
        }
    }

    //-----------------------
    // EDIT STATE
    //-----------------------
    internal class AddRemoveStateCommandContext
    {
        private VsbViewSelection selection;
        private Telerik.WinControls.PropertySettingGroup settings;
        private string state = "";

        /// <summary>
        /// With this constructor the state stays empty, so State derives the name from the
        /// selection.
        /// </summary>
        public AddRemoveStateCommandContext(VsbViewSelection selection)
        {
            this.selection = selection;
        }

        public AddRemoveStateCommandContext(VsbViewSelection selection, string state)
            : this(selection)
        {
            this.state = state;
        }

        public VsbViewSelection Selection
        {
            get { return this.selection; }
        }

        public string State
        {
            get
            {
                // An empty state means none was given; the selection must then be non-null and
                // have a SelectedState. A null state is returned as is.
                if (this.state == "")
                {
                    StringBuilder builder = new StringBuilder(this.selection.SelectedState.StateName);
                    // Drops everything up to and including the first '.'; "Button.MouseOver" gives
                    // "MouseOver". With no '.', IndexOf gives -1, so zero characters are removed
                    // and the whole name is returned.
                    builder.Remove(0, this.selection.SelectedState.StateName.IndexOf('.') + 1);
                    return builder.ToString();
                }
                return state;
            }
        }

        public Telerik.WinControls.PropertySettingGroup Settings
        {
            get { return this.settings; }
            set { settings = value; }
        }
    }
}
