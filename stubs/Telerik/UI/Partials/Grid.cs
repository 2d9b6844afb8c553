// Stand-in additions to the grid of Telerik.WinControls.UI (whose base part lives in
// stubs/Telerik/GridView) for the theme designer's grids: read-only, multi-select, column reorder
// and alternating rows passed to the hosted grid view; template options (child templates keep their
// own values, the master template's follow the control's); update brackets; the current-row,
// cell double-click, cell validating and cell value changed events raised from the hosted view;
// table element updates, scrolling and row/cell element lookup.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>What changed, for a table element update.</summary>
    public enum GridUINotifyAction
    {
        Reset,
        SafeReset,
        StateChanged,
    }

    public partial class CurrentRowChangedEventArgs : EventArgs
    {
        public CurrentRowChangedEventArgs(GridViewRowInfo oldRow, GridViewRowInfo currentRow)
        {
            this.OldRow = oldRow;
            this.CurrentRow = currentRow;
        }

        public GridViewRowInfo OldRow { get; }

        public GridViewRowInfo CurrentRow { get; }
    }

    public delegate void CurrentRowChangedEventHandler(object sender, CurrentRowChangedEventArgs e);

    public partial class CellValidatingEventArgs : CancelEventArgs
    {
        public CellValidatingEventArgs(GridViewRowInfo row, GridViewDataColumn column, object value)
        {
            this.Row = row;
            this.Column = column;
            this.Value = value;
        }

        public GridViewRowInfo Row { get; }

        public GridViewDataColumn Column { get; }

        /// <summary>The value being committed.</summary>
        public object Value { get; }
    }

    public delegate void CellValidatingEventHandler(object sender, CellValidatingEventArgs e);

    public partial class RadGridView
    {
        private int updateCount;
        private bool enableAlternatingRowColor;
        private bool viewEventsHooked;
        private GridViewRowInfo reportedCurrentRow;
        private CurrentRowChangedEventHandler currentRowChanged;
        private GridViewCellEventHandler cellDoubleClick;
        private GridViewCellEventHandler cellValueChanged;
        private CellValidatingEventHandler cellValidating;

        public bool ReadOnly
        {
            get { return this.view.ReadOnly; }
            set { this.view.ReadOnly = value; }
        }

        public bool MultiSelect
        {
            get { return this.view.MultiSelect; }
            set { this.view.MultiSelect = value; }
        }

        public bool AllowColumnReorder
        {
            get { return this.view.AllowUserToOrderColumns; }
            set { this.view.AllowUserToOrderColumns = value; }
        }

        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>Whether every other row has a shaded background.</summary>
        public bool EnableAlternatingRowColor
        {
            get { return this.enableAlternatingRowColor; }
            set
            {
                this.enableAlternatingRowColor = value;
                this.view.AlternatingRowsDefaultCellStyle.BackColor = value ? SystemColors.ControlLight : Color.Empty;
            }
        }

        public int RowCount => this.Rows.Count;

        public bool IsInEditMode => this.view.IsCurrentCellInEditMode;

        public event CurrentRowChangedEventHandler CurrentRowChanged
        {
            add { this.HookViewEvents(); this.currentRowChanged += value; }
            remove { this.currentRowChanged -= value; }
        }

        public event GridViewCellEventHandler CellDoubleClick
        {
            add { this.HookViewEvents(); this.cellDoubleClick += value; }
            remove { this.cellDoubleClick -= value; }
        }

        /// <summary>Raised after an edited value is stored, with the cell element as sender when it is shown.</summary>
        public event GridViewCellEventHandler CellValueChanged
        {
            add { this.HookViewEvents(); this.cellValueChanged += value; }
            remove { this.cellValueChanged -= value; }
        }

        /// <summary>Raised before an edited value is stored; cancelling keeps the editor open.</summary>
        public event CellValidatingEventHandler CellValidating
        {
            add { this.HookViewEvents(); this.cellValidating += value; }
            remove { this.cellValidating -= value; }
        }

        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate() => this.EndUpdate(true);

        /// <summary>Ends an update; the outermost one rebuilds the view when notify is set.</summary>
        public void EndUpdate(bool notify)
        {
            this.updateCount = Math.Max(0, this.updateCount - 1);
            if (this.updateCount == 0)
            {
                this.MasterTemplate.BindIfPending();
                foreach (GridViewTemplate template in this.Templates)
                {
                    template.BindIfPending();
                }
            }

            if (this.updateCount == 0 && notify)
            {
                this.RefreshView();
            }
        }

        internal bool IsUpdating => this.updateCount > 0;

        /// <summary>A rebinding that dropped the current row leaves no current row.</summary>
        internal void ForgetCurrentRowIfGone()
        {
            if (this.currentRow != null && !this.Rows.Contains(this.currentRow))
            {
                this.currentRow = null;
            }
        }

        /// <summary>Commits the value being edited; false when validation kept the editor open.</summary>
        public bool EndEdit() => this.view.EndEdit();

        private void HookViewEvents()
        {
            if (this.viewEventsHooked)
            {
                return;
            }

            this.viewEventsHooked = true;
            this.reportedCurrentRow = this.CurrentRow;
            this.view.CurrentCellChanged += (sender, e) => this.ReportCurrentRow();

            // The rows the user selects in the view are the grid's selected rows.
            EventHandler takeSelection = (sender, e) =>
            {
                if (this.building)
                {
                    return;
                }

                foreach (DataGridViewRow viewRow in this.view.Rows)
                {
                    GridViewRowInfo row = viewRow.Tag as GridViewRowInfo;
                    if (row != null)
                    {
                        row.IsSelected = viewRow.Selected || viewRow.Cells.Cast<DataGridViewCell>().Any(c => c.Selected);
                    }
                }
            };
            this.view.SelectionChanged += takeSelection;

            // A click on a row selects it and makes it the current row, also when the view already
            // showed its cell as current and selected (a rebinding leaves the grid with no current
            // or selected row, and the view raises no SelectionChanged then).
            this.view.CellClick += (sender, e) =>
            {
                takeSelection(sender, e);
                GridViewRowInfo row = this.RowAt(e.RowIndex);
                if (row != null && row != this.currentRow)
                {
                    this.currentRow = row;
                    this.ReportCurrentRow();
                }
            };
            this.view.CellDoubleClick += (sender, e) =>
            {
                GridViewRowInfo row = this.RowAt(e.RowIndex);
                if (row != null)
                {
                    this.cellDoubleClick?.Invoke(this, new GridViewCellEventArgs(row, this.ColumnAt(e.ColumnIndex)));
                }
            };
            this.view.CellValidating += (sender, e) =>
            {
                GridViewRowInfo row = this.RowAt(e.RowIndex);
                GridViewDataColumn column = this.ColumnAt(e.ColumnIndex);
                if (row == null || column == null || !this.view.IsCurrentCellInEditMode)
                {
                    return;
                }

                CellValidatingEventArgs args = new CellValidatingEventArgs(row, column, e.FormattedValue);
                this.cellValidating?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            this.CellEndEdit += (sender, e) =>
            {
                object cell = this.TableElement.GetCellElement(e.Row, e.Column);
                this.cellValueChanged?.Invoke(cell ?? this, e);
            };
        }

        private void ReportCurrentRow()
        {
            GridViewRowInfo current = this.CurrentRow;
            if (current == this.reportedCurrentRow)
            {
                return;
            }

            GridViewRowInfo old = this.reportedCurrentRow;
            this.reportedCurrentRow = current;
            this.currentRowChanged?.Invoke(this, new CurrentRowChangedEventArgs(old, current));
        }
    }

    public partial class GridViewTemplate
    {
        private object childDataSource;
        private bool allowAddNewRow = true;
        private bool allowColumnReorder = true;
        private bool allowEditRow = true;
        private bool allowRowResize = true;
        private bool showColumnHeaders = true;
        private bool showRowHeaderColumn = true;
        private bool enableFiltering;
        private bool showFilteringRow = true;
        private bool showGroupedColumns;
        private bool showHeaderCellButtons;
        private GridViewAutoSizeColumnsMode autoSizeColumnsMode;

        /// <summary>A child template, not shown by a control of its own.</summary>
        public GridViewTemplate()
            : this(null)
        {
        }

        /// <summary>The bound data: the control's for the master template, the template's own otherwise.</summary>
        public object DataSource
        {
            get { return this.Owner != null ? this.Owner.DataSource : this.childDataSource; }
            set
            {
                if (this.Owner != null)
                {
                    this.Owner.DataSource = value;
                    return;
                }

                this.childDataSource = value;
                this.Bind(value);
            }
        }

        public bool AllowAddNewRow
        {
            get { return this.Owner != null ? this.Owner.AllowAddNewRow : this.allowAddNewRow; }
            set { if (this.Owner != null) this.Owner.AllowAddNewRow = value; else this.allowAddNewRow = value; }
        }

        public bool AllowColumnReorder
        {
            get { return this.Owner != null ? this.Owner.AllowColumnReorder : this.allowColumnReorder; }
            set { if (this.Owner != null) this.Owner.AllowColumnReorder = value; else this.allowColumnReorder = value; }
        }

        /// <summary>Whether cells can be edited; for the master template the control is read-only otherwise.</summary>
        public bool AllowEditRow
        {
            get { return this.Owner != null ? !this.Owner.ReadOnly : this.allowEditRow; }
            set { if (this.Owner != null) this.Owner.ReadOnly = !value; else this.allowEditRow = value; }
        }

        public bool AllowRowResize
        {
            get { return this.Owner != null ? this.Owner.GridControl.AllowUserToResizeRows : this.allowRowResize; }
            set { if (this.Owner != null) this.Owner.GridControl.AllowUserToResizeRows = value; else this.allowRowResize = value; }
        }

        public bool ShowColumnHeaders
        {
            get { return this.Owner != null ? this.Owner.GridControl.ColumnHeadersVisible : this.showColumnHeaders; }
            set { if (this.Owner != null) this.Owner.GridControl.ColumnHeadersVisible = value; else this.showColumnHeaders = value; }
        }

        public bool ShowRowHeaderColumn
        {
            get { return this.Owner != null ? this.Owner.GridControl.RowHeadersVisible : this.showRowHeaderColumn; }
            set { if (this.Owner != null) this.Owner.GridControl.RowHeadersVisible = value; else this.showRowHeaderColumn = value; }
        }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return this.Owner != null ? this.Owner.AutoSizeColumnsMode : this.autoSizeColumnsMode; }
            set { if (this.Owner != null) this.Owner.AutoSizeColumnsMode = value; else this.autoSizeColumnsMode = value; }
        }

        public bool EnableFiltering
        {
            get { return this.Owner != null ? this.Owner.EnableFiltering : this.enableFiltering; }
            set { if (this.Owner != null) this.Owner.EnableFiltering = value; else this.enableFiltering = value; }
        }

        public bool ShowFilteringRow
        {
            get { return this.Owner != null ? this.Owner.ShowFilteringRow : this.showFilteringRow; }
            set { if (this.Owner != null) this.Owner.ShowFilteringRow = value; else this.showFilteringRow = value; }
        }

        public bool ShowGroupedColumns
        {
            get { return this.Owner != null ? this.Owner.ShowGroupedColumns : this.showGroupedColumns; }
            set { if (this.Owner != null) this.Owner.ShowGroupedColumns = value; else this.showGroupedColumns = value; }
        }

        public bool ShowHeaderCellButtons
        {
            get { return this.Owner != null ? this.Owner.ShowHeaderCellButtons : this.showHeaderCellButtons; }
            set { if (this.Owner != null) this.Owner.ShowHeaderCellButtons = value; else this.showHeaderCellButtons = value; }
        }

        public bool AllowCellContextMenu { get; set; } = true;

        public bool AllowDeleteRow { get; set; } = true;

        public bool AllowDragToGroup { get; set; } = true;

        public bool AllowSearchRow { get; set; }

        public bool AutoExpandGroups { get; set; }

        public bool EnableGrouping { get; set; } = true;

        public bool EnableSorting { get; set; } = true;

        public bool EnablePaging { get; set; }

        public int PageSize { get; set; } = 20;

        /// <summary>Rebuilds the shown rows.</summary>
        public void Refresh()
        {
            this.Owner?.RefreshView();
        }
    }

    public partial class GridTableElement
    {
        /// <summary>Space between cells, in pixels.</summary>
        public int CellSpacing { get; set; }

        private RadGridView Grid => this.ElementTree?.Control as RadGridView;

        /// <summary>Rebuilds the rows the control shows.</summary>
        public void Update(GridUINotifyAction action)
        {
            this.Grid?.RefreshView();
        }

        public void Update(GridUINotifyAction action, params object[] arguments) => this.Update(action);

        /// <summary>Scrolls the hosted view so the row is the first one shown.</summary>
        public void ScrollToRow(GridViewRowInfo row)
        {
            RadGridView grid = this.Grid;
            if (grid == null)
            {
                return;
            }

            DataGridViewRow shown = grid.GridControl.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == row);
            if (shown != null)
            {
                grid.GridControl.FirstDisplayedScrollingRowIndex = shown.Index;
            }
        }

        /// <summary>The row element showing the row; none when the row is not shown.</summary>
        public GridRowElement GetRowElement(GridViewRowInfo row) => this.VisualRows.FirstOrDefault(r => r.RowInfo == row);

        /// <summary>The cell element showing the row's value of the column; none when not shown.</summary>
        public GridCellElement GetCellElement(GridViewRowInfo row, GridViewColumn column) =>
            this.GetRowElement(row)?.VisualCells.FirstOrDefault(c => c.ColumnInfo == column);
    }

    public partial class GridViewRowInfo
    {
        private bool isExpanded;
        private GridViewDetailsRowInfo detailsRow;

        /// <summary>Whether the row's child rows are shown; expanding raises the grid's ChildViewExpanded.</summary>
        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (this.isExpanded == value)
                {
                    return;
                }

                this.isExpanded = value;
                RadGridView grid = this.ViewTemplate?.Owner;
                if (grid != null && this.DetailsRow != null)
                {
                    grid.RaiseChildViewExpanded(new ChildViewExpandedEventArgs(this, this.detailsRow, value));
                    grid.RefreshView();
                }
            }
        }

        /// <summary>The row showing the child view, under the first relation from the row's template; none without one.</summary>
        internal GridViewDetailsRowInfo DetailsRow
        {
            get
            {
                GridViewRelation relation = this.ViewTemplate?.Owner?.Relations.FirstOrDefault(r => r.ParentTemplate == this.ViewTemplate && r.ChildTemplate != null);
                if (relation == null)
                {
                    return null;
                }

                if (this.detailsRow == null || this.detailsRow.ViewTemplate != relation.ChildTemplate)
                {
                    this.detailsRow = new GridViewDetailsRowInfo(relation.ChildTemplate, this);
                }

                return this.detailsRow;
            }
        }

        /// <summary>The view the row is shown in: its template and, for a details row, the row it details.</summary>
        public GridViewInfo ViewInfo => new GridViewInfo(this.ViewTemplate, (this as GridViewDetailsRowInfo)?.Owner);
    }

    /// <summary>A view of a template's rows; child views belong to a parent row.</summary>
    public partial class GridViewInfo
    {
        public GridViewInfo(GridViewTemplate viewTemplate, GridViewRowInfo parentRow)
        {
            this.ViewTemplate = viewTemplate;
            this.ParentRow = parentRow;
        }

        public GridViewTemplate ViewTemplate { get; }

        public GridViewRowInfo ParentRow { get; }
    }

    public partial class GridRowElement
    {
        public GridViewInfo ViewInfo => this.RowInfo?.ViewInfo;
    }

    /// <summary>Links a parent template's rows to the child template's rows with equal key columns.</summary>
    public partial class GridViewRelation
    {
        public GridViewRelation(GridViewTemplate parentTemplate)
        {
            this.ParentTemplate = parentTemplate;
        }

        public GridViewRelation(GridViewTemplate parentTemplate, GridViewTemplate childTemplate)
            : this(parentTemplate)
        {
            this.ChildTemplate = childTemplate;
        }

        public GridViewTemplate ParentTemplate { get; set; }

        public GridViewTemplate ChildTemplate { get; set; }

        public List<string> ParentColumnNames { get; } = new List<string>();

        public List<string> ChildColumnNames { get; } = new List<string>();
    }

    public partial class ChildViewExpandedEventArgs : EventArgs
    {
        public ChildViewExpandedEventArgs(GridViewRowInfo parentRow, GridViewRowInfo childRow, bool isExpanded)
        {
            this.ParentRow = parentRow;
            this.ChildRow = childRow;
            this.IsExpanded = isExpanded;
        }

        public GridViewRowInfo ParentRow { get; }

        /// <summary>The details row holding the child view.</summary>
        public GridViewRowInfo ChildRow { get; }

        public bool IsExpanded { get; }
    }

    public delegate void ChildViewExpandedEventHandler(object sender, ChildViewExpandedEventArgs e);

    /// <summary>The grid's main element, hosting the table of each view.</summary>
    public partial class RadGridViewElement : LightVisualElement
    {
        internal RadGridViewElement(RadGridView grid)
        {
            this.Grid = grid;
        }

        private RadGridView Grid { get; }

        /// <summary>The table element showing the view: the grid's table for the master template's view.</summary>
        public GridTableElement GetRowView(GridViewInfo viewInfo) =>
            viewInfo != null && viewInfo.ViewTemplate == this.Grid.MasterTemplate ? this.Grid.TableElement : null;
    }

    public partial class RadGridView
    {
        private RadGridViewElement gridViewElement;

        public event ChildViewExpandedEventHandler ChildViewExpanded;

        /// <summary>The relations between the master template and child templates.</summary>
        public Collection<GridViewRelation> Relations { get; } = new Collection<GridViewRelation>();

        public Collection<GridViewTemplate> Templates => this.MasterTemplate.Templates;

        public RadGridViewElement GridViewElement => this.gridViewElement;

        internal void RaiseChildViewExpanded(ChildViewExpandedEventArgs e) => this.ChildViewExpanded?.Invoke(this, e);
    }

    public partial class GridViewTemplate
    {
        /// <summary>The child templates.</summary>
        public Collection<GridViewTemplate> Templates { get; } = new Collection<GridViewTemplate>();
    }

    /// <summary>Designer-written forms bracket the template's set-up with BeginInit/EndInit; nothing waits on it.</summary>
    public partial class GridViewTemplate : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A column whose cells pick a value from a drop-down list.</summary>
    public partial class FilterDropDownListColumn : GridViewDataColumn
    {
    }

    /// <summary>A cell editing its value with a drop-down list.</summary>
    public partial class FilterDropDownListCell : GridDataCellElement
    {
        public FilterDropDownListCell(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.FilterDropDownListElement = this.AddPart(new RadDropDownListElement());
        }

        public RadDropDownListElement FilterDropDownListElement { get; }
    }

    public partial class GridViewDataColumn
    {
        public int MaxWidth { get; set; }

        /// <summary>Whether the column stays in view when the grid scrolls sideways.</summary>
        public bool IsPinned { get; set; }

        /// <summary>Whether equal neighbouring values of the column are shown as one merged cell.</summary>
        public bool AllowCellMerging { get; set; }
    }

    public partial class GridViewComboBoxColumn
    {
        public GridViewComboBoxColumn()
        {
        }

        public GridViewComboBoxColumn(string uniqueName, string fieldName)
        {
            this.Name = uniqueName;
            this.FieldName = fieldName;
        }
    }
}
