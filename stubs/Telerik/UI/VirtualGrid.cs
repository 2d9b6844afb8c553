// Stand-in for the virtualgrid types of the Telerik.WinControls.UI namespace: plain WinForms-based
// controls and element classes with the members the theme designer (007) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Enumerations;
using Telerik.Charting;
using Telerik.WinControls.UI.ConversationalUI;
using Telerik.WinControls.UI.Sparkline;
using Telerik.WinControls.UI.TaskBoard;
using Telerik.WinControls.UI.TreeMap;

namespace Telerik.WinControls.UI
{
public partial class RadVirtualGrid : RadControl {
    public RadVirtualGrid() { FilterDescriptors = new RadItemOwnerCollection(this.RootElement); VirtualGridElement = AddPart(new RadVirtualGridElement()); }
    public int AddNewRowPosition { get; set; }
    public event VirtualGridCellValueNeededEventHandler CellValueNeeded;
    public int ColumnCount { get; set; }
    public Color EnableAlternatingRowColor { get; set; }
    public bool EnablePaging { get; set; }
    public RadItemOwnerCollection FilterDescriptors { get; private set; }
    public bool MultiSelect { get; set; }
    public int PageSize { get; set; }
    public event EventHandler QueryHasChildRows;
    public int RowCount { get; set; }
    public VirtualGridSelectionMode SelectionMode { get; set; }
    public Telerik.WinControls.Data.SortDescriptorCollection SortDescriptors { get; set; }
    public RadVirtualGridElement VirtualGridElement { get; set; }
}

public partial class RadVirtualGridElement : LightVisualElement {
    public RadVirtualGridElement() { TableElement = AddPart(new RadVirtualGridTableElement()); }
    public RadVirtualGridTableElement TableElement { get; set; }
}

public partial class RadVirtualGridTableElement : LightVisualElement {
    public RadVirtualGridTableElement() { PagingPanelElement = AddPart(new LightVisualElement()); ViewElement = AddPart(new RadVirtualGridTableViewElement()); }
    public LightVisualElement PagingPanelElement { get; set; }
    public RadVirtualGridTableViewElement ViewElement { get; set; }
}

public partial class RadVirtualGridTableViewElement : LightVisualElement {
    public RadVirtualGridTableViewElement() { ScrollableRows = AddPart(new VirtualGridScrollableRowsElement()); TopPinnedRows = AddPart(new VirtualGridPinnedRowsElement()); }
    public VirtualGridScrollableRowsElement ScrollableRows { get; set; }
    public VirtualGridPinnedRowsElement TopPinnedRows { get; set; }
}

public partial class VirtualGridCellElement : LightVisualElement {
}

public partial class VirtualGridCellValueNeededEventArgs : System.EventArgs {
    public int ColumnIndex { get; set; }
    public string FieldName { get; set; }
    public int RowIndex { get; set; }
    public object Value { get; set; }
}

public delegate void VirtualGridCellValueNeededEventHandler(object sender, VirtualGridCellValueNeededEventArgs e);

public partial class VirtualGridFilterCellElement : LightVisualElement {
    public VirtualGridFilterCellElement() { FilterButton = AddPart(new RadButtonElement()); }
    public RadButtonElement FilterButton { get; set; }
    public string FilterOperatorText { get; set; }
}

public partial class VirtualGridFilterRowElement : LightVisualElement {
    public VirtualGridFilterRowElement() { CellContainer = AddPart(new LightVisualElement()); LeftPinnedCellContainer = AddPart(new LightVisualElement()); }
    public LightVisualElement CellContainer { get; set; }
    public LightVisualElement LeftPinnedCellContainer { get; set; }
}

public partial class VirtualGridHeaderCellElement : LightVisualElement {
    public VirtualGridHeaderCellElement() { Arrow = AddPart(new LightVisualElement()); }
    public LightVisualElement Arrow { get; set; }
}

public partial class VirtualGridHeaderRowElement : LightVisualElement {
    public VirtualGridHeaderRowElement() { CellContainer = AddPart(new LightVisualElement()); LeftPinnedCellContainer = AddPart(new LightVisualElement()); }
    public LightVisualElement CellContainer { get; set; }
    public LightVisualElement LeftPinnedCellContainer { get; set; }
}

public partial class VirtualGridIndentCellElement : LightVisualElement {
    public VirtualGridIndentCellElement() { ExpanderItem = AddPart(new LightVisualElement()); }
    public LightVisualElement ExpanderItem { get; set; }
}

public partial class VirtualGridNewCellElement : LightVisualElement {
}

public partial class VirtualGridNewRowElement : LightVisualElement {
    public VirtualGridNewRowElement() { CellContainer = AddPart(new LightVisualElement()); LeftPinnedCellContainer = AddPart(new LightVisualElement()); }
    public LightVisualElement CellContainer { get; set; }
    public LightVisualElement LeftPinnedCellContainer { get; set; }
}

public partial class VirtualGridQueryHasChildRowsEventArgs : System.EventArgs {
    public bool HasChildRows { get; set; }
    public int RowIndex { get; set; }
}

public partial class VirtualGridRowElement : LightVisualElement {
    public VirtualGridRowElement() { CellContainer = AddPart(new LightVisualElement()); DetailsElement = AddPart(new LightVisualElement()); LeftPinnedCellContainer = AddPart(new LightVisualElement()); }
    public LightVisualElement CellContainer { get; set; }
    public LightVisualElement DetailsElement { get; set; }
    public LightVisualElement LeftPinnedCellContainer { get; set; }
}

public partial class VirtualGridSelectionMode {
    public static VirtualGridSelectionMode CellSelect { get; set; }
    public static VirtualGridSelectionMode FullRowSelect { get; set; }
}
}
