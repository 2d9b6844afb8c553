/*
 * Undo and redo for a batch removal of repository items, using the batch context taken from the
 * message data. Undo dispatches one add message for the whole batch and then restores each item's
 * recorded group associations; redo dispatches one remove message. Both then refresh the
 * repository UI for the current view selection and resynchronize styles with the theme resolution
 * service.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Styles;

namespace VisualStyleBuilder.Design
{
    public class RemoveRepositoryItemBatchHistoryAction : VsbHistoryAction
    {
        AddRemoveRepositoryItemBatchCommandContext context;

        public RemoveRepositoryItemBatchHistoryAction(VsbMessage msg)
            :base(msg)
        {
            // Throws InvalidCastException if the message data is some other type.
            this.context = (AddRemoveRepositoryItemBatchCommandContext)msg.Data;
        }

        public override bool Undo()
        {
            // The single add message is sent for the whole batch, then each item's associations
            // are restored (a group is based on the item the theme's repository holds).
            this.PerformBatchOperation(MessageIds.ADD_REPOSITORY_ITEM_MESSAGE_ID, UndoAction);
            return base.Undo();
        }

        public override bool Redo()
        {
            this.PerformBatchOperation(MessageIds.REMOVE_REPOSITORY_ITEM_MESSAGE_ID, RedoAction);
            return base.Redo();
        }

        private void PerformBatchOperation(int messageId, Action<AddRemoveRepositoryItemCommandContext> action)
        {
            // The original sender is reused rather than this action.
            VsbMessage msg = new VsbMessage(messageId, this.context, this.Message.Sender);
            VSBApplication.Instance.DispatchMessage(msg);

            foreach (AddRemoveRepositoryItemCommandContext ctx in this.context.Items)
            {
                action(ctx);
            }

            VSBApplication.Instance.RefreshRepositoryUIForState(VSBApplication.Instance.ViewSelection);

            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
        }

        private void UndoAction(AddRemoveRepositoryItemCommandContext context)
        {
            // Items with no recorded associations are re-added by the batch message only.
            if( context.AssociationInfo == null )
            {
                return;
            }

            foreach(var pair in context.AssociationInfo)
            {
                foreach (PropertySettingGroup group in pair.Value)
                {
                    // Each group is linked to the item's repository item before being registered
                    // with the stylesheet keyed by pair.Key.
                    StylesheetHelper.Instance.AssociateRepositoryItemWithGroup(group, context.RepositoryItem.RepositoryItem);
                    StylesheetHelper.Instance.RegisterGroupWithStylesheet(pair.Key, group);
                }
            }
        }

        private void RedoAction(AddRemoveRepositoryItemCommandContext context)
        {
        }
    }
}
