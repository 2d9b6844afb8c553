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
public partial class RadFormElement : LightVisualElement {
}

public partial class RadFormMdiControlStripItem : LightVisualElement {
    public RadFormMdiControlStripItem() { this.CloseButton = new RadButtonElement(); this.Fill = new FillPrimitive(); this.MaximizeButton = new RadButtonElement(); this.MinimizeButton = new RadButtonElement(); this.SystemButtonsLayout = new LightVisualElement(); }
    private RadButtonElement closeButton;
    public RadButtonElement CloseButton { get => this.closeButton; set => this.SetPart(ref this.closeButton, value); }
    private FillPrimitive fill;
    public FillPrimitive Fill { get => this.fill; set => this.SetPart(ref this.fill, value); }
    private RadButtonElement maximizeButton;
    public RadButtonElement MaximizeButton { get => this.maximizeButton; set => this.SetPart(ref this.maximizeButton, value); }
    private RadButtonElement minimizeButton;
    public RadButtonElement MinimizeButton { get => this.minimizeButton; set => this.SetPart(ref this.minimizeButton, value); }
    private LightVisualElement systemButtonsLayout;
    public LightVisualElement SystemButtonsLayout { get => this.systemButtonsLayout; set => this.SetPart(ref this.systemButtonsLayout, value); }
}

public partial class RadSpreadsheetFormulaBarElement : LightVisualElement {
    public RadSpreadsheetFormulaBarElement() { this.ButtonsElement = new LightVisualElement(); this.CancelFormulaButton = new RadButtonElement(); this.InsertFormulaButton = new RadButtonElement(); this.InsertFunctionButton = new RadButtonElement(); this.NameBoxElement = new LightVisualElement(); this.TextBoxElement = new RadTextBoxElement(); }
    private LightVisualElement buttonsElement;
    public LightVisualElement ButtonsElement { get => this.buttonsElement; set => this.SetPart(ref this.buttonsElement, value); }
    private RadButtonElement cancelFormulaButton;
    public RadButtonElement CancelFormulaButton { get => this.cancelFormulaButton; set => this.SetPart(ref this.cancelFormulaButton, value); }
    private RadButtonElement insertFormulaButton;
    public RadButtonElement InsertFormulaButton { get => this.insertFormulaButton; set => this.SetPart(ref this.insertFormulaButton, value); }
    private RadButtonElement insertFunctionButton;
    public RadButtonElement InsertFunctionButton { get => this.insertFunctionButton; set => this.SetPart(ref this.insertFunctionButton, value); }
    private LightVisualElement nameBoxElement;
    public LightVisualElement NameBoxElement { get => this.nameBoxElement; set => this.SetPart(ref this.nameBoxElement, value); }
    private RadTextBoxElement textBoxElement;
    public RadTextBoxElement TextBoxElement { get => this.textBoxElement; set => this.SetPart(ref this.textBoxElement, value); }
}

public partial class RadTabbedForm : RadForm {
    public bool AllowAero { get; set; }
}

public partial class RadTabbedFormControl : RadControl {
    public RadTabbedFormControl() { this.LeftItemsContainer = new RadTabbedFormLeftItemsContainerElement(); this.RightItemsContainer = new RadTabbedFormRightItemsContainerElement(); this.TabbedFormControlElement = new RadTabbedFormControlElement(); }
    public TabItemDragMode ItemDragMode { get; set; }
    private RadTabbedFormLeftItemsContainerElement leftItemsContainer;
    public RadTabbedFormLeftItemsContainerElement LeftItemsContainer { get => this.leftItemsContainer; set => this.SetPart(ref this.leftItemsContainer, value); }
    private RadTabbedFormRightItemsContainerElement rightItemsContainer;
    public RadTabbedFormRightItemsContainerElement RightItemsContainer { get => this.rightItemsContainer; set => this.SetPart(ref this.rightItemsContainer, value); }
    private RadTabbedFormControlElement tabbedFormControlElement;
    public RadTabbedFormControlElement TabbedFormControlElement { get => this.tabbedFormControlElement; set => this.SetPart(ref this.tabbedFormControlElement, value); }
    public RadCollection<RadTabbedFormControlTab> Tabs { get; } = new RadCollection<RadTabbedFormControlTab>();
}

public partial class RadTabbedFormControlElement : LightVisualElement {
    public RadTabbedFormControlElement() { this.CaptionTextElement = new LightVisualElement(); this.TabbedFormCaption = new RadTabbedFormControlTabbedFormCaptionElement(); }
    private LightVisualElement captionTextElement;
    public LightVisualElement CaptionTextElement { get => this.captionTextElement; set => this.SetPart(ref this.captionTextElement, value); }
    private RadTabbedFormControlTabbedFormCaptionElement tabbedFormCaption;
    public RadTabbedFormControlTabbedFormCaptionElement TabbedFormCaption { get => this.tabbedFormCaption; set => this.SetPart(ref this.tabbedFormCaption, value); }
}

public partial class RadTabbedFormControlTab : RadControl {
    /// <summary>
    /// This stub drops the text argument, so the tab's text is never set from it, unlike the
    /// Telerik tab, whose text constructor shows the given string as the tab's text.
    /// </summary>
    public RadTabbedFormControlTab(string text0) : this() {  }
    public RadTabbedFormControlTab() {  }
}

public partial class RadTabbedFormControlTabbedFormCaptionElement : LightVisualElement {
    public RadTabbedFormControlTabbedFormCaptionElement() { this.HelpButton = new RadButtonElement(); }
    private RadButtonElement helpButton;
    public RadButtonElement HelpButton { get => this.helpButton; set => this.SetPart(ref this.helpButton, value); }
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
    public RadToolbarFormControl() { CenterItems = new RadItemOwnerCollection(this.RootElement); FarItems = new RadItemOwnerCollection(this.RootElement); NearItems = new RadItemOwnerCollection(this.RootElement); this.ToolbarFormControlElement = new RadToolbarFormControlElement(); }
    public RadItemOwnerCollection CenterItems { get; private set; }
    public RadItemOwnerCollection FarItems { get; private set; }
    public RadItemOwnerCollection NearItems { get; private set; }
    public bool ShowText { get; set; }
    private RadToolbarFormControlElement toolbarFormControlElement;
    public RadToolbarFormControlElement ToolbarFormControlElement { get => this.toolbarFormControlElement; set => this.SetPart(ref this.toolbarFormControlElement, value); }
}

public partial class RadToolbarFormControlElement : LightVisualElement {
    public RadToolbarFormControlElement() { this.CaptionTextElement = new LightVisualElement(); this.HelpButton = new RadButtonElement(); }
    private LightVisualElement captionTextElement;
    public LightVisualElement CaptionTextElement { get => this.captionTextElement; set => this.SetPart(ref this.captionTextElement, value); }
    private RadButtonElement helpButton;
    public RadButtonElement HelpButton { get => this.helpButton; set => this.SetPart(ref this.helpButton, value); }
}

public partial class RadToolbarFormTextBoxElement : LightVisualElement {
}
}
