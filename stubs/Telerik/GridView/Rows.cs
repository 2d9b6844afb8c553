// Stand-in for the grid's rows, cells, groups and summaries of the control library (Telerik.WinControls.UI).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class GridViewRowInfo
    {
        internal GridViewRowInfo(GridViewTemplate template) { ViewTemplate = template; Cells = new GridViewCellInfoCollection(this); }
        public GridViewTemplate ViewTemplate { get; }
        public object DataBoundItem { get; internal set; }
        public GridViewCellInfoCollection Cells { get; }
        public int Index => ViewTemplate.Rows.IndexOf(this);
        private bool isVisible = true;
        /// <summary>Whether the row is shown; a change redraws its grid.</summary>
        public bool IsVisible
        {
            get => isVisible;
            set { if (isVisible != value) { isVisible = value; ViewTemplate.Owner?.BeginInvokeRefresh(); } }
        }
        public bool IsSelected { get; set; }
        /// <summary>Whether the row is its grid's current row; setting it makes the row current.</summary>
        public bool IsCurrent
        {
            get => ViewTemplate.Owner?.CurrentRow == this;
            set { if (value && ViewTemplate.Owner != null) ViewTemplate.Owner.CurrentRow = this; }
        }
        public GridViewRowInfo Parent { get; internal set; }
        public List<GridViewRowInfo> ChildRows { get; } = new List<GridViewRowInfo>();
    }

    public partial class GridViewDataRowInfo : GridViewRowInfo
    {
        internal GridViewDataRowInfo(GridViewTemplate template, object item) : base(template) { DataBoundItem = item; }
    }

    /// <summary>A group header in the view; its rows are in ChildRows and Group.</summary>
    public partial class GridViewGroupRowInfo : GridViewRowInfo
    {
        internal GridViewGroupRowInfo(GridViewTemplate template, DataGroup group, int index) : base(template) { Group = group; groupIndex = index; }
        private readonly int groupIndex;
        public DataGroup Group { get; }
        public string HeaderText { get; set; }
        public new int Index => groupIndex;
    }

    public partial class GridViewSummaryRowInfo : GridViewRowInfo
    {
        internal GridViewSummaryRowInfo(GridViewTemplate template) : base(template) { }
    }

    public partial class DataGroup
    {
        internal DataGroup(object key, int level, List<GridViewRowInfo> rows) { Key = key; Level = level; Rows = rows; }
        public object Key { get; }
        public int Level { get; }
        public List<GridViewRowInfo> Rows { get; }
        public int ItemCount => Rows.Count;
        public string Header { get; internal set; }
    }

    public partial class GridViewSummaryItem
    {
        public GridViewSummaryItem() { }
        public GridViewSummaryItem(string name, string formatString, GridAggregateFunction aggregate) { Name = name; FormatString = formatString; Aggregate = aggregate; }
        public string Name { get; set; }
        public string FormatString { get; set; }
        public GridAggregateFunction Aggregate { get; set; }
    }

    public enum GridAggregateFunction { None, Count, Sum, Min, Max, Avg, First, Last }

    public partial class GridViewCellInfo
    {
        internal GridViewCellInfo(GridViewRowInfo row, GridViewDataColumn column) { RowInfo = row; ColumnInfo = column; }
        public GridViewRowInfo RowInfo { get; }
        public GridViewDataColumn ColumnInfo { get; }

        /// <summary>The bound item's member named by the column's FieldName (property, DataRowView column or dictionary key).</summary>
        public object Value
        {
            get
            {
                object item = RowInfo.DataBoundItem;
                string member = ColumnInfo.FieldName;
                if (item == null || string.IsNullOrEmpty(member)) return localValue;
                if (item is DataRowView view) return view.Row.Table.Columns.Contains(member) ? view[member] : null;
                if (item is IDictionary<string, object> dict) return dict.TryGetValue(member, out object v) ? v : null;
                return TypeDescriptor.GetProperties(item)[member]?.GetValue(item);
            }
            set
            {
                object item = RowInfo.DataBoundItem;
                PropertyDescriptor prop = item == null ? null : TypeDescriptor.GetProperties(item)[ColumnInfo.FieldName];
                if (prop == null) { localValue = value; return; }
                prop.SetValue(item, value == null || prop.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
            }
        }

        private object localValue;
    }

    public partial class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo row;
        private readonly Dictionary<GridViewDataColumn, GridViewCellInfo> cells = new Dictionary<GridViewDataColumn, GridViewCellInfo>();
        internal GridViewCellInfoCollection(GridViewRowInfo row) { this.row = row; }

        private GridViewCellInfo For(GridViewDataColumn column)
        {
            if (column == null) throw new ArgumentException("No such column");
            if (!cells.TryGetValue(column, out GridViewCellInfo cell)) cells[column] = cell = new GridViewCellInfo(row, column);
            return cell;
        }

        public GridViewCellInfo this[int index] => For(row.ViewTemplate.Columns[index]);
        public GridViewCellInfo this[string name] => For(row.ViewTemplate.Columns[name]);
        public int Count => row.ViewTemplate.Columns.Count;
        public IEnumerator<GridViewCellInfo> GetEnumerator() => row.ViewTemplate.Columns.Select(For).ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public delegate void GridViewCollectionChangingEventHandler(object sender, GridViewCollectionChangingEventArgs e);

    public partial class GridViewCollectionChangingEventArgs : CancelEventArgs
    {
        public GridViewCollectionChangingEventArgs(NotifyCollectionChangedAction action) { Action = action; }
        public NotifyCollectionChangedAction Action { get; }
    }

    /// <summary>The bound rows, in source order.</summary>
    public partial class GridViewRowCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        internal GridViewRowCollection() : base(new List<GridViewRowInfo>()) { }
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event GridViewCollectionChangingEventHandler CollectionChanging;

        /// <summary>
        /// Reset is the only way this stub fills the rows. It replaces them all and raises one
        /// Reset change, which a CollectionChanging handler may cancel. Unlike the library's row
        /// collection, this one has no Add or Remove for callers.
        /// </summary>
        internal void Reset(IEnumerable<GridViewRowInfo> rows)
        {
            GridViewCollectionChangingEventArgs changing = new GridViewCollectionChangingEventArgs(NotifyCollectionChangedAction.Reset);
            CollectionChanging?.Invoke(this, changing);
            if (changing.Cancel) return;
            Items.Clear();
            foreach (GridViewRowInfo row in rows) Items.Add(row);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
