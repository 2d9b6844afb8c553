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
    public PivotFilterDescriptorElement() { FilterButton = AddPart(new RadButtonElement()); }
    public RadButtonElement FilterButton { get; set; }
}

public partial class PivotGroupDescriptorElement : LightVisualElement {
}

public partial class PivotGroupElement : LightVisualElement {
    public PivotGroupElement() { ExpanderElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ExpanderElement { get; set; }
}

public partial class RadPivotGrid : RadControl {
    public RadPivotGrid() { PivotGridElement = AddPart(new RadPivotGridElement()); }
    public void BeginUpdate() { }
    public void EndUpdate() { }
    public RadPivotGridElement PivotGridElement { get; set; }
}

public partial class RadPivotGridAggregateDescriptionsElement : LightVisualElement {
    public void Add(Telerik.Pivot.Core.PropertyAggregateDescription arg0) { }
}

public partial class RadPivotGridColumnGroupDescriptionsElement : LightVisualElement {
    public void Add(Telerik.Pivot.Core.PropertyGroupDescription arg0) { }
}

public partial class RadPivotGridElement : LightVisualElement {
    public RadPivotGridElement() { AggregateDescriptions = AddPart(new RadPivotGridAggregateDescriptionsElement()); AggregateDescriptorsArea = AddPart(new LightVisualElement()); ColumnDescriptorsArea = AddPart(new LightVisualElement()); ColumnGroupDescriptions = AddPart(new RadPivotGridColumnGroupDescriptionsElement()); FilterDescriptions = AddPart(new RadPivotGridFilterDescriptionsElement()); FilterDescriptorsArea = AddPart(new LightVisualElement()); PivotRowsContainer = AddPart(new LightVisualElement()); RowDescriptorsArea = AddPart(new LightVisualElement()); RowGroupDescriptions = AddPart(new RadPivotGridRowGroupDescriptionsElement()); RowHeaderContainer = AddPart(new LightVisualElement()); }
    public RadPivotGridAggregateDescriptionsElement AggregateDescriptions { get; set; }
    public LightVisualElement AggregateDescriptorsArea { get; set; }
    public LightVisualElement ColumnDescriptorsArea { get; set; }
    public RadPivotGridColumnGroupDescriptionsElement ColumnGroupDescriptions { get; set; }
    public object DataSource { get; set; }
    public RadPivotGridFilterDescriptionsElement FilterDescriptions { get; set; }
    public LightVisualElement FilterDescriptorsArea { get; set; }
    public LightVisualElement PivotRowsContainer { get; set; }
    public LightVisualElement RowDescriptorsArea { get; set; }
    public RadPivotGridRowGroupDescriptionsElement RowGroupDescriptions { get; set; }
    public LightVisualElement RowHeaderContainer { get; set; }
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
