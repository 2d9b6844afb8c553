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
    public BackstageItemsPanelElement() { this.BackButtonElement = new RadButtonElement(); Items = new RadItemOwnerCollection(this); }
    private RadButtonElement backButtonElement;
    public RadButtonElement BackButtonElement { get => this.backButtonElement; set => this.SetPart(ref this.backButtonElement, value); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class BackstageTabItem : LightVisualElement {
    public BackstageTabItem(string text0) : this() { this.Text = text0; }
    public BackstageTabItem() {  }
}

public partial class RadBackstageElement : LightVisualElement {
    public RadBackstageElement() { this.TitleBarElement = new RadTitleBarElement(); }
    private RadTitleBarElement titleBarElement;
    public RadTitleBarElement TitleBarElement { get => this.titleBarElement; set => this.SetPart(ref this.titleBarElement, value); }
}

public partial class RadGalleryDropDown : RadDropDownMenu {
}

/// <summary>A gallery in a ribbon: its fill, its border, a viewer whose layout holds the items, the scroll and popup buttons, the popup.</summary>
public partial class RadGalleryElement : LightVisualElement {
    public RadGalleryElement() { this.InRibbonFill = new FillPrimitive(); this.InRibbonBorder = new BorderPrimitive(); Items = new RadItemOwnerCollection(this.AddPart(new LightVisualElement()).AddPart(new LightVisualElement())); this.UpButton = new RadButtonElement(); this.DownButton = new RadButtonElement(); this.PopupButton = new RadButtonElement(); this.GalleryPopupElement = new RadGalleryPopupElement(); Groups = new RadItemOwnerCollection(this); Tools = new RadItemOwnerCollection(this); }
    private RadButtonElement downButton;
    public RadButtonElement DownButton { get => this.downButton; set => this.SetPart(ref this.downButton, value); }
    public RadGalleryDropDown GalleryDropDown { get; set; }
    private RadGalleryPopupElement galleryPopupElement;
    public RadGalleryPopupElement GalleryPopupElement { get => this.galleryPopupElement; set => this.SetPart(ref this.galleryPopupElement, value); }
    public RadItemOwnerCollection Groups { get; private set; }
    private BorderPrimitive inRibbonBorder;
    public BorderPrimitive InRibbonBorder { get => this.inRibbonBorder; set => this.SetPart(ref this.inRibbonBorder, value); }
    private FillPrimitive inRibbonFill;
    public FillPrimitive InRibbonFill { get => this.inRibbonFill; set => this.SetPart(ref this.inRibbonFill, value); }
    public bool ItemSelection { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public int MaxColumns { get; set; }
    private RadButtonElement popupButton;
    public RadButtonElement PopupButton { get => this.popupButton; set => this.SetPart(ref this.popupButton, value); }
    public RadItemOwnerCollection Tools { get; private set; }
    private RadButtonElement upButton;
    public RadButtonElement UpButton { get => this.upButton; set => this.SetPart(ref this.upButton, value); }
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
    public RadGalleryPopupElement() { this.MenuElement = new RadMenuElement(); this.ScrollViewer = new LightVisualElement(); this.SizingGrip = new LightVisualElement(); }
    private RadMenuElement menuElement;
    public RadMenuElement MenuElement { get => this.menuElement; set => this.SetPart(ref this.menuElement, value); }
    private LightVisualElement scrollViewer;
    public LightVisualElement ScrollViewer { get => this.scrollViewer; set => this.SetPart(ref this.scrollViewer, value); }
    private LightVisualElement sizingGrip;
    public LightVisualElement SizingGrip { get => this.sizingGrip; set => this.SetPart(ref this.sizingGrip, value); }
}

public partial class RadRibbonBar : RadControl {
    /// <summary>
    /// QuickAccessToolBarItems in this stub is a separate collection owned by the root element, so
    /// items added to it never reach RibbonBarElement.QuickAccessToolBar. In Telerik, this property
    /// exposes the quick access toolbar's own items.
    /// </summary>
    public RadRibbonBar() { this.ExitButton = new RadRibbonBarExitButton(); this.OptionsButton = new RadRibbonBarOptionsButton(); QuickAccessToolBarItems = new RadItemOwnerCollection(this.RootElement); this.RibbonBarElement = new RadRibbonBarElement(); StartMenuItems = new RadItemOwnerCollection(this.RootElement); StartMenuRightColumnItems = new RadItemOwnerCollection(this.RootElement); }
    public ApplicationMenuStyle ApplicationMenuStyle { get; set; }
    public RadItemOwnerCollection CommandTabs => this.RibbonBarElement.CommandTabs;
    public bool EnableKeyMap { get; set; }
    private RadRibbonBarExitButton exitButton;
    public RadRibbonBarExitButton ExitButton { get => this.exitButton; set => this.SetPart(ref this.exitButton, value); }
    private RadRibbonBarOptionsButton optionsButton;
    public RadRibbonBarOptionsButton OptionsButton { get => this.optionsButton; set => this.SetPart(ref this.optionsButton, value); }
    public RadItemOwnerCollection QuickAccessToolBarItems { get; private set; }
    public bool QuickAccessToolbarBelowRibbon { get; set; }
    private RadRibbonBarElement ribbonBarElement;
    public RadRibbonBarElement RibbonBarElement { get => this.ribbonBarElement; set => this.SetPart(ref this.ribbonBarElement, value); }
    public RadItemOwnerCollection StartMenuItems { get; private set; }
    public RadItemOwnerCollection StartMenuRightColumnItems { get; private set; }
}

public partial class RadRibbonBarApplicationButtonElement : RadApplicationMenuButtonElement {
}

public partial class RadRibbonBarBackstageView : RadControl {
    public RadRibbonBarBackstageView() { this.BackstageElement = new RadBackstageElement(); Items = new RadItemOwnerCollection(this.RootElement); }
    private RadBackstageElement backstageElement;
    public RadBackstageElement BackstageElement { get => this.backstageElement; set => this.SetPart(ref this.backstageElement, value); }
    public RadItemOwnerCollection Items { get; private set; }
}

/// <summary>Items side by side or stacked: a fill, the layout holding the items, a border.</summary>
public partial class RadRibbonBarButtonGroup : LightVisualElement {
    public RadRibbonBarButtonGroup() { this.AddPart(new FillPrimitive()); Items = new RadItemOwnerCollection(this.AddPart(new LightVisualElement())); this.AddPart(new BorderPrimitive()); }
    public int CollapseStep { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public Orientation Orientation { get; set; }
}

public partial class RadRibbonBarElement : LightVisualElement {
    public RadRibbonBarElement() { this.ApplicationButtonElement = new RadRibbonBarApplicationButtonElement(); this.ExpandButton = new RadButtonElement(); this.HelpButton = new RadButtonElement(); this.MDIbutton = new RadRibbonBarMDIbuttonElement(); this.QuickAccessToolBar = new RadQuickAccessToolBar(); this.RibbonCaption = new RadRibbonBarRibbonCaptionElement(); this.ButtonsContainer = new LightVisualElement(); this.CaptionBorder = new BorderPrimitive(); this.CaptionFill = new FillPrimitive(); this.TabStripElement = new RadRibbonBarTabStripElement(); }
    private RadRibbonBarApplicationButtonElement applicationButtonElement;
    public RadRibbonBarApplicationButtonElement ApplicationButtonElement { get => this.applicationButtonElement; set => this.SetPart(ref this.applicationButtonElement, value); }
    /// <summary>The ribbon's tabs are the items of its tab strip.</summary>
    public RadItemOwnerCollection CommandTabs => this.TabStripElement.Items;
    private RadButtonElement expandButton;
    public RadButtonElement ExpandButton { get => this.expandButton; set => this.SetPart(ref this.expandButton, value); }
    private RadButtonElement helpButton;
    public RadButtonElement HelpButton { get => this.helpButton; set => this.SetPart(ref this.helpButton, value); }
    private RadRibbonBarMDIbuttonElement mDIbutton;
    public RadRibbonBarMDIbuttonElement MDIbutton { get => this.mDIbutton; set => this.SetPart(ref this.mDIbutton, value); }
    private RadQuickAccessToolBar quickAccessToolBar;
    public RadQuickAccessToolBar QuickAccessToolBar { get => this.quickAccessToolBar; set => this.SetPart(ref this.quickAccessToolBar, value); }
    private RadRibbonBarRibbonCaptionElement ribbonCaption;
    public RadRibbonBarRibbonCaptionElement RibbonCaption { get => this.ribbonCaption; set => this.SetPart(ref this.ribbonCaption, value); }
    private LightVisualElement buttonsContainer;
    public LightVisualElement ButtonsContainer { get => this.buttonsContainer; set => this.SetPart(ref this.buttonsContainer, value); }
    private BorderPrimitive captionBorder;
    public BorderPrimitive CaptionBorder { get => this.captionBorder; set => this.SetPart(ref this.captionBorder, value); }
    private FillPrimitive captionFill;
    public FillPrimitive CaptionFill { get => this.captionFill; set => this.SetPart(ref this.captionFill, value); }
    private RadRibbonBarTabStripElement tabStripElement;
    public RadRibbonBarTabStripElement TabStripElement { get => this.tabStripElement; set => this.SetPart(ref this.tabStripElement, value); }
}

public partial class RadRibbonBarExitButton : LightVisualElement {
    public RadRibbonBarExitButton() { this.ButtonElement = new RadButtonElement(); }
    private RadButtonElement buttonElement;
    public RadButtonElement ButtonElement { get => this.buttonElement; set => this.SetPart(ref this.buttonElement, value); }
    public bool CanFocus { get; set; }
    public int ZIndex { get; set; }
}

/// <summary>
/// A ribbon group: the drop-down button it shows when collapsed, then its layout of a caption fill (caption
/// layout: dialog button, caption text) and an inner fill (inner border, layout of the items), then its border and fill.
/// </summary>
public partial class RadRibbonBarGroup : RadItem {
    public RadRibbonBarGroup() {
        this.DropDownButtonElement = this.AddPart(new RadRibbonBarGroupDropDownButtonElement { Visibility = ElementVisibility.Collapsed });
        LightVisualElement layout = this.AddPart(new LightVisualElement());
        LightVisualElement captionLayout = layout.AddPart(new FillPrimitive()).AddPart(new LightVisualElement());
        this.DialogButton = captionLayout.AddPart(new RadButtonElement());
        captionLayout.AddPart(new TextPrimitive());
        FillPrimitive innerFill = layout.AddPart(new FillPrimitive());
        innerFill.AddPart(new BorderPrimitive());
        Items = new RadItemOwnerCollection(innerFill.AddPart(new LightVisualElement()));
        this.GroupBorder = new BorderPrimitive(); this.GroupFill = new FillPrimitive();
    }
    public RadRibbonBarGroupDropDownButtonElement DropDownButtonElement { get; }
    public RadButtonElement DialogButton { get; }
    public int CollapseStep { get; set; }
    private BorderPrimitive groupBorder;
    public BorderPrimitive GroupBorder { get => this.groupBorder; set => this.SetPart(ref this.groupBorder, value); }
    private FillPrimitive groupFill;
    public FillPrimitive GroupFill { get => this.groupFill; set => this.SetPart(ref this.groupFill, value); }
    public RadItemOwnerCollection Items { get; private set; }
    public Orientation Orientation { get; set; }
    /// <summary>
    /// ShowDialogButton in this stub is a plain flag and leaves DialogButton unchanged. In Telerik,
    /// it shows or hides the group's dialog button.
    /// </summary>
    public bool ShowDialogButton { get; set; }
}

public partial class RadRibbonBarMDIbuttonElement : LightVisualElement {
    public RadRibbonBarMDIbuttonElement() { this.CloseButton = new RadButtonElement(); this.MaximizeButton = new RadButtonElement(); this.MinimizeButton = new RadButtonElement(); }
    private RadButtonElement closeButton;
    public RadButtonElement CloseButton { get => this.closeButton; set => this.SetPart(ref this.closeButton, value); }
    private RadButtonElement maximizeButton;
    public RadButtonElement MaximizeButton { get => this.maximizeButton; set => this.SetPart(ref this.maximizeButton, value); }
    private RadButtonElement minimizeButton;
    public RadButtonElement MinimizeButton { get => this.minimizeButton; set => this.SetPart(ref this.minimizeButton, value); }
}

public partial class RadRibbonBarOptionsButton : LightVisualElement {
    public RadRibbonBarOptionsButton() { this.ButtonElement = new RadButtonElement(); }
    private RadButtonElement buttonElement;
    public RadButtonElement ButtonElement { get => this.buttonElement; set => this.SetPart(ref this.buttonElement, value); }
    public bool CanFocus { get; set; }
    public int ZIndex { get; set; }
}

public partial class RadRibbonBarRibbonCaptionCaptionLayout : LightVisualElement {
    public RadRibbonBarRibbonCaptionCaptionLayout() { this.CaptionTextElement = new LightVisualElement(); }
    private LightVisualElement captionTextElement;
    public LightVisualElement CaptionTextElement { get => this.captionTextElement; set => this.SetPart(ref this.captionTextElement, value); }
}

public partial class RadRibbonBarRibbonCaptionElement : LightVisualElement {
    public RadRibbonBarRibbonCaptionElement() { this.CaptionLayout = new RadRibbonBarRibbonCaptionCaptionLayout(); this.CloseButton = new RadButtonElement(); this.HelpButton = new RadButtonElement(); this.MaximizeButton = new RadButtonElement(); this.MinimizeButton = new RadButtonElement(); this.SystemButtons = new LightVisualElement(); }
    private RadRibbonBarRibbonCaptionCaptionLayout captionLayout;
    public RadRibbonBarRibbonCaptionCaptionLayout CaptionLayout { get => this.captionLayout; set => this.SetPart(ref this.captionLayout, value); }
    private RadButtonElement closeButton;
    public RadButtonElement CloseButton { get => this.closeButton; set => this.SetPart(ref this.closeButton, value); }
    private RadButtonElement helpButton;
    public RadButtonElement HelpButton { get => this.helpButton; set => this.SetPart(ref this.helpButton, value); }
    private RadButtonElement maximizeButton;
    public RadButtonElement MaximizeButton { get => this.maximizeButton; set => this.SetPart(ref this.maximizeButton, value); }
    private RadButtonElement minimizeButton;
    public RadButtonElement MinimizeButton { get => this.minimizeButton; set => this.SetPart(ref this.minimizeButton, value); }
    private LightVisualElement systemButtons;
    public LightVisualElement SystemButtons { get => this.systemButtons; set => this.SetPart(ref this.systemButtons, value); }
}

public partial class RadRibbonBarTabStripElement : LightVisualElement {
    public RadRibbonBarTabStripElement() { this.ContentArea = new LightVisualElement(); this.ItemContainer = new LightVisualElement(); Items = new RadItemOwnerCollection(this); }
    private LightVisualElement contentArea;
    public LightVisualElement ContentArea { get => this.contentArea; set => this.SetPart(ref this.contentArea, value); }
    private LightVisualElement itemContainer;
    public LightVisualElement ItemContainer { get => this.itemContainer; set => this.SetPart(ref this.itemContainer, value); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadRibbonForm : RadForm {
    public bool AllowAero { get; set; }
}

public partial class RibbonBarGroupSeparator : LightVisualElement {
}

public partial class RibbonTab : RadItem {
    public RibbonTab() { this.ContentPanel = new RibbonTabContentPanel(); Items = new RadItemOwnerCollection(this); }
    public bool CanFocus { get; set; }
    private RibbonTabContentPanel contentPanel;
    public RibbonTabContentPanel ContentPanel { get => this.contentPanel; set => this.SetPart(ref this.contentPanel, value); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RibbonTabContentPanel : LightVisualElement {
    public bool CausesValidation { get; set; }
}
}
