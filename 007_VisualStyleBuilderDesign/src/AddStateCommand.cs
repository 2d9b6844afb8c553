/*
 * Adds a visual state to the selected item. The state joins the item's state list, the context's
 * property settings go into the selection's stylesheet, and the state filter is refreshed so the
 * list shows the change. CanExecute allows this only when the selected item has metadata with a
 * state manager.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class AddStateCommand : VsbCommandBase
    {
        public AddStateCommand()
            : base(CommandID.AddState)
        {
        }

        protected override bool ExecuteCore(object context)
        {
            // Any context other than AddRemoveStateCommandContext makes this cast throw.
            AddRemoveStateCommandContext ctx = (AddRemoveStateCommandContext)context;
            VsbItemMetadata metadata = ctx.Selection.SelectedItemMetadata;
            
            VSBApplication.Instance.ViewModel.ItemStateList.AddStateToCurrentItemStates(ctx.State, metadata);
            StyleGroup styleSheet = StylesheetHelper.Instance.GetSelectionStyleSheet(ctx.Selection);
            StylesheetHelper.Instance.AddPropertySettingGroupToStylesheet(styleSheet, ctx.Settings);
            VSBApplication.Instance.ViewModel.ItemStateList.RefreshItemStateFilter();

            return true;
        }

        public override bool CanExecute(object context)
        {
           VsbItemMetadata metadata= ((AddRemoveStateCommandContext)context).Selection.SelectedItemMetadata;
           return metadata!=null && metadata.StateManager!=null;
        }
    }
}
