/*
 * Removes a user-added state from the selected item. It drops the state's property setting group
 * from the item's builder registration, then removes the state from the item state list, refreshes
 * the filter and resynchronises styles with the theme resolution service. CanExecute refuses the
 * item's own theme role and any state not among its added states.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
	public class RemoveStateCommand : VsbCommandBase
	{
		public RemoveStateCommand()
			: base(CommandID.RemoveState)
		{
		}

		protected override bool ExecuteCore(object context)
		{
			// The context must be an AddRemoveStateCommandContext; the cast throws for anything
			// else.
			AddRemoveStateCommandContext removeContext = (AddRemoveStateCommandContext)context;
            VsbViewSelection selection = removeContext.Selection;
			string incompleteState = removeContext.State;
			StyleGroup style = this.GetStyleSheetForSelectedItem(selection);
			string removedState = this.RecreateFullStateName(selection, incompleteState);
            // A settings group not found in the stylesheet is skipped, but the state is still
            // removed from the item.
            this.RemovePropertySettings(style, removeContext.Settings);
            this.RemoveState(incompleteState, selection);
			return true;
		}

		public override bool CanExecute(object context)
		{
			AddRemoveStateCommandContext stateContext = (AddRemoveStateCommandContext)context;
			// The theme role itself is the item's base state and can never be removed.
			if (stateContext.State == stateContext.Selection.SelectedItemMetadata.ItemThemeRole)
			{
				return false;
			}
			if (!stateContext.Selection.SelectedItemMetadata.StateExistsInAddedStates(stateContext.State))
			{
				return false;
			}
			return true;
		}

        private StyleGroup GetStyleSheetForSelectedItem(VsbViewSelection selection)
		{
			return selection.SelectedControlMetadata.GetStyleBuilderRegistration(selection.SelectedItemMetadata);
		}

        private string RecreateFullStateName(VsbViewSelection selection, string incompleteState)
		{
			return selection.SelectedItemMetadata.ItemThemeRole + "." + incompleteState;
		}

		private void RemovePropertySettings(StyleGroup style, PropertySettingGroup settings)
		{
			if (style.PropertySettingGroups.Contains(settings))
			{
				StylesheetHelper.Instance.RemovePropertySettingGroupFromStylesheet(style, settings);
			}
		}

        private void RemoveState(string state, VsbViewSelection selection)
		{
            VSBApplication.Instance.ViewModel.ItemStateList.RemoveStateFromCurrentItemStates(state, selection.SelectedItemMetadata);
            VSBApplication.Instance.ViewModel.ItemStateList.RefreshItemStateFilter();
			StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
		}
	}
}
