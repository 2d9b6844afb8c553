/*
 * Adds every repository item in a batch context. For each entry, in batch order, it first
 * registers the underlying style repository with the stylesheet helper and then appends the item's
 * view model to the application's repository binding list. The result comes from the base
 * ExecuteCore.
 */
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Properties;

namespace VisualStyleBuilder.Design
{
    public class AddRepositoryItemCommand : VsbCommandBase
    {
        public AddRepositoryItemCommand() : base(CommandID.AddRepositoryItem)
        {
        }

        protected override bool ExecuteCore(object context)
        {
            AddRemoveRepositoryItemBatchCommandContext batch = context as AddRemoveRepositoryItemBatchCommandContext;

            IEnumerator<AddRemoveRepositoryItemCommandContext> contextEnumerator = batch.Items.GetEnumerator();

            while (contextEnumerator.MoveNext())
            {
                AddRemoveRepositoryItemCommandContext addRepCtx = contextEnumerator.Current;
                StylesheetHelper.Instance.RegisterRepositoryItem(addRepCtx.RepositoryItem.RepositoryItem);

                VSBApplication.Instance.ViewModel.RepositoryBindingList.Add(addRepCtx.RepositoryItem);
            }
            
            return base.ExecuteCore(context);
        }
    }
}
