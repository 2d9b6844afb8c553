/*
 * Pastes styles from the element metadata stored by the copy command onto the selected element.
 * For an item source, its child elements and child items are paired with destination children by
 * position and type and pasted recursively. For an element source, PerformElementMetadataPaste
 * carries over the repository items that the source's base role group and its default visible
 * state groups are based on, and pasted states become visible on the destination. Only repository
 * associations move across: missing keys are added and none are removed.
 */
using System;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using System.Reflection;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class PasteStylesCommand : VsbCommandBase
    {
        public PasteStylesCommand() : base(CommandID.PasteStyles)
        {
        }


        /// <summary>
        /// Pasting needs an element target, a copied source and the storage manager's approval for
        /// this source and target pair.
        /// </summary>
        public override bool CanExecute(object context)
        {
            if (!(context is VsbElementMetadata) || VSBApplication.Instance.StorageManager.CopiedStyleRootMetadata == null)
            {
                return false;
            }

            return VSBApplication.Instance.StorageManager.CanPasteStyles(VSBApplication.Instance.StorageManager.CopiedStyleRootMetadata, context as VsbElementMetadata);
        }

        protected override bool ExecuteCore(object context)
        {
           VsbElementMetadata destination = context as VsbElementMetadata;

            VsbElementMetadata element = VSBApplication.Instance.StorageManager.CopiedStyleRootMetadata;


            // For an item source, the target is expected to be item metadata as well; otherwise
            // the cast yields null.
            if (element is VsbItemMetadata)
            {
                PerformItemMetadataPaste(element as VsbItemMetadata, destination as VsbItemMetadata);
            }
            else
            {
                this.PerformElementMetadataPaste(element, destination);
            }

            // Listeners receive the target as context and this command as sender after either kind
            // of paste.
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.CommandExecuted, context, this));
            return true;
        }

        /// <summary>
        /// Pairs children by position: for source child i, the search starts at destination index i
        /// and takes the first child whose theme type is the source child's type or derives from
        /// it. Example: source [A, B] with destination [A, X, B] pairs A with A and B with B.
        /// Destination [B, A] pairs A with A and leaves B unmatched.
        /// </summary>
        private void PerformItemMetadataPaste(VsbItemMetadata sourceMetadata, VsbItemMetadata destinationMetadata)
        {
            for (int i = 0; i < sourceMetadata.ChildElementInfos.Count; i++)
            {
                VsbElementMetadata childElementMetadata = sourceMetadata.ChildElementInfos[i];

                for (int j = i; j < destinationMetadata.ChildElementInfos.Count; j++)
                {
                    VsbElementMetadata destChildMetadata = destinationMetadata.ChildElementInfos[j];
                    if (!childElementMetadata.ElementThemeType.IsAssignableFrom(destChildMetadata.ElementThemeType))
                    {
                        continue;
                    }

                    this.PerformElementMetadataPaste(childElementMetadata, destChildMetadata);
                    break;
                }

            }

            // Child items recurse through this same method, so nested subtrees are matched in the
            // same positional way.
            for (int i = 0; i < sourceMetadata.ChildItemInfos.Count; i++)
            {
                VsbItemMetadata childItemMetadata = sourceMetadata.ChildItemInfos[i];

                for (int j = i; j < destinationMetadata.ChildItemInfos.Count; j++)
                {
                    VsbItemMetadata destChildMetadata = destinationMetadata.ChildItemInfos[j];
                    if (!childItemMetadata.ElementThemeType.IsAssignableFrom(destChildMetadata.ElementThemeType))
                    {
                        continue;
                    }

                    this.PerformItemMetadataPaste(childItemMetadata, destChildMetadata);
                    break;
                }
            }
        }

        /// <summary>
        /// Each repository key the source group is based on is added to the destination when
        /// missing, and keys already on the destination stay.
        /// </summary>
        private void MergePropertySettingGroups(PropertySettingGroup sourceGroup, PropertySettingGroup destinationGroup)
        {
            foreach (string key in sourceGroup.GetBasedOnRepositoryItems())
            {
                if (!destinationGroup.IsBasedOnRepositoryItem(key))
                {
                    destinationGroup.AssociateWithRepositoryItem(key);
                }
            }
        }

        /// <summary>
        /// Pastes the base role first and then the states. State pasting stops when either side
        /// lacks a state manager, or when the destination's manager type is neither the source's
        /// type nor derived from it.
        /// </summary>
        private void PerformElementMetadataPaste(VsbElementMetadata sourceMetadata, VsbElementMetadata destinationMetadata)
        {
            ItemStateManagerBase sourceStateMngr = sourceMetadata.ParentMetadata.StateManager;
            ItemStateManagerBase destinationmentStateMngr = destinationMetadata.ParentMetadata.StateManager;

            VsbViewSelection selection = new VsbViewSelection();
            selection.SelectedControlMetadata = destinationMetadata.ControlMetadata;
            selection.SelectedItemMetadata = destinationMetadata.ParentMetadata;
            selection.SelectedElementMetadata = destinationMetadata;
            selection.SelectedState = new ItemStateViewModel(destinationMetadata.ParentMetadata.ItemThemeRole, "");
           
            PropertySettingGroup group = StylesheetHelper.Instance.GetStyles(sourceMetadata, sourceMetadata.ParentMetadata.ItemThemeRole);
            if (group != null)
            {
                PropertySettingGroup newGroup = StylesheetHelper.Instance.GetSelectionStyles(selection, true);

                this.MergePropertySettingGroups(group, newGroup);
            }

            if (sourceStateMngr == null || destinationmentStateMngr == null)
            {
                return;
            }

            if (sourceStateMngr != null && destinationmentStateMngr != null)
            {
                Type sourceMngrType = sourceStateMngr.GetType();
                Type destMngrType = destinationmentStateMngr.GetType();
                if (!sourceMngrType.IsAssignableFrom(destMngrType))
                {
                    return;
                }
            }

            // Only states the destination manager accepts are pasted, and only when the source has
            // a style group for that state. State names are built as role + "." + state, so role
            // "Button" with state "MouseOver" gives "Button.MouseOver" on the source side, and the
            // destination uses its own role.
            foreach (string state in sourceStateMngr.DefaultVisibleStates)
            {
                if (!destinationmentStateMngr.VerifyState(state))
                {
                    continue;
                }

                string sourceItemStateName = sourceMetadata.ParentMetadata.ItemThemeRole + "." + state;
                group = StylesheetHelper.Instance.GetStyles(sourceMetadata, sourceItemStateName);
                if (group != null)
                {
                    string itemStateName = destinationMetadata.ParentMetadata.ItemThemeRole + "." + state;
                    selection = new VsbViewSelection();
                    selection.SelectedControlMetadata = destinationMetadata.ControlMetadata;
                    selection.SelectedItemMetadata = destinationMetadata.ParentMetadata;
                    selection.SelectedElementMetadata = destinationMetadata;
                    selection.SelectedState = new ItemStateViewModel(itemStateName, itemStateName);
                    if (group != null)
                    {
                        PropertySettingGroup newGroup = StylesheetHelper.Instance.GetSelectionStyles(selection, true);
                        this.MergePropertySettingGroups(group, newGroup);
                        // The pasted state is added to the destination's default visible states
                        // unless it is already there.
                        this.CheckAddToVisibleStates(destinationMetadata, state);
                    }
                }
            }
        }

        /// <summary>
        /// Matches exactly and case-sensitively against the current list, so a state that is
        /// already visible is not added twice. The method is virtual, so a derived command can
        /// replace this rule.
        /// </summary>
        protected virtual void CheckAddToVisibleStates(VsbElementMetadata destinationMetadata, string stateName)
        {
            foreach (string visibleState in destinationMetadata.ParentMetadata.StateManager.DefaultVisibleStates)
            {
                if (stateName.Equals(visibleState))
                {
                    return;
                }
            }

            destinationMetadata.ParentMetadata.StateManager.AddDefaultVisibleState(stateName);
        }
    }

}
