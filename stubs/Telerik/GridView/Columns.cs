// Stand-in for the grid columns, column groups, view definitions and conditional formatting of the
// control library (Telerik.WinControls.UI).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public partial class GridViewColumn : RadObject
    {
        public static RadProperty IsVisibleProperty = RadProperty.Register("IsVisible", typeof(bool), typeof(GridViewColumn), new RadPropertyMetadata(true));

        private string name;

        public GridViewColumn() { ConditionalFormattingObjectList.Changed += (s, e) => OwnerTemplate?.Owner?.RefreshView(); }

        /// <summary>Defaults to FieldName, so columns bound by field are found by that name.</summary>
        public string Name { get => name ?? FieldName; set => name = value; }
        public string HeaderText { get; set; } = string.Empty;
        public bool ReadOnly { get; set; }
        /// <summary>Showing or hiding a column (unless a RadPropertyChanging handler cancels it) redraws the grid that holds it.</summary>
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsVisibleProperty) OwnerTemplate?.Owner?.RefreshView();
        }
        public int Width { get; set; } = 100;
        public int MinWidth { get; set; } = 20;
        public object Tag { get; set; }
        public virtual string FieldName { get; set; } = string.Empty;
        public int Index => OwnerTemplate?.Columns.IndexOf(this as GridViewDataColumn) ?? -1;
        public GridViewTemplate OwnerTemplate { get; internal set; }
        public ConditionalFormattingObjectCollection ConditionalFormattingObjectList { get; } = new ConditionalFormattingObjectCollection();
    }

    public partial class GridViewDataColumn : GridViewColumn
    {
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider FormatInfo { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public Type DataType { get; set; } = typeof(object);

        /// <summary>The text a cell shows: FormatString applied with FormatInfo, else the value's own text.</summary>
        public virtual string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            return string.IsNullOrEmpty(FormatString) ? Convert.ToString(value, FormatInfo) : string.Format(FormatInfo, FormatString, value);
        }
    }

    public partial class GridViewTextBoxColumn : GridViewDataColumn
    {
        public bool WrapText { get; set; }
    }

    public partial class GridViewDateTimeColumn : GridViewDataColumn { }

    public partial class GridViewDecimalColumn : GridViewDataColumn
    {
        public int DecimalPlaces { get; set; } = 2;
        public bool ThousandsSeparator { get; set; }
    }

    /// <summary>Shows the DisplayMember of the DataSource item whose ValueMember equals the cell value.</summary>
    public partial class GridViewComboBoxColumn : GridViewDataColumn
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        public override string FormatValue(object value)
        {
            if (DataSource is System.Collections.IEnumerable items && !string.IsNullOrEmpty(ValueMember))
                foreach (object item in items)
                    if (Equals(Member(item, ValueMember), value) || Convert.ToString(Member(item, ValueMember)) == Convert.ToString(value))
                        return Convert.ToString(Member(item, DisplayMember ?? ValueMember));
            return base.FormatValue(value);
        }

        private static object Member(object item, string member) => item?.GetType().GetProperty(member)?.GetValue(item);
    }

    public partial class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        internal GridViewColumnCollection(GridViewTemplate owner) { Owner = owner; }
        public GridViewTemplate Owner { get; }
        public event EventHandler Changed;

        public GridViewDataColumn this[string name] => this.FirstOrDefault(c => c.Name == name);
        public bool Contains(string name) => this.Any(c => c.Name == name);
        public int IndexOf(string name) => this.ToList().FindIndex(c => c.Name == name);
        public void AddRange(params GridViewDataColumn[] columns) { foreach (GridViewDataColumn c in columns) Add(c); }

        public void Move(int oldIndex, int newIndex)
        {
            GridViewDataColumn column = Items[oldIndex];
            Items.RemoveAt(oldIndex);
            Items.Insert(newIndex, column);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, GridViewDataColumn item) { item.OwnerTemplate = Owner; base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { Items[index].OwnerTemplate = null; base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { foreach (GridViewDataColumn c in Items) c.OwnerTemplate = null; base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public partial interface IGridViewDefinition { }

    public partial class TableViewDefinition : IGridViewDefinition { }

    /// <summary>Column headers arranged in named groups, each with rows of column names.</summary>
    public partial class ColumnGroupsViewDefinition : IGridViewDefinition
    {
        public GridViewColumnGroupCollection ColumnGroups { get; } = new GridViewColumnGroupCollection();

        /// <summary>The group path above a column, outermost first (empty when the column is in no group).</summary>
        public List<GridViewColumnGroup> FindGroupPath(string columnName)
        {
            foreach (GridViewColumnGroup group in ColumnGroups)
            {
                List<GridViewColumnGroup> path = group.FindPath(columnName);
                if (path != null) return path;
            }
            return new List<GridViewColumnGroup>();
        }
    }

    public partial class GridViewColumnGroup
    {
        public GridViewColumnGroup() { }
        public GridViewColumnGroup(string text) { Text = text; }
        public GridViewColumnGroup(string text, string name) { Text = text; Name = name; }
        public string Text { get; set; }
        public string Name { get; set; }
        public bool ShowHeader { get; set; } = true;
        public GridViewColumnGroupCollection Groups { get; } = new GridViewColumnGroupCollection();
        public List<GridViewColumnGroupRow> Rows { get; } = new List<GridViewColumnGroupRow>();

        internal List<GridViewColumnGroup> FindPath(string columnName)
        {
            if (Rows.Any(r => r.ColumnNames.Contains(columnName))) return new List<GridViewColumnGroup> { this };
            foreach (GridViewColumnGroup child in Groups)
            {
                List<GridViewColumnGroup> path = child.FindPath(columnName);
                if (path != null) { path.Insert(0, this); return path; }
            }
            return null;
        }
    }

    public partial class GridViewColumnGroupCollection : Collection<GridViewColumnGroup>
    {
        public GridViewColumnGroup this[string name] => this.FirstOrDefault(g => g.Name == name);
        public bool Contains(string name) => this.Any(g => g.Name == name);
    }

    public partial class GridViewColumnGroupRow
    {
        public List<string> ColumnNames { get; } = new List<string>();
    }

    public partial class BaseFormattingObject
    {
        public string Name { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public Color CellForeColor { get; set; } = Color.Empty;
        public Color CellBackColor { get; set; } = Color.Empty;
        public Color RowForeColor { get; set; } = Color.Empty;
        public Color RowBackColor { get; set; } = Color.Empty;
    }

    /// <summary>Applies its colours to rows for which Expression (DataColumn expression syntax over column names) is true.</summary>
    public partial class ExpressionFormattingObject : BaseFormattingObject
    {
        public ExpressionFormattingObject() { }
        public ExpressionFormattingObject(string name, string expression, bool applyToRow) { Name = name; Expression = expression; ApplyToRow = applyToRow; }
        public string Expression { get; set; }
    }

    public partial class ConditionalFormattingObjectCollection : ChangeNotifyingCollection<BaseFormattingObject> { }
}
