/*
 * Holds a batch of add/remove repository item command contexts as one object, handing the same
 * sequence back through Items.
 */
using System.Collections.Generic;
using VisualStyleBuilder.Design;

namespace VisualStyleBuilder.Design
{
    class AddRemoveRepositoryItemBatchCommandContext
    {
        IEnumerable<AddRemoveRepositoryItemCommandContext> items;

        public AddRemoveRepositoryItemBatchCommandContext(IEnumerable<AddRemoveRepositoryItemCommandContext> items)
        {
            // The sequence reference is stored as given, with no copy or null check.
            this.items = items;
        }

        public IEnumerable<AddRemoveRepositoryItemCommandContext> Items => this.items;
    }
}
