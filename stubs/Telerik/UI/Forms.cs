// Stand-in for the forms types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadColorDialogForm : RadControl {
    public Color SelectedColor { get; set; }
    public void ShowDialog() { }
}

public partial class RadFormElement : LightVisualElement {
}

public partial class RadFormMdiControlStripItem : LightVisualElement {
    public RadFormMdiControlStripItem() { CloseButton = AddPart(new RadButtonElement()); Fill = AddPart(new FillPrimitive()); MaximizeButton = AddPart(new RadButtonElement()); MinimizeButton = AddPart(new RadButtonElement()); SystemButtonsLayout = AddPart(new LightVisualElement()); }
    public RadButtonElement CloseButton { get; set; }
    public FillPrimitive Fill { get; set; }
    public RadButtonElement MaximizeButton { get; set; }
    public RadButtonElement MinimizeButton { get; set; }
    public LightVisualElement SystemButtonsLayout { get; set; }
}

public partial class RadSpreadsheetFormulaBarElement : LightVisualElement {
    public RadSpreadsheetFormulaBarElement() { ButtonsElement = AddPart(new LightVisualElement()); CancelFormulaButton = AddPart(new RadButtonElement()); InsertFormulaButton = AddPart(new RadButtonElement()); InsertFunctionButton = AddPart(new RadButtonElement()); NameBoxElement = AddPart(new LightVisualElement()); TextBoxElement = AddPart(new RadTextBoxElement()); }
    public LightVisualElement ButtonsElement { get; set; }
    public RadButtonElement CancelFormulaButton { get; set; }
    public RadButtonElement InsertFormulaButton { get; set; }
    public RadButtonElement InsertFunctionButton { get; set; }
    public LightVisualElement NameBoxElement { get; set; }
    public RadTextBoxElement TextBoxElement { get; set; }
}

public partial class RadTabbedForm : RadForm {
    public bool AllowAero { get; set; }
}

public partial class RadTabbedFormControl : RadControl {
    public RadTabbedFormControl() { LeftItemsContainer = AddPart(new RadTabbedFormLeftItemsContainerElement()); RightItemsContainer = AddPart(new RadTabbedFormRightItemsContainerElement()); TabbedFormControlElement = AddPart(new RadTabbedFormControlElement()); }
    public int ItemDragMode { get; set; }
    public RadTabbedFormLeftItemsContainerElement LeftItemsContainer { get; set; }
    public RadTabbedFormRightItemsContainerElement RightItemsContainer { get; set; }
    public RadTabbedFormControlElement TabbedFormControlElement { get; set; }
    public RadCollection<RadTabbedFormControlTab> Tabs { get; } = new RadCollection<RadTabbedFormControlTab>();
}

public partial class RadTabbedFormControlElement : LightVisualElement {
    public RadTabbedFormControlElement() { CaptionTextElement = AddPart(new LightVisualElement()); TabbedFormCaption = AddPart(new RadTabbedFormControlTabbedFormCaptionElement()); }
    public LightVisualElement CaptionTextElement { get; set; }
    public RadTabbedFormControlTabbedFormCaptionElement TabbedFormCaption { get; set; }
}

public partial class RadTabbedFormControlTab : RadControl {
    public RadTabbedFormControlTab(string text0) : this() {  }
    public RadTabbedFormControlTab() {  }
}

public partial class RadTabbedFormControlTabbedFormCaptionElement : LightVisualElement {
    public RadTabbedFormControlTabbedFormCaptionElement() { HelpButton = AddPart(new RadButtonElement()); }
    public RadButtonElement HelpButton { get; set; }
}

public partial class RadTabbedFormLeftItemsContainerElement : LightVisualElement {
    public RadTabbedFormLeftItemsContainerElement() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadTabbedFormRightItemsContainerElement : LightVisualElement {
    public RadTabbedFormRightItemsContainerElement() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadToolbarForm : RadForm {
    public bool AllowAero { get; set; }
    public bool ShowText { get; set; }
}

public partial class RadToolbarFormControl : RadControl {
    public RadToolbarFormControl() { CenterItems = new RadItemOwnerCollection(this.RootElement); FarItems = new RadItemOwnerCollection(this.RootElement); NearItems = new RadItemOwnerCollection(this.RootElement); ToolbarFormControlElement = AddPart(new RadToolbarFormControlElement()); }
    public RadItemOwnerCollection CenterItems { get; private set; }
    public RadItemOwnerCollection FarItems { get; private set; }
    public RadItemOwnerCollection NearItems { get; private set; }
    public bool ShowText { get; set; }
    public RadToolbarFormControlElement ToolbarFormControlElement { get; set; }
}

public partial class RadToolbarFormControlElement : LightVisualElement {
    public RadToolbarFormControlElement() { CaptionTextElement = AddPart(new LightVisualElement()); HelpButton = AddPart(new RadButtonElement()); }
    public LightVisualElement CaptionTextElement { get; set; }
    public RadButtonElement HelpButton { get; set; }
}

public partial class RadToolbarFormTextBoxElement : LightVisualElement {
}
}
