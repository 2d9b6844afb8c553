// Stand-in for the split types of the Telerik.WinControls.UI namespace: plain WinForms-based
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

namespace Telerik.WinControls.UI
{
public partial class RadSplitButton : RadControl {
    public RadSplitButton() { DefaultItem = AddPart(new LightVisualElement()); DropDownButtonElement = AddPart(new RadSplitButtonElement()); Items = new RadItemOwnerCollection(this.RootElement); }
    public LightVisualElement DefaultItem { get; set; }
    public DisplayStyle DisplayStyle { get; set; }
    public RadSplitButtonElement DropDownButtonElement { get; set; }
    public int DropDownDirection { get; set; }
    public Image Image { get; set; }
    public ContentAlignment ImageAlignment { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public ContentAlignment TextAlignment { get; set; }
    public TextImageRelation TextImageRelation { get; set; }
}

public partial class RadSplitButtonElement : RadDropDownButtonElement {
    public RadSplitButtonElement() { ButtonSeparator = AddPart(new LightVisualElement()); DefaultItem = AddPart(new LightVisualElement()); ExpandArrowButton = AddPart(new LightVisualElement()); }
    public Size ArrowButtonMinSize { get; set; }
    public LightVisualElement ButtonSeparator { get; set; }
    public LightVisualElement DefaultItem { get; set; }
    public RadDirection DropDownDirection { get; set; }
    public LightVisualElement ExpandArrowButton { get; set; }
    public TextImageRelation TextImageRelation { get; set; }
}

public partial class RadSplitContainer : SplitPanel {
    public RadSplitContainer(Orientation arg0) : this() {  }
    public RadSplitContainer() { SplitContainerElement = AddPart(new LightVisualElement()); }
    public bool IsCleanUpTarget { get; set; }
    public Orientation Orientation { get; set; }
    public LightVisualElement SplitContainerElement { get; set; }
    public ControlItemCollection<SplitPanel> SplitPanels { get; set; }
    public int SplitterWidth { get; set; }
    public RadCollection<SplitterElement> Splitters { get; set; }
}

public partial class SplitPanel : RadControl {
    public SplitPanel() { SizeInfo = AddPart(new SplitPanelSizeInfoElement()); SplitPanelElement = AddPart(new SplitPanelElement()); }
    public SplitPanelSizeInfoElement SizeInfo { get; set; }
    public SplitPanelElement SplitPanelElement { get; set; }
}

public partial class SplitPanelElement : LightVisualElement {
    public SplitPanelElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
}

public partial class SplitPanelSizeInfoAbsoluteSizeElement : LightVisualElement {
    public int Height { get; set; }
}

public partial class SplitPanelSizeInfoElement : LightVisualElement {
    public SplitPanelSizeInfoElement() { AbsoluteSize = AddPart(new SplitPanelSizeInfoAbsoluteSizeElement()); }
    public SplitPanelSizeInfoAbsoluteSizeElement AbsoluteSize { get; set; }
    public object AutoSizeScale { get; set; }
    public int SizeMode { get; set; }
    public object SplitterCorrection { get; set; }
}

public partial class SplitterElement : LightVisualElement {
    public SplitterElement() { BackgroundFill = AddPart(new FillPrimitive()); Border = AddPart(new BorderPrimitive()); }
    public FillPrimitive BackgroundFill { get; set; }
    public BorderPrimitive Border { get; set; }
    public RadElement Layout { get; set; }
}
}
