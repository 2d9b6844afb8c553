// Stand-in for the grid's table, row and cell elements, its event arguments and enums
// (control library, Telerik.WinControls.UI). Cell elements are the formatted view the grid shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public enum SystemRowPosition { Top, Bottom }
    public enum RadGridViewNewRowEnterKeyMode { None, EnterMovesToNextCell, EnterMovesToLastAddedRow, EnterMovesToNextRow }
    public enum GridViewSelectionMode { FullRowSelect, CellSelect, None }
    public enum GridViewAutoSizeColumnsMode { None, Fill }
    [Flags]
    public enum BestFitColumnMode { None = 0, HeaderCells = 1, FilterCells = 2, SummaryRowCells = 4, SystemCells = 7, DataCells = 8, DisplayedDataCells = 16, AllCells = 15, DisplayedCells = 23 }

    public partial class GridTableElement : LightVisualElement
    {
        public int RowHeight { get; set; } = 24;
        public int RowHeaderColumnWidth { get; set; } = 20;
        /// <summary>The rows of the current view as formatted elements (group headers and data rows).</summary>
        public List<GridRowElement> VisualRows { get; } = new List<GridRowElement>();
    }

    public partial class GridRowElement : LightVisualElement
    {
        public GridRowElement(GridViewRowInfo rowInfo) { RowInfo = rowInfo; }
        public GridViewRowInfo RowInfo { get; }
        public List<GridCellElement> VisualCells { get; } = new List<GridCellElement>();
    }

    public partial class GridCellElement : LightVisualElement
    {
        public GridCellElement(GridViewDataColumn column, GridViewRowInfo row) { ColumnInfo = column; RowInfo = row; }
        public GridViewDataColumn ColumnInfo { get; }
        public GridViewRowInfo RowInfo { get; }
        public int RowIndex => RowInfo?.Index ?? -1;
        public object Value => ColumnInfo == null ? null : RowInfo?.Cells[ColumnInfo.Name].Value;
    }

    public partial class GridDataCellElement : GridCellElement
    {
        public GridDataCellElement(GridViewDataColumn column, GridViewRowInfo row) : base(column, row) { }
    }

    public partial class GridRowHeaderCellElement : GridCellElement
    {
        public GridRowHeaderCellElement(GridViewRowInfo row) : base(null, row) { }
    }

    public partial class GridGroupContentCellElement : GridCellElement
    {
        public GridGroupContentCellElement(GridViewRowInfo row) : base(null, row) { }
    }

    public partial class GridViewBindingCompleteEventArgs : EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType listChangedType) { ListChangedType = listChangedType; }
        public ListChangedType ListChangedType { get; }
    }
    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    public partial class CellFormattingEventArgs : EventArgs
    {
        public CellFormattingEventArgs(GridCellElement cellElement) { CellElement = cellElement; }
        public GridCellElement CellElement { get; }
        public GridViewRowInfo Row => CellElement.RowInfo;
        public GridViewDataColumn Column => CellElement.ColumnInfo;
    }
    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public partial class GridViewCellEventArgs : EventArgs
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewDataColumn column) { Row = row; Column = column; }
        public GridViewRowInfo Row { get; }
        public GridViewDataColumn Column { get; }
        public int RowIndex => Row?.Index ?? -1;
        public int ColumnIndex => Column?.Index ?? -1;
        public object Value { get => Row?.Cells[Column.Name].Value; }
    }
    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public partial class GridViewCellCancelEventArgs : CancelEventArgs
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewDataColumn column) { Row = row; Column = column; }
        public GridViewRowInfo Row { get; }
        public GridViewDataColumn Column { get; }
    }
    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);

    public partial class GridViewCellValueEventArgs : EventArgs
    {
        public GridViewCellValueEventArgs(int rowIndex, int columnIndex, object value) { RowIndex = rowIndex; ColumnIndex = columnIndex; Value = value; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public object Value { get; set; }
    }
    public delegate void GridViewCellValueEventHandler(object sender, GridViewCellValueEventArgs e);

    public partial class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(RadDropDownMenu contextMenu) { ContextMenu = contextMenu; }
        public RadDropDownMenu ContextMenu { get; set; }
    }
    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    public partial class GroupSummaryEvaluationEventArgs : EventArgs
    {
        public GroupSummaryEvaluationEventArgs(object value, DataGroup group, string formatString, GridViewSummaryItem summaryItem, GridViewRowInfo parent, object context)
        { Value = value; Group = group; FormatString = formatString; SummaryItem = summaryItem; Parent = parent; Context = context; }
        public object Value { get; set; }
        public DataGroup Group { get; }
        public string FormatString { get; set; }
        public GridViewSummaryItem SummaryItem { get; }
        public GridViewRowInfo Parent { get; }
        public object Context { get; }
    }
    public delegate void GroupSummaryEvaluationEventHandler(object sender, GroupSummaryEvaluationEventArgs e);
}
