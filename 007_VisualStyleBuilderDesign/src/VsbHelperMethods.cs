/*
 * Resets theme styling on the builder's preview controls, themes a color dialog, and asks the user
 * how to resolve style repository conflicts. Clearing walks each control tree and resets the root
 * element of every control that implements IComponentTreeHandler.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Telerik.WinControls;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class VsbHelperMethods
    {
        public static void DetachAllControlsStyles()
        {
            // Each registered control's preview instance is cleared together with its whole child
            // tree.
            foreach (VsbControlMetadata metadata in VSBApplication.Instance.ViewModel.ControlMetadataList)
            {
                ClearControlStyles(metadata.PreviewControl, true);
            }
        }
        public static void ApplyCurrentThemeToColorDialogForm(IRadColorDialog dialogForm, Color backColor)
        {
            // The theme name is read from the current settings, and the dialog is cast to Form,
            // which yields null for a dialog that is not a Form.
            ThemeResolutionService.ApplyThemeToControlTree(dialogForm as Form, VSBApplication.Instance.Settings.ThemeName);
        }
        public static void ClearControlStyles(Control control, bool recursively)
        {
            // Children are cleared before the control itself, depth first.
            foreach (Control childControl in control.Controls)
            {
                ClearControlStyles(childControl, recursively);
            }         

            // Controls without an element tree are skipped, but their children have already been
            // visited.
            if (control is IComponentTreeHandler treeHandler)
            {
                treeHandler.RootElement.ResetStyleSettings(true);
            }
        }
        /// <summary>
        /// Shows Resolve conflicts window
        /// </summary>
        public static StylesheetHelper.ConflictResolvingAction HandleRepositoryConflicts(List<StyleRepository> destination, List<StyleRepository> conflictingItems)
        {
            StylesheetHelper.ConflictResolvingAction result = StylesheetHelper.ConflictResolvingAction.SkipConflictingItems;
            using (ResolveRepositoryItemConflictsForm form = new ResolveRepositoryItemConflictsForm(destination, conflictingItems))
            {
                // Any dialog result other than OK maps to Cancel, and the form's choice is read
                // before the form is disposed.
                if (VSBApplication.Instance.ShowDialog(form) == DialogResult.OK)
                {
                    result = form.ConflictResolvingAction;
                }
                else
                {
                    result = StylesheetHelper.ConflictResolvingAction.Cancel;
                }
            }
            return result;
        }
    }
}
