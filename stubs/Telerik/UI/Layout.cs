// Stand-in for the layout types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DataLayoutItemValidatedEventArgs : System.EventArgs {
    public ErrorProvider ErrorProvider { get; set; }
}

public delegate void DataLayoutItemValidatedEventHandler(object sender, DataLayoutItemValidatedEventArgs e);

public partial class DoubleBufferedTableLayoutPanel : TableLayoutPanel {
}

public partial class LayoutControlGroupItem : LayoutControlItemBase {
    public LayoutControlGroupItem() { Items = new RadItemOwnerCollection(this); ContainerElement = AddPart(new RadContainerElement()); }
    public RadItemOwnerCollection Items { get; private set; }
    public RadContainerElement ContainerElement { get; set; }
}

public partial class LayoutControlItem : LayoutControlItemBase {
    public Control AssociatedControl { get; set; }
}

public partial class LayoutControlItemBase : LightVisualElement {
}

public partial class LayoutControlLabelItem : LayoutControlItemBase {
}

public partial class LayoutControlSeparatorItem : LayoutControlItemBase {
}

public partial class LayoutControlSplitterItem : LayoutControlItemBase {
}

public partial class LayoutControlTabbedGroup : LayoutControlItemBase {
    public LayoutControlTabbedGroup() { ItemGroups = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection ItemGroups { get; private set; }
}

public partial class RadDataLayout : RadControl {
    public RadDataLayout() { DataLayoutElement = AddPart(new RadDataLayoutElement()); }
    public RadDataLayoutElement DataLayoutElement { get; set; }
    public object DataSource { get; set; }
    public RadLayoutControl LayoutControl { get; set; }
    public bool ShowValidationPanel { get; set; }
    public ValidationPanel ValidationPanel { get; set; }
}

public partial class RadDataLayoutElement : LightVisualElement {
    public event DataLayoutItemValidatedEventHandler ItemValidated;
}

public partial class RadLayoutControl : RadControl {
    public RadLayoutControl() { ContainerElement = AddPart(new RadContainerElement()); Items = new RadItemOwnerCollection(this.RootElement); }
    public void AddItem(LayoutControlLabelItem arg0) { }
    public RadContainerElement ContainerElement { get; set; }
    public void HideDragOverlay() { }
    public void ShowDragOverlay() { }
    public RadItemOwnerCollection Items { get; private set; }
}

public enum StepLayoutMode { Minimal, Normal, TopItemsGap }
}
