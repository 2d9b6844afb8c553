// Stand-in for the propertygrid types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class PropertyGridElement : LightVisualElement {
    public PropertyGridElement() { PropertyTableElement = AddPart(new PropertyGridPropertyTableElement()); SplitElement = AddPart(new PropertyGridSplitElement()); ToolbarElement = AddPart(new PropertyGridToolbarElement()); }
    public PropertyGridPropertyTableElement PropertyTableElement { get; set; }
    public PropertyGridSplitElement SplitElement { get; set; }
    public bool ToolbarVisible { get; set; }
    public PropertyGridToolbarElement ToolbarElement { get; set; }
}

public partial class PropertyGridExpanderElement : LightVisualElement {
    public PropertyGridExpanderElement() { ExpanderItem = AddPart(new LightVisualElement()); }
    public LightVisualElement ExpanderItem { get; set; }
}

public partial class PropertyGridGroupElement : PropertyGridItemElementBase {
    public PropertyGridGroupElement() { ExpanderElement = AddPart(new LightVisualElement()); TextElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ExpanderElement { get; set; }
    public LightVisualElement TextElement { get; set; }
}

public partial class PropertyGridHelpElement : LightVisualElement {
    public PropertyGridHelpElement() { HelpContentElement = AddPart(new LightVisualElement()); HelpTitleElement = AddPart(new LightVisualElement()); }
    public LightVisualElement HelpContentElement { get; set; }
    public LightVisualElement HelpTitleElement { get; set; }
}

public partial class PropertyGridItem {
    public RadElement Parent { get; set; }
    public PropertyDescriptor PropertyDescriptor { get; set; }
    public Type PropertyType { get; set; }
    public object Value { get; set; }
}

public partial class PropertyGridItemEditorInitializedEventArgs : System.EventArgs {
    public object Editor { get; set; }
}

public delegate void PropertyGridItemEditorInitializedEventHandler(object sender, PropertyGridItemEditorInitializedEventArgs e);

public partial class PropertyGridItemElement : PropertyGridItemElementBase {
    public PropertyGridItemElement() { ExpanderElement = AddPart(new PropertyGridItemExpanderElement()); HeaderElement = AddPart(new LightVisualElement()); IndentElement = AddPart(new LightVisualElement()); TextElement = AddPart(new LightVisualElement()); ValueElement = AddPart(new LightVisualElement()); }
    public PropertyGridItemExpanderElement ExpanderElement { get; set; }
    public LightVisualElement HeaderElement { get; set; }
    public LightVisualElement IndentElement { get; set; }
    public LightVisualElement TextElement { get; set; }
    public LightVisualElement ValueElement { get; set; }
}

public partial class PropertyGridItemElementBase : LightVisualElement {
    public object Data { get; set; }
}

public partial class PropertyGridItemExpanderElement : LightVisualElement {
    public PropertyGridItemExpanderElement() { ExpanderItem = AddPart(new LightVisualElement()); }
    public LightVisualElement ExpanderItem { get; set; }
}

public partial class PropertyGridItemFormattingEventArgs : System.EventArgs {
    public PropertyGridItemFormattingEventArgs() { VisualElement = new LightVisualElement(); }
    public LightVisualElement VisualElement { get; set; }
}

public delegate void PropertyGridItemFormattingEventHandler(object sender, PropertyGridItemFormattingEventArgs e);

public partial class PropertyGridItemValueChangedEventArgs : System.EventArgs {
    public PropertyGridItem Item { get; set; }
}

public delegate void PropertyGridItemValueChangedEventHandler(object sender, PropertyGridItemValueChangedEventArgs e);

public partial class PropertyGridPropertyTableElement : LightVisualElement {
    public PropertyGridPropertyTableElement() { SelectedGridItem = AddPart(new LightVisualElement()); ViewElement = AddPart(new LightVisualElement()); }
    public RadContextMenu ContextMenu { get; set; }
    public event PropertyGridContextMenuOpeningEventHandler ContextMenuOpening;
    public event PropertyGridItemEditorInitializedEventHandler EditorInitialized;
    public void GetElementAt(int value0, int value1) { }
    public event PropertyGridItemFormattingEventHandler ItemFormatting;
    public int ItemHeight { get; set; }
    public object PropertySort { get; set; }
    public LightVisualElement SelectedGridItem { get; set; }
    public object SelectedObject { get; set; }
    public void Update(object value0) { }
    public LightVisualElement ViewElement { get; set; }
}

public partial class PropertyGridSplitElement : LightVisualElement {
    public PropertyGridSplitElement() { HelpElement = AddPart(new LightVisualElement()); SizeGripElement = AddPart(new SizeGripElement()); }
    public LightVisualElement HelpElement { get; set; }
    public bool HelpVisible { get; set; }
    public SizeGripElement SizeGripElement { get; set; }
}

public partial class PropertyGridTableElement : LightVisualElement {
    public static PropertyGridTableElement UpdateActions { get; set; }
    public object DataChange { get; set; }
    public object Reset { get; set; }
    public object StateChanged { get; set; }
}

public partial class PropertyGridTextElement : LightVisualElement {
    public PropertyGridTextElement() { ErrorIndicator = AddPart(new LightVisualElement()); PropertyValueButton = AddPart(new PropertyGridTextPropertyValueButton()); }
    public LightVisualElement ErrorIndicator { get; set; }
    public PropertyGridTextPropertyValueButton PropertyValueButton { get; set; }
}

public partial class PropertyGridTextPropertyValueButton : LightVisualElement {
    public string ToolTipText { get; set; }
}

public partial class PropertyGridToolbarElement : LightVisualElement {
    public PropertyGridToolbarElement() { AlphabeticalToggleButton = AddPart(new LightVisualElement()); CategorizedToggleButton = AddPart(new LightVisualElement()); SearchTextBoxElement = AddPart(new LightVisualElement()); }
    public LightVisualElement AlphabeticalToggleButton { get; set; }
    public LightVisualElement CategorizedToggleButton { get; set; }
    public LightVisualElement SearchTextBoxElement { get; set; }
}

public partial class RadPropertyGrid : RadControl {
    public RadPropertyGrid() { PropertyGridElement = AddPart(new PropertyGridElement()); }
    public event EventHandler ContextMenuOpening;
    public object EditorInitialized { get; set; }
    public float HelpBarHeight { get; set; }
    public event EventHandler ItemFormatting;
    public PropertyGridElement PropertyGridElement { get; set; }
    public object PropertySort { get; set; }
    public event PropertyGridItemValueChangedEventHandler PropertyValueChanged;
    public object SelectedObject { get; set; }
    public object SortOrder { get; set; }
    public bool ToolbarVisible { get; set; }
}
}
