// Stand-in for the list types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DescriptionTextListDataItem : RadListDataItem {
    public DescriptionTextListDataItem(string text0, string text1) : this() {  }
    public DescriptionTextListDataItem() {  }
}

public partial class DescriptionTextListVisualItem : LightVisualElement {
    public DescriptionTextListVisualItem() { DescriptionContent = AddPart(new LightVisualElement()); ImageContent = AddPart(new LightVisualElement()); MainContent = AddPart(new LightVisualElement()); Separator = AddPart(new SeparatorElement()); }
    public LightVisualElement DescriptionContent { get; set; }
    public LightVisualElement ImageContent { get; set; }
    public LightVisualElement MainContent { get; set; }
    public SeparatorElement Separator { get; set; }
}

public partial class DropDownPopupForm : RadPopupControlBase {
}

public partial class RadCalculatorDropDown : RadControl {
    public RadCalculatorDropDown() { CalculatorElement = AddPart(new RadCalculatorElement()); }
    public RadCalculatorElement CalculatorElement { get; set; }
    public object Value { get; set; }
}

public partial class RadDropDownButton : RadControl {
    public RadDropDownButton() { DropDownButtonElement = AddPart(new RadDropDownButtonElement()); Items = new RadItemOwnerCollection(this.RootElement); }
    public object Behavior { get; set; }
    public DisplayStyle DisplayStyle { get; set; }
    public RadDropDownButtonElement DropDownButtonElement { get; set; }
    public int DropDownDirection { get; set; }
    public Image Image { get; set; }
    public ContentAlignment ImageAlignment { get; set; }
    public ImageList ImageList { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public bool ShowArrow { get; set; }
    public ImageList SmallImageList { get; set; }
    public ContentAlignment TextAlignment { get; set; }
    public TextImageRelation TextImageRelation { get; set; }
}

public partial class RadDropDownButtonArrowButton : LightVisualElement {
    public RadDropDownButtonArrowButton() { Arrow = AddPart(new LightVisualElement()); Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); TextPrimitive = AddPart(new LightVisualElement()); }
    public LightVisualElement Arrow { get; set; }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
    public LightVisualElement TextPrimitive { get; set; }
}

public partial class RadDropDownButtonElement : RadItem {
    public RadButtonElement ActionButton { get; set; }
    public RadArrowButtonElement ArrowButton { get; set; }
    public int ArrowPosition { get; set; }
    public RadDropDownMenu DropDownMenu { get; set; }
}

public partial class RadDropDownList : RadControl {
    public RadDropDownList() { DropDownListElement = AddPart(new RadDropDownListElement()); }
    public RadDropDownListElement DropDownListElement { get; set; }
    public SizingMode DropDownSizingMode { get; set; }
    public RadDropDownStyle DropDownStyle { get; set; }
    public RadListDataItemCollection Items => this.DropDownListElement.Items;
    public int SelectedIndex { get; set; }
    public event Telerik.WinControls.UI.Data.PositionChangedEventHandler SelectedIndexChanged;
    public RadListDataItem SelectedItem { get => this.DropDownListElement.SelectedItem; set => this.DropDownListElement.SelectedItem = value; }
    public object SelectedValue { get; set; }
    public SortStyle SortStyle { get; set; }
}

public partial class RadDropDownListElement : LightVisualElement {
    public RadDropDownListElement() { Popup = AddPart(new RadDropDownListPopupElement()); }
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
    public RadListDataItem SelectedItem { get; set; }
    public RadDropDownListPopupElement Popup { get; set; }
    public DropDownPopupForm PopupForm { get; set; }
    public RadTextBox TextBox { get; set; }
}

public partial class RadDropDownListPopupElement : LightVisualElement {
    public void LoadElementTree() { }
}

public partial class RadDropDownTextBoxElement : LightVisualElement {
}

public partial class RadListBoxItem {
    public string Text { get; set; }
    protected virtual Type ThemeEffectiveType => default;
}

public partial class RadListControl : RadControl {
    public RadListControl() { ListElement = AddPart(new LightVisualElement()); }
    public void BeginUpdate() { }
    public void EndUpdate() { }
    public int ItemHeight { get; set; }
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
    public LightVisualElement ListElement { get; set; }
    public int SelectedIndex { get; set; }
    public event Telerik.WinControls.UI.Data.PositionChangedEventHandler SelectedIndexChanged;
    public RadListDataItem SelectedItem { get; set; }
    public SelectionMode SelectionMode { get; set; }
}

public partial class RadListDataItem {
    public RadListDataItem(string text0) : this() { this.Text = text0; }
    public RadListDataItem(string text0, object value1) : this() { this.Text = text0; }
    public RadListDataItem() {  }
    public Image Image { get; set; }
    public object Tag { get; set; }
    public string Text { get; set; }
}

public partial class RadListVisualItem : LightVisualElement {
}

public partial class ThumbnailListElement : LightVisualElement {
}

public partial class ThumbnailListHeaderElement : LightVisualElement {
}

public partial class WeakReferenceList<T> {
}
}
