// Stand-in for the pivot types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class PivotCellElement : LightVisualElement {
}

public partial class PivotFilterDescriptorElement : LightVisualElement {
    public PivotFilterDescriptorElement() { this.FilterButton = new RadButtonElement(); }
    private RadButtonElement filterButton;
    public RadButtonElement FilterButton { get => this.filterButton; set => this.SetPart(ref this.filterButton, value); }
}

public partial class PivotGroupDescriptorElement : LightVisualElement {
}

public partial class PivotGroupElement : LightVisualElement {
    public PivotGroupElement() { this.ExpanderElement = new LightVisualElement(); }
    private LightVisualElement expanderElement;
    public LightVisualElement ExpanderElement { get => this.expanderElement; set => this.SetPart(ref this.expanderElement, value); }
}

public partial class RadPivotGrid : RadControl {
    public RadPivotGrid() { this.PivotGridElement = new RadPivotGridElement(); }
    public void BeginUpdate() { }
    public void EndUpdate() { }
    private RadPivotGridElement pivotGridElement;
    public RadPivotGridElement PivotGridElement { get => this.pivotGridElement; set => this.SetPart(ref this.pivotGridElement, value); }
}

public partial class RadPivotGridAggregateDescriptionsElement : LightVisualElement {
    public void Add(Telerik.Pivot.Core.PropertyAggregateDescription arg0) { }
}

public partial class RadPivotGridColumnGroupDescriptionsElement : LightVisualElement {
    public void Add(Telerik.Pivot.Core.PropertyGroupDescription arg0) { }
}

public partial class RadPivotGridElement : LightVisualElement {
    public RadPivotGridElement() { this.AggregateDescriptions = new RadPivotGridAggregateDescriptionsElement(); this.AggregateDescriptorsArea = new LightVisualElement(); this.ColumnDescriptorsArea = new LightVisualElement(); this.ColumnGroupDescriptions = new RadPivotGridColumnGroupDescriptionsElement(); this.FilterDescriptions = new RadPivotGridFilterDescriptionsElement(); this.FilterDescriptorsArea = new LightVisualElement(); this.PivotRowsContainer = new LightVisualElement(); this.RowDescriptorsArea = new LightVisualElement(); this.RowGroupDescriptions = new RadPivotGridRowGroupDescriptionsElement(); this.RowHeaderContainer = new LightVisualElement(); }
    private RadPivotGridAggregateDescriptionsElement aggregateDescriptions;
    public RadPivotGridAggregateDescriptionsElement AggregateDescriptions { get => this.aggregateDescriptions; set => this.SetPart(ref this.aggregateDescriptions, value); }
    private LightVisualElement aggregateDescriptorsArea;
    public LightVisualElement AggregateDescriptorsArea { get => this.aggregateDescriptorsArea; set => this.SetPart(ref this.aggregateDescriptorsArea, value); }
    private LightVisualElement columnDescriptorsArea;
    public LightVisualElement ColumnDescriptorsArea { get => this.columnDescriptorsArea; set => this.SetPart(ref this.columnDescriptorsArea, value); }
    private RadPivotGridColumnGroupDescriptionsElement columnGroupDescriptions;
    public RadPivotGridColumnGroupDescriptionsElement ColumnGroupDescriptions { get => this.columnGroupDescriptions; set => this.SetPart(ref this.columnGroupDescriptions, value); }
    public object DataSource { get; set; }
    private RadPivotGridFilterDescriptionsElement filterDescriptions;
    public RadPivotGridFilterDescriptionsElement FilterDescriptions { get => this.filterDescriptions; set => this.SetPart(ref this.filterDescriptions, value); }
    private LightVisualElement filterDescriptorsArea;
    public LightVisualElement FilterDescriptorsArea { get => this.filterDescriptorsArea; set => this.SetPart(ref this.filterDescriptorsArea, value); }
    private LightVisualElement pivotRowsContainer;
    public LightVisualElement PivotRowsContainer { get => this.pivotRowsContainer; set => this.SetPart(ref this.pivotRowsContainer, value); }
    private LightVisualElement rowDescriptorsArea;
    public LightVisualElement RowDescriptorsArea { get => this.rowDescriptorsArea; set => this.SetPart(ref this.rowDescriptorsArea, value); }
    private RadPivotGridRowGroupDescriptionsElement rowGroupDescriptions;
    public RadPivotGridRowGroupDescriptionsElement RowGroupDescriptions { get => this.rowGroupDescriptions; set => this.SetPart(ref this.rowGroupDescriptions, value); }
    private LightVisualElement rowHeaderContainer;
    public LightVisualElement RowHeaderContainer { get => this.rowHeaderContainer; set => this.SetPart(ref this.rowHeaderContainer, value); }
    public bool ShowFilterArea { get; set; }
    public event EventHandler UpdateCompleted;
}

public partial class RadPivotGridFilterDescriptionsElement : LightVisualElement {
    public void Add(Telerik.Pivot.Core.PropertyFilterDescription arg0) { }
}

public partial class RadPivotGridRowGroupDescriptionsElement : LightVisualElement {
    public void Add(Telerik.Pivot.Core.DateTimeGroupDescription arg0) { }
}
}
