// Stand-in for the ribbon types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class BackstageButtonItem : LightVisualElement {
    public BackstageButtonItem(string text0) : this() { this.Text = text0; }
    public BackstageButtonItem() {  }
}

public partial class BackstageItemsPanelElement : LightVisualElement {
    public BackstageItemsPanelElement() { BackButtonElement = AddPart(new RadButtonElement()); Items = new RadItemOwnerCollection(this); }
    public RadButtonElement BackButtonElement { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class BackstageTabItem : LightVisualElement {
    public BackstageTabItem(string text0) : this() { this.Text = text0; }
    public BackstageTabItem() {  }
}

public partial class RadBackstageElement : LightVisualElement {
    public RadBackstageElement() { TitleBarElement = AddPart(new RadTitleBarElement()); }
    public RadTitleBarElement TitleBarElement { get; set; }
}

public partial class RadGalleryDropDown : RadDropDownMenu {
}

public partial class RadGalleryElement : LightVisualElement {
    public RadGalleryElement() { DownButton = AddPart(new RadButtonElement()); GalleryPopupElement = AddPart(new RadGalleryPopupElement()); Groups = new RadItemOwnerCollection(this); InRibbonBorder = AddPart(new BorderPrimitive()); InRibbonFill = AddPart(new FillPrimitive()); Items = new RadItemOwnerCollection(this); MaxColumns = new RadItemOwnerCollection(this); PopupButton = AddPart(new RadButtonElement()); Tools = new RadItemOwnerCollection(this); UpButton = AddPart(new RadButtonElement()); }
    public RadButtonElement DownButton { get; set; }
    public RadGalleryDropDown GalleryDropDown { get; set; }
    public RadGalleryPopupElement GalleryPopupElement { get; set; }
    public RadItemOwnerCollection Groups { get; private set; }
    public BorderPrimitive InRibbonBorder { get; set; }
    public FillPrimitive InRibbonFill { get; set; }
    public bool ItemSelection { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public RadItemOwnerCollection MaxColumns { get; private set; }
    public RadButtonElement PopupButton { get; set; }
    public RadItemOwnerCollection Tools { get; private set; }
    public RadButtonElement UpButton { get; set; }
}

public partial class RadGalleryGroupFilter : RadControl {
    public RadGalleryGroupFilter() { Items = new RadItemOwnerCollection(this.RootElement); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadGalleryGroupItem : RadItem {
    public RadGalleryGroupItem(string text0) : this() { this.Text = text0; }
    public RadGalleryGroupItem() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadGalleryItem : RadItem {
    public RadGalleryItem(string text0) : this() { this.Text = text0; }
    public RadGalleryItem() {  }
    public string DescriptionText { get; set; }
    public DisplayStyle DisplayStyle { get; set; }
    public Image Image { get; set; }
}

public partial class RadGalleryPopupElement : LightVisualElement {
    public RadGalleryPopupElement() { MenuElement = AddPart(new RadMenuElement()); ScrollViewer = AddPart(new LightVisualElement()); SizingGrip = AddPart(new LightVisualElement()); }
    public RadMenuElement MenuElement { get; set; }
    public LightVisualElement ScrollViewer { get; set; }
    public LightVisualElement SizingGrip { get; set; }
}

public partial class RadRibbonBar : RadControl {
    public RadRibbonBar() { CommandTabs = new RadItemOwnerCollection(this.RootElement); ExitButton = AddPart(new RadRibbonBarExitButton()); OptionsButton = AddPart(new RadRibbonBarOptionsButton()); QuickAccessToolBarItems = new RadItemOwnerCollection(this.RootElement); RibbonBarElement = AddPart(new RadRibbonBarElement()); StartMenuItems = new RadItemOwnerCollection(this.RootElement); StartMenuRightColumnItems = new RadItemOwnerCollection(this.RootElement); }
    public ApplicationMenuStyle ApplicationMenuStyle { get; set; }
    public RadItemOwnerCollection CommandTabs { get; private set; }
    public bool EnableKeyMap { get; set; }
    public RadRibbonBarExitButton ExitButton { get; set; }
    public RadRibbonBarOptionsButton OptionsButton { get; set; }
    public RadItemOwnerCollection QuickAccessToolBarItems { get; private set; }
    public bool QuickAccessToolbarBelowRibbon { get; set; }
    public RadRibbonBarElement RibbonBarElement { get; set; }
    public RadItemOwnerCollection StartMenuItems { get; private set; }
    public RadItemOwnerCollection StartMenuRightColumnItems { get; private set; }
}

public partial class RadRibbonBarApplicationButtonElement : RadApplicationMenuButtonElement {
}

public partial class RadRibbonBarBackstageView : RadControl {
    public RadRibbonBarBackstageView() { BackstageElement = AddPart(new RadBackstageElement()); Items = new RadItemOwnerCollection(this.RootElement); }
    public RadBackstageElement BackstageElement { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadRibbonBarButtonGroup : LightVisualElement {
    public RadRibbonBarButtonGroup() { Items = new RadItemOwnerCollection(this); }
    public int CollapseStep { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public Orientation Orientation { get; set; }
}

public partial class RadRibbonBarElement : LightVisualElement {
    public RadRibbonBarElement() { ApplicationButtonElement = AddPart(new RadRibbonBarApplicationButtonElement()); CommandTabs = new RadItemOwnerCollection(this); ExpandButton = AddPart(new RadButtonElement()); HelpButton = AddPart(new RadButtonElement()); MDIbutton = AddPart(new RadRibbonBarMDIbuttonElement()); QuickAccessToolBar = AddPart(new RadQuickAccessToolBar()); RibbonCaption = AddPart(new RadRibbonBarRibbonCaptionElement()); ButtonsContainer = AddPart(new LightVisualElement()); CaptionBorder = AddPart(new BorderPrimitive()); CaptionFill = AddPart(new FillPrimitive()); TabStripElement = AddPart(new RadRibbonBarTabStripElement()); }
    public RadRibbonBarApplicationButtonElement ApplicationButtonElement { get; set; }
    public RadItemOwnerCollection CommandTabs { get; private set; }
    public RadButtonElement ExpandButton { get; set; }
    public RadButtonElement HelpButton { get; set; }
    public RadRibbonBarMDIbuttonElement MDIbutton { get; set; }
    public RadQuickAccessToolBar QuickAccessToolBar { get; set; }
    public RadRibbonBarRibbonCaptionElement RibbonCaption { get; set; }
    public LightVisualElement ButtonsContainer { get; set; }
    public BorderPrimitive CaptionBorder { get; set; }
    public FillPrimitive CaptionFill { get; set; }
    public RadRibbonBarTabStripElement TabStripElement { get; set; }
}

public partial class RadRibbonBarExitButton : LightVisualElement {
    public RadRibbonBarExitButton() { ButtonElement = AddPart(new RadButtonElement()); }
    public RadButtonElement ButtonElement { get; set; }
    public bool CanFocus { get; set; }
    public int ZIndex { get; set; }
}

public partial class RadRibbonBarGroup : RadItem {
    public RadRibbonBarGroup() { GroupBorder = AddPart(new BorderPrimitive()); GroupFill = AddPart(new FillPrimitive()); Items = new RadItemOwnerCollection(this); }
    public int CollapseStep { get; set; }
    public BorderPrimitive GroupBorder { get; set; }
    public FillPrimitive GroupFill { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public Orientation Orientation { get; set; }
    public bool ShowDialogButton { get; set; }
}

public partial class RadRibbonBarMDIbuttonElement : LightVisualElement {
    public RadRibbonBarMDIbuttonElement() { CloseButton = AddPart(new RadButtonElement()); MaximizeButton = AddPart(new RadButtonElement()); MinimizeButton = AddPart(new RadButtonElement()); }
    public RadButtonElement CloseButton { get; set; }
    public RadButtonElement MaximizeButton { get; set; }
    public RadButtonElement MinimizeButton { get; set; }
}

public partial class RadRibbonBarOptionsButton : LightVisualElement {
    public RadRibbonBarOptionsButton() { ButtonElement = AddPart(new RadButtonElement()); }
    public RadButtonElement ButtonElement { get; set; }
    public bool CanFocus { get; set; }
    public int ZIndex { get; set; }
}

public partial class RadRibbonBarRibbonCaptionCaptionLayout : LightVisualElement {
    public RadRibbonBarRibbonCaptionCaptionLayout() { CaptionTextElement = AddPart(new LightVisualElement()); }
    public LightVisualElement CaptionTextElement { get; set; }
}

public partial class RadRibbonBarRibbonCaptionElement : LightVisualElement {
    public RadRibbonBarRibbonCaptionElement() { CaptionLayout = AddPart(new RadRibbonBarRibbonCaptionCaptionLayout()); CloseButton = AddPart(new RadButtonElement()); HelpButton = AddPart(new RadButtonElement()); MaximizeButton = AddPart(new RadButtonElement()); MinimizeButton = AddPart(new RadButtonElement()); SystemButtons = AddPart(new LightVisualElement()); }
    public RadRibbonBarRibbonCaptionCaptionLayout CaptionLayout { get; set; }
    public RadButtonElement CloseButton { get; set; }
    public RadButtonElement HelpButton { get; set; }
    public RadButtonElement MaximizeButton { get; set; }
    public RadButtonElement MinimizeButton { get; set; }
    public LightVisualElement SystemButtons { get; set; }
}

public partial class RadRibbonBarTabStripElement : LightVisualElement {
    public RadRibbonBarTabStripElement() { ContentArea = AddPart(new LightVisualElement()); ItemContainer = AddPart(new LightVisualElement()); Items = new RadItemOwnerCollection(this); }
    public LightVisualElement ContentArea { get; set; }
    public LightVisualElement ItemContainer { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadRibbonForm : RadForm {
    public bool AllowAero { get; set; }
}

public partial class RibbonBarGroupSeparator : LightVisualElement {
}

public partial class RibbonTab : RadItem {
    public RibbonTab() { ContentPanel = AddPart(new RibbonTabContentPanel()); Items = new RadItemOwnerCollection(this); }
    public bool CanFocus { get; set; }
    public RibbonTabContentPanel ContentPanel { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RibbonTabContentPanel : LightVisualElement {
    public bool CausesValidation { get; set; }
}
}
