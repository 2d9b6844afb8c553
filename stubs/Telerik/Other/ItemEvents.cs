// Stand-in for the item-change notification of the control library's item collections
// (Telerik.WinControls): which item changed in which collection, and how.
using System;

namespace Telerik.WinControls
{
    public delegate void ItemChangedDelegate(RadItemCollection changed, RadItem target, ItemsChangeOperation operation);

    public partial class RadItemOwnerCollection
    {
        /// <summary>The item types the collection is meant to hold.</summary>
        public Type[] ItemTypes { get; set; }

        public event ItemChangedDelegate ItemsChanged;

        /// <summary>Raises ItemsChanged; the collection calls it when an item is inserted or removed.</summary>
        protected internal void OnItemsChanged(RadItem target, ItemsChangeOperation operation)
        {
            this.ItemsChanged?.Invoke(this, target, operation);
        }
    }
}
