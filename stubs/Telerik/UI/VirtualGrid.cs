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
    public RadVirtualGrid() { FilterDescriptors = new RadItemOwnerCollection(this.RootElement); this.VirtualGridElement = new RadVirtualGridElement(); }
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
    private RadVirtualGridElement virtualGridElement;
    public RadVirtualGridElement VirtualGridElement { get => this.virtualGridElement; set => this.SetPart(ref this.virtualGridElement, value); }
}

public partial class RadVirtualGridElement : LightVisualElement {
    public RadVirtualGridElement() { this.TableElement = new RadVirtualGridTableElement(); }
    private RadVirtualGridTableElement tableElement;
    public RadVirtualGridTableElement TableElement { get => this.tableElement; set => this.SetPart(ref this.tableElement, value); }
}

public partial class RadVirtualGridTableElement : LightVisualElement {
    public RadVirtualGridTableElement() { this.PagingPanelElement = new LightVisualElement(); this.ViewElement = new RadVirtualGridTableViewElement(); }
    private LightVisualElement pagingPanelElement;
    public LightVisualElement PagingPanelElement { get => this.pagingPanelElement; set => this.SetPart(ref this.pagingPanelElement, value); }
    private RadVirtualGridTableViewElement viewElement;
    public RadVirtualGridTableViewElement ViewElement { get => this.viewElement; set => this.SetPart(ref this.viewElement, value); }
}

public partial class RadVirtualGridTableViewElement : LightVisualElement {
    public RadVirtualGridTableViewElement() { this.ScrollableRows = new VirtualGridScrollableRowsElement(); this.TopPinnedRows = new VirtualGridPinnedRowsElement(); }
    private VirtualGridScrollableRowsElement scrollableRows;
    public VirtualGridScrollableRowsElement ScrollableRows { get => this.scrollableRows; set => this.SetPart(ref this.scrollableRows, value); }
    private VirtualGridPinnedRowsElement topPinnedRows;
    public VirtualGridPinnedRowsElement TopPinnedRows { get => this.topPinnedRows; set => this.SetPart(ref this.topPinnedRows, value); }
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
    public VirtualGridFilterCellElement() { this.FilterButton = new RadButtonElement(); }
    private RadButtonElement filterButton;
    public RadButtonElement FilterButton { get => this.filterButton; set => this.SetPart(ref this.filterButton, value); }
    public string FilterOperatorText { get; set; }
}

public partial class VirtualGridFilterRowElement : LightVisualElement {
    public VirtualGridFilterRowElement() { this.CellContainer = new LightVisualElement(); this.LeftPinnedCellContainer = new LightVisualElement(); }
    private LightVisualElement cellContainer;
    public LightVisualElement CellContainer { get => this.cellContainer; set => this.SetPart(ref this.cellContainer, value); }
    private LightVisualElement leftPinnedCellContainer;
    public LightVisualElement LeftPinnedCellContainer { get => this.leftPinnedCellContainer; set => this.SetPart(ref this.leftPinnedCellContainer, value); }
}

public partial class VirtualGridHeaderCellElement : LightVisualElement {
    public VirtualGridHeaderCellElement() { this.Arrow = new LightVisualElement(); }
    private LightVisualElement arrow;
    public LightVisualElement Arrow { get => this.arrow; set => this.SetPart(ref this.arrow, value); }
}

public partial class VirtualGridHeaderRowElement : LightVisualElement {
    public VirtualGridHeaderRowElement() { this.CellContainer = new LightVisualElement(); this.LeftPinnedCellContainer = new LightVisualElement(); }
    private LightVisualElement cellContainer;
    public LightVisualElement CellContainer { get => this.cellContainer; set => this.SetPart(ref this.cellContainer, value); }
    private LightVisualElement leftPinnedCellContainer;
    public LightVisualElement LeftPinnedCellContainer { get => this.leftPinnedCellContainer; set => this.SetPart(ref this.leftPinnedCellContainer, value); }
}

public partial class VirtualGridIndentCellElement : LightVisualElement {
    public VirtualGridIndentCellElement() { this.ExpanderItem = new LightVisualElement(); }
    private LightVisualElement expanderItem;
    public LightVisualElement ExpanderItem { get => this.expanderItem; set => this.SetPart(ref this.expanderItem, value); }
}

public partial class VirtualGridNewCellElement : LightVisualElement {
}

public partial class VirtualGridNewRowElement : LightVisualElement {
    public VirtualGridNewRowElement() { this.CellContainer = new LightVisualElement(); this.LeftPinnedCellContainer = new LightVisualElement(); }
    private LightVisualElement cellContainer;
    public LightVisualElement CellContainer { get => this.cellContainer; set => this.SetPart(ref this.cellContainer, value); }
    private LightVisualElement leftPinnedCellContainer;
    public LightVisualElement LeftPinnedCellContainer { get => this.leftPinnedCellContainer; set => this.SetPart(ref this.leftPinnedCellContainer, value); }
}

public partial class VirtualGridQueryHasChildRowsEventArgs : System.EventArgs {
    public bool HasChildRows { get; set; }
    public int RowIndex { get; set; }
}

public partial class VirtualGridRowElement : LightVisualElement {
    public VirtualGridRowElement() { this.CellContainer = new LightVisualElement(); this.DetailsElement = new LightVisualElement(); this.LeftPinnedCellContainer = new LightVisualElement(); }
    private LightVisualElement cellContainer;
    public LightVisualElement CellContainer { get => this.cellContainer; set => this.SetPart(ref this.cellContainer, value); }
    private LightVisualElement detailsElement;
    public LightVisualElement DetailsElement { get => this.detailsElement; set => this.SetPart(ref this.detailsElement, value); }
    private LightVisualElement leftPinnedCellContainer;
    public LightVisualElement LeftPinnedCellContainer { get => this.leftPinnedCellContainer; set => this.SetPart(ref this.leftPinnedCellContainer, value); }
}

public partial class VirtualGridSelectionMode {
    public static VirtualGridSelectionMode CellSelect { get; set; }
    public static VirtualGridSelectionMode FullRowSelect { get; set; }
}
}
