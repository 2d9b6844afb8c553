// Stand-in additions to the grid of Telerik.WinControls.UI (base part in stubs/Telerik/GridView)
// for the theme designer's grids: input behaviors that see the hosted view's keys and mouse, the
// cell element kinds the designer derives from (data, command, image and detail view cells, data
// and detail rows), command columns, the create-cell event arguments, details rows, and filter
// descriptors (rows not matching every descriptor are hidden).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Data
{
    /// <summary>Keeps the rows whose value of the property matches the value by the operator.</summary>
    public partial class FilterDescriptor
    {
        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            this.PropertyName = propertyName;
            this.Operator = filterOperator;
            this.Value = value;
        }

        public string PropertyName { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }

        internal bool Matches(object value)
        {
            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
            string wanted = Convert.ToString(this.Value, CultureInfo.CurrentCulture) ?? string.Empty;
            switch (this.Operator)
            {
                case FilterOperator.IsEqualTo: return string.Equals(text, wanted, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsNotEqualTo: return !string.Equals(text, wanted, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.Contains: return text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.NotContains: return text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.StartsWith: return text.StartsWith(wanted, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith: return text.EndsWith(wanted, StringComparison.CurrentCultureIgnoreCase);
                default: return true;
            }
        }
    }

    /// <summary>The filters of a grid; every change re-filters its rows.</summary>
    public partial class FilterDescriptorCollection : Collection<FilterDescriptor>
    {
        private readonly Action changed;

        internal FilterDescriptorCollection(Action changed)
        {
            this.changed = changed;
        }

        protected override void InsertItem(int index, FilterDescriptor item)
        {
            base.InsertItem(index, item);
            this.changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            this.changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.changed();
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Handles the keys and mouse of a grid; returning true marks the input as handled.</summary>
    public partial class BaseGridBehavior
    {
        public RadGridView GridControl { get; private set; }

        public virtual void Initialize(RadGridView gridControl)
        {
            this.GridControl = gridControl;
        }

        /// <summary>A key pressed down; ProcessKeyDown passes it here.</summary>
        public virtual bool ProcessKey(KeyEventArgs keys) => false;

        public virtual bool ProcessKeyDown(KeyEventArgs keys) => this.ProcessKey(keys);

        public virtual bool ProcessKeyPress(KeyPressEventArgs keys) => false;

        public virtual bool ProcessKeyUp(KeyEventArgs keys) => false;

        public virtual bool OnMouseDown(MouseEventArgs e) => false;

        public virtual bool OnMouseUp(MouseEventArgs e) => false;

        public virtual bool OnMouseDoubleClick(MouseEventArgs e) => false;

        public virtual bool OnMouseWheel(MouseEventArgs e) => false;
    }

    public partial class RadGridView
    {
        private BaseGridBehavior gridBehavior;
        private FilterDescriptorCollection filterDescriptors;

        /// <summary>The behavior the hosted view's keys and mouse go to.</summary>
        public BaseGridBehavior GridBehavior
        {
            get
            {
                if (this.gridBehavior == null)
                {
                    this.GridBehavior = new BaseGridBehavior();
                }

                return this.gridBehavior;
            }
            set
            {
                if (this.gridBehavior == null)
                {
                    this.view.KeyDown += (sender, e) => e.Handled = this.gridBehavior.ProcessKeyDown(e) || e.Handled;
                    this.view.KeyPress += (sender, e) => e.Handled = this.gridBehavior.ProcessKeyPress(e) || e.Handled;
                    this.view.KeyUp += (sender, e) => e.Handled = this.gridBehavior.ProcessKeyUp(e) || e.Handled;
                    this.view.MouseDown += (sender, e) => this.gridBehavior.OnMouseDown(e);
                    this.view.MouseUp += (sender, e) => this.gridBehavior.OnMouseUp(e);
                    this.view.MouseDoubleClick += (sender, e) => this.gridBehavior.OnMouseDoubleClick(e);
                    this.view.MouseWheel += (sender, e) => this.gridBehavior.OnMouseWheel(e);

                    // The behavior finds rows by their elements' bounds and drags them with the
                    // grid's own mouse moves; drops on the view are the grid's when it allows them.
                    this.view.RowPostPaint += (sender, e) => this.PlaceRowElement(e.RowIndex, e.RowBounds);
                    this.view.MouseMove += (sender, e) => this.OnMouseMove(e);
                    this.view.AllowDrop = true;
                    this.view.DragEnter += (sender, e) => { if (this.AllowDrop) this.OnDragEnter(e); };
                    this.view.DragOver += (sender, e) => { if (this.AllowDrop) this.OnDragOver(e); };
                    this.view.DragDrop += (sender, e) => { if (this.AllowDrop) this.OnDragDrop(e); };
                }

                this.gridBehavior = value ?? new BaseGridBehavior();
                this.gridBehavior.Initialize(this);
            }
        }

        /// <summary>
        /// A row painted by the view: its element takes the bounds it is shown at, and the
        /// elements above it the grid's area, so a point of the grid finds the row element.
        /// </summary>
        private void PlaceRowElement(int index, Rectangle bounds)
        {
            GridViewRowInfo row = index >= 0 && index < this.view.Rows.Count ? this.view.Rows[index].Tag as GridViewRowInfo : null;
            GridRowElement element = row != null ? this.TableElement.GetRowElement(row) : null;
            if (element == null)
            {
                return;
            }

            bounds.Offset(this.view.Location);
            for (RadElement parent = element.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.Bounds != this.ClientRectangle)
                {
                    parent.Bounds = this.ClientRectangle;
                }
            }

            if (element.Bounds != bounds)
            {
                element.Bounds = bounds;
            }
        }

        /// <summary>The filters; a row is shown only when it matches all of them.</summary>
        public FilterDescriptorCollection FilterDescriptors => this.filterDescriptors ?? (this.filterDescriptors = new FilterDescriptorCollection(this.ApplyFilters));

        /// <summary>Raised for each cell a row element shows, so a handler can supply its own cell element.</summary>
        public event GridViewCreateCellEventHandler CreateCell;

        private void ApplyFilters()
        {
            foreach (GridViewRowInfo row in this.Rows)
            {
                row.IsVisible = this.FilterDescriptors.All(f => f.Matches(this.MasterTemplate.CellValue(row, f.PropertyName)));
            }

            this.RefreshView();
        }
    }

    public partial class GridCellElement
    {
        /// <summary>A cell of the column in the row the row element shows.</summary>
        public GridCellElement(GridViewColumn column, GridRowElement row)
            : this(column as GridViewDataColumn, row?.RowInfo)
        {
        }

        /// <summary>The grid showing the cell.</summary>
        public RadGridView GridControl => this.RowInfo?.ViewTemplate?.Owner ?? this.ElementTree?.Control as RadGridView;
    }

    public partial class GridDataCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row)
            : this(column as GridViewDataColumn, row?.RowInfo)
        {
        }
    }

    /// <summary>A cell showing a button; a command column's default text is the button's text when it uses it.</summary>
    public partial class GridCommandCellElement : GridDataCellElement
    {
        public GridCommandCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            GridViewCommandColumn commandColumn = column as GridViewCommandColumn;
            this.CommandButton = this.AddPart(new RadButtonElement
            {
                Text = commandColumn != null && commandColumn.UseDefaultText ? commandColumn.DefaultText : Convert.ToString(this.Value, CultureInfo.CurrentCulture),
            });
        }

        public RadButtonElement CommandButton { get; }
    }

    /// <summary>A cell showing its value as an image.</summary>
    public partial class GridImageCellElement : GridDataCellElement
    {
        public GridImageCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.SetContentCore(this.Value);
        }

        /// <summary>Shows the value: an image as the cell's image.</summary>
        protected virtual void SetContentCore(object value)
        {
            this.Image = value as Image;
        }
    }

    /// <summary>The cell of a details row: hosts the child table of the row it details.</summary>
    public partial class GridDetailViewCellElement : GridDataCellElement
    {
        public GridDetailViewCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.ChildTableElement = this.AddPart(new GridTableElement());
        }

        public GridTableElement ChildTableElement { get; }

        /// <summary>The data row the details belong to.</summary>
        public GridViewRowInfo HierarchyRow => (this.RowInfo as GridViewDetailsRowInfo)?.Owner ?? this.RowInfo;
    }

    public partial class GridDataRowElement : GridRowElement
    {
        public GridDataRowElement(GridViewRowInfo rowInfo)
            : base(rowInfo)
        {
        }
    }

    /// <summary>The row element of a details row, whose one cell hosts the details.</summary>
    public partial class GridDetailViewRowElement : GridRowElement
    {
        public GridDetailViewRowElement(GridViewRowInfo rowInfo)
            : base(rowInfo)
        {
        }

        public GridDetailViewCellElement ContentCell => this.VisualCells.OfType<GridDetailViewCellElement>().FirstOrDefault();
    }

    /// <summary>The row under a data row that shows its details.</summary>
    public partial class GridViewDetailsRowInfo : GridViewRowInfo
    {
        internal GridViewDetailsRowInfo(GridViewTemplate template, GridViewRowInfo owner)
            : base(template)
        {
            this.Owner = owner;
        }

        public GridViewRowInfo Owner { get; }
    }

    /// <summary>A column of buttons.</summary>
    public partial class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn()
        {
        }

        public GridViewCommandColumn(string uniqueName)
        {
            this.Name = uniqueName;
        }

        public GridViewCommandColumn(string uniqueName, string fieldName)
            : this(uniqueName)
        {
            this.FieldName = fieldName;
        }

        /// <summary>The text every button shows when UseDefaultText is set.</summary>
        public string DefaultText { get; set; }

        public bool UseDefaultText { get; set; }
    }

    public partial class GridViewCreateCellEventArgs : EventArgs
    {
        public GridViewCreateCellEventArgs(GridRowElement row, GridViewColumn column, Type cellType)
        {
            this.Row = row;
            this.Column = column;
            this.CellType = cellType;
        }

        public GridRowElement Row { get; }

        public GridViewColumn Column { get; }

        /// <summary>The kind of cell to make; a handler may name another.</summary>
        public Type CellType { get; set; }

        /// <summary>The cell to use instead; none keeps the grid's own.</summary>
        public GridCellElement CellElement { get; set; }
    }

    public delegate void GridViewCreateCellEventHandler(object sender, GridViewCreateCellEventArgs e);

    /// <summary>How equal neighbouring cell values are merged.</summary>
    public enum MergeCellsMode
    {
        None,
        Vertical,
        Horizontal,
    }

    public partial class RadGridView
    {
        /// <summary>Which equal neighbouring values of columns allowing it are shown as one cell.</summary>
        public MergeCellsMode MergeCellsMode { get; set; }
    }

    public partial class GridViewDataColumn
    {
        /// <summary>Whether the column is the grid's current column; setting it makes it current.</summary>
        public bool IsCurrent
        {
            get { return this.OwnerTemplate?.Owner != null && this.OwnerTemplate.Owner.CurrentColumn == this; }
            set
            {
                if (value && this.OwnerTemplate?.Owner != null)
                {
                    this.OwnerTemplate.Owner.CurrentColumn = this;
                }
            }
        }
    }

    /// <summary>The cell of a group row that expands or collapses the group.</summary>
    public partial class GridGroupExpanderCellElement : GridCellElement
    {
        public GridGroupExpanderCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.Expander = this.AddPart(new LightVisualElement());
        }

        /// <summary>The expander sign.</summary>
        public LightVisualElement Expander { get; }
    }

    /// <summary>A column of links.</summary>
    public partial class GridViewHyperlinkColumn : GridViewDataColumn
    {
        public GridViewHyperlinkColumn(string uniqueName)
        {
            this.Name = uniqueName;
            this.FieldName = uniqueName;
        }
    }

    /// <summary>A column edited with a calculator.</summary>
    public partial class GridViewCalculatorColumn : GridViewDataColumn
    {
        public GridViewCalculatorColumn(string uniqueName)
        {
            this.Name = uniqueName;
            this.FieldName = uniqueName;
        }
    }

    /// <summary>A column of colors.</summary>
    public partial class GridViewColorColumn : GridViewDataColumn
    {
        public GridViewColorColumn(string uniqueName)
        {
            this.Name = uniqueName;
            this.FieldName = uniqueName;
        }
    }

    /// <summary>A column of file paths with a browse button.</summary>
    public partial class GridViewBrowseColumn : GridViewDataColumn
    {
        public GridViewBrowseColumn(string uniqueName)
        {
            this.Name = uniqueName;
            this.FieldName = uniqueName;
        }
    }

    /// <summary>A column of ratings.</summary>
    public partial class GridViewRatingColumn : GridViewDataColumn
    {
        public GridViewRatingColumn(string uniqueName)
        {
            this.Name = uniqueName;
            this.FieldName = uniqueName;
        }
    }

    /// <summary>A combo box column whose drop-down shows a grid of the items.</summary>
    public partial class GridViewMultiComboBoxColumn : GridViewComboBoxColumn
    {
        public GridViewMultiComboBoxColumn(string uniqueName, string fieldName)
            : base(uniqueName, fieldName)
        {
        }
    }

    public partial class GridViewAutoGeneratingColumnEventArgs : EventArgs
    {
        public GridViewAutoGeneratingColumnEventArgs(GridViewDataColumn column)
        {
            this.Column = column;
        }

        /// <summary>The generated column; a handler may put another column in its place.</summary>
        public GridViewDataColumn Column { get; set; }
    }

    public delegate void GridViewAutoGeneratingColumnEventHandler(object sender, GridViewAutoGeneratingColumnEventArgs e);

    public partial class GridViewColumn
    {
        /// <summary>Whether the column was given a name (columns generated from the data source only have a field name).</summary>
        internal bool HasOwnName => this.name != null;
    }

    public partial class RadGridView
    {
        private GridViewAutoGeneratingColumnEventHandler autoGeneratingColumn;
        private System.Collections.Generic.HashSet<GridViewDataColumn> knownColumns;

        /// <summary>Raised for each column generated from the data source; the handler may replace it.</summary>
        public event GridViewAutoGeneratingColumnEventHandler AutoGeneratingColumn
        {
            add
            {
                if (this.knownColumns == null)
                {
                    this.knownColumns = new System.Collections.Generic.HashSet<GridViewDataColumn>(this.Columns);
                    this.Columns.Changed += (sender, e) => this.ReportGeneratedColumns();
                }

                this.autoGeneratingColumn += value;
            }
            remove { this.autoGeneratingColumn -= value; }
        }

        private void ReportGeneratedColumns()
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                GridViewDataColumn column = this.Columns[i];
                if (!this.knownColumns.Add(column) || column.HasOwnName || column.GetType() != typeof(GridViewTextBoxColumn))
                {
                    continue;
                }

                GridViewAutoGeneratingColumnEventArgs args = new GridViewAutoGeneratingColumnEventArgs(column);
                this.autoGeneratingColumn?.Invoke(this, args);
                if (args.Column != null && args.Column != column)
                {
                    args.Column.OwnerTemplate = this.MasterTemplate;
                    this.knownColumns.Add(args.Column);
                    this.Columns[i] = args.Column;
                }
            }
        }
    }
}
