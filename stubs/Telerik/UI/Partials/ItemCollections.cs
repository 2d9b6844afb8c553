// Stand-in for the library's item collections: a RadItem list that puts its items into the element
// tree of the element owning it (a disposed item leaves it), and a plain typed list for data items,
// pages, nodes and points.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public partial class RadItemCollection : Collection<RadItem>
    {
        public void AddRange(params RadItem[] items)
        {
            foreach (RadItem item in items)
            {
                this.Add(item);
            }
        }

        public RadItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }

    /// <summary>Items that also become children of the owner element, so walks of the tree meet them.</summary>
    public partial class RadItemOwnerCollection : RadItemCollection
    {
        public RadItemOwnerCollection()
        {
        }

        public RadItemOwnerCollection(RadElement owner)
        {
            this.Owner = owner;
        }

        public RadElement Owner { get; set; }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            this.Owner?.Children.Add(item);
            item.Disposed += this.OnItemDisposed;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Disposed -= this.OnItemDisposed;
            this.Owner?.Children.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (RadItem item in this)
            {
                item.Disposed -= this.OnItemDisposed;
                this.Owner?.Children.Remove(item);
            }

            base.ClearItems();
        }

        /// <summary>An item disposed while in the collection is taken out of it.</summary>
        private void OnItemDisposed(object sender, System.EventArgs e)
        {
            this.Remove((RadItem)sender);
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>A typed list of the data objects a control holds (list items, nodes, pages, points).</summary>
    public partial class RadCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                this.Add(item);
            }
        }
    }
}
