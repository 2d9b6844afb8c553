/*
 * Removes each repository item in a batch. It unregisters the item from the stylesheet helper,
 * with its associations if requested, and drops it from the bound repository list. The context
 * must be an AddRemoveRepositoryItemBatchCommandContext, since the direct cast throws on any other
 * type.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls.Styles;

    public class RemoveRepositoryItemCommand : VsbCommandBase
    {
        public RemoveRepositoryItemCommand()
            : base(CommandID.RemoveRepositoryItem)
        {
        }

        protected override bool ExecuteCore(object context)
        {
            AddRemoveRepositoryItemBatchCommandContext batchContext = (AddRemoveRepositoryItemBatchCommandContext)context;
            foreach (AddRemoveRepositoryItemCommandContext item in batchContext.Items)
            {
                StylesheetHelper.Instance.UnregisterRepositoryItem(item.RepositoryItem.RepositoryItem, item.RemoveAssociations);
                VSBApplication.Instance.ViewModel.RepositoryBindingList.Remove(item.RepositoryItem);
            }
            
            return true;
        }
    }
}
