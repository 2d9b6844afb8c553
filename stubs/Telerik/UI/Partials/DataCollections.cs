// Stand-in for the data-item collections of the Telerik.WinControls.UI controls (list items, tree
// nodes, list-view items, chart points): typed lists with the Add forms the designer calls.
using System.Windows.Forms;
using Telerik.Charting;

namespace Telerik.WinControls.UI
{
    public partial class RadListDataItemCollection : RadCollection<RadListDataItem>
    {
        /// <summary>Adds an item showing the text.</summary>
        public RadListDataItem Add(string text)
        {
            RadListDataItem item = new RadListDataItem(text);
            this.Add(item);
            return item;
        }
    }

    public partial class RadTreeNodeCollection : RadCollection<RadTreeNode>
    {
        public RadTreeNode Add(string text)
        {
            RadTreeNode node = new RadTreeNode(text);
            this.Add(node);
            return node;
        }
    }

    public partial class ListViewDataItemCollection : RadCollection<ListViewDataItem>
    {
        public ListViewDataItem Add(params string[] values)
        {
            ListViewDataItem item = new ListViewDataItem(values);
            this.Add(item);
            return item;
        }
    }

    /// <summary>A list-view row: its text is the first value.</summary>
    public partial class ListViewDataItem
    {
        public ListViewDataItem(string[] values)
        {
            this.Values = values;
            this.Text = values.Length > 0 ? values[0] : string.Empty;
        }

        public string[] Values { get; }

        public string Text { get; set; }

        public ListViewDataItemGroup Group { get; set; }
    }

    public partial class StepProgressItemCollection : RadCollection<StepProgressItem>
    {
        public StepProgressItem Last => this.Count > 0 ? this[this.Count - 1] : null;
    }

    /// <summary>Elements kept in a typed list that also puts them under the owner element.</summary>
    public partial class RadElementOwnerCollection<T> : RadCollection<T> where T : RadElement
    {
        private readonly RadElement owner;

        public RadElementOwnerCollection(RadElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.owner.Children.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            this.owner.Children.Remove(this[index]);
            base.RemoveItem(index);
        }
    }

    /// <summary>Controls kept in a control's child list as they are added (split panels, pages).</summary>
    public partial class ControlItemCollection<T> : RadCollection<T> where T : Control
    {
        private readonly Control owner;

        public ControlItemCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            this.owner.Controls.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            this.owner.Controls.Remove(this[index]);
            base.RemoveItem(index);
        }
    }
}
