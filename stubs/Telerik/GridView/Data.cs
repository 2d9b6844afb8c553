// Stand-in for the control library's data layer used by the grid (Telerik.WinControls.Data):
// sort and group descriptors, the group predicate and collection-change notifications;
// and for the expression context of Telerik.Data.Expressions.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Telerik.WinControls.Data
{
    public delegate object GroupPredicate<T>(T item, int level);

    public enum NotifyCollectionChangedAction { Add, Remove, Replace, Move, Reset, Batch, ItemChanging, ItemChanged, PropertyChanged, Undefined }

    public partial class NotifyCollectionChangedEventArgs : EventArgs
    {
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action) { Action = action; }
        public NotifyCollectionChangedAction Action { get; }
    }

    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);

    /// <summary>Orders or groups by one property; PropertyIndex is the column's index in the owning grid (-1 when none).</summary>
    public partial class SortDescriptor
    {
        public SortDescriptor() { }
        public SortDescriptor(string propertyName, ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
        public int PropertyIndex { get; internal set; } = -1;
    }

    /// <summary>A list that tells its owner when it changes.</summary>
    public partial class ChangeNotifyingCollection<T> : Collection<T>
    {
        public event EventHandler Changed;
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public partial class SortDescriptorCollection : ChangeNotifyingCollection<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction) => Add(new SortDescriptor(propertyName, direction));
        public bool Contains(string propertyName) => this.Any(d => d.PropertyName == propertyName);
    }

    /// <summary>One grouping level: rows share a group when all its GroupNames give equal values.</summary>
    public partial class GroupDescriptor
    {
        public GroupDescriptor() { }
        /// <summary>Groups by the named columns (a comma-separated list).</summary>
        public GroupDescriptor(string propertyNames)
        {
            foreach (string name in propertyNames.Split(','))
                if (name.Trim().Length > 0) GroupNames.Add(new SortDescriptor(name.Trim(), ListSortDirection.Ascending));
        }
        public SortDescriptorCollection GroupNames { get; } = new SortDescriptorCollection();
    }

    public partial class GroupDescriptorCollection : ChangeNotifyingCollection<GroupDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction)
        {
            GroupDescriptor descriptor = new GroupDescriptor();
            descriptor.GroupNames.Add(new SortDescriptor(propertyName, direction));
            Add(descriptor);
        }
    }
}

namespace Telerik.Data.Expressions
{
    /// <summary>Holds the functions grid expressions may call; subclasses add their own public methods.</summary>
    public partial class ExpressionContext
    {
        public static ExpressionContext Context { get; set; } = new ExpressionContext();
    }
}
