// Stand-in for the menus types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public enum ApplicationMenuStyle { Backstage, Classic }

public delegate void PropertyGridContextMenuOpeningEventHandler(object sender, PropertyGridContextMenuOpeningEventArgs e);

public partial class RadApplicationMenu : RadDropDownButton {
    public RadApplicationMenu() { ButtonItems = new RadItemOwnerCollection(this.RootElement); RightColumnItems = new RadItemOwnerCollection(this.RootElement); }
    public RadItemOwnerCollection ButtonItems { get; private set; }
    public RadItemOwnerCollection RightColumnItems { get; private set; }
}

public partial class RadApplicationMenuButtonActionButton : LightVisualElement {
    public RadApplicationMenuButtonActionButton() { BorderElement = AddPart(new LightVisualElement()); ButtonFillElement = AddPart(new LightVisualElement()); ImagePrimitive = AddPart(new LightVisualElement()); }
    public LightVisualElement BorderElement { get; set; }
    public LightVisualElement ButtonFillElement { get; set; }
    public LightVisualElement ImagePrimitive { get; set; }
}

public partial class RadApplicationMenuButtonArrowButton : LightVisualElement {
    public RadApplicationMenuButtonArrowButton() { Arrow = AddPart(new LightVisualElement()); Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); TextPrimitive = AddPart(new LightVisualElement()); }
    public LightVisualElement Arrow { get; set; }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
    public LightVisualElement TextPrimitive { get; set; }
}

public partial class RadApplicationMenuButtonElement : RadDropDownButtonElement {
}

public partial class RadApplicationMenuDropDown : RadDropDownMenu {
}

public partial class RadApplicationMenuDropDownBottomContentElement : LightVisualElement {
    public RadApplicationMenuDropDownBottomContentElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
}

public partial class RadApplicationMenuDropDownContentElement : LightVisualElement {
    public RadApplicationMenuDropDownContentElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
}

public partial class RadApplicationMenuDropDownElement : LightVisualElement {
    public RadApplicationMenuDropDownElement() { BottomContentElement = AddPart(new RadApplicationMenuDropDownBottomContentElement()); ContentElement = AddPart(new RadApplicationMenuDropDownContentElement()); MenuElement = AddPart(new RadMenuElement()); TopContentElement = AddPart(new RadApplicationMenuDropDownTopContentElement()); TopRightContentElement = AddPart(new RadApplicationMenuDropDownTopRightContentElement()); }
    public RadApplicationMenuDropDownBottomContentElement BottomContentElement { get; set; }
    public RadApplicationMenuDropDownContentElement ContentElement { get; set; }
    public RadMenuElement MenuElement { get; set; }
    public RadApplicationMenuDropDownTopContentElement TopContentElement { get; set; }
    public RadApplicationMenuDropDownTopRightContentElement TopRightContentElement { get; set; }
}

public partial class RadApplicationMenuDropDownTopContentElement : LightVisualElement {
    public RadApplicationMenuDropDownTopContentElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
}

public partial class RadApplicationMenuDropDownTopRightContentElement : LightVisualElement {
    public RadApplicationMenuDropDownTopRightContentElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); LeftColumnElement = AddPart(new LightVisualElement()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
    public LightVisualElement LeftColumnElement { get; set; }
}

public partial class RadContextMenu : Component {
    public RadItemOwnerCollection Items { get; set; }
    protected virtual void OnDropDownOpening(CancelEventArgs args) { }
    public void Show(Point arg0) { }
    public string ThemeName { get; set; }
}

public partial class RadContextMenuManager : Component {
}

public partial class RadDropDownMenu : RadPopupControlBase {
    public RadDropDownMenu() { PopupElement = new LightVisualElement(); }
    public RadItemOwnerCollection Items { get; set; }
    public LightVisualElement PopupElement { get; set; }
}

public partial class RadDropDownMenuElement : LightVisualElement {
    public RadDropDownMenuElement() { Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); HeaderColumnBorder = AddPart(new BorderPrimitive()); HeaderColumnFill = AddPart(new FillPrimitive()); HeaderColumnImage = AddPart(new LightVisualElement()); LayoutPanel = AddPart(new LightVisualElement()); LeftColumnBorder = AddPart(new BorderPrimitive()); LeftColumnFill = AddPart(new FillPrimitive()); }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
    public BorderPrimitive HeaderColumnBorder { get; set; }
    public FillPrimitive HeaderColumnFill { get; set; }
    public LightVisualElement HeaderColumnImage { get; set; }
    public string HeaderColumnText { get; set; }
    public LightVisualElement LayoutPanel { get; set; }
    public BorderPrimitive LeftColumnBorder { get; set; }
    public FillPrimitive LeftColumnFill { get; set; }
}

public partial class RadMenu : RadControl {
    public RadMenu() { Items = new RadItemOwnerCollection(this.RootElement); MenuElement = AddPart(new RadMenuElement()); }
    public RadItemOwnerCollection Items { get; private set; }
    public RadMenuElement MenuElement { get; set; }
}

public partial class RadMenuButtonItem : RadMenuItemBase {
    public RadMenuButtonItem(string text0) : this() { this.Text = text0; }
    public RadMenuButtonItem() {  }
}

public partial class RadMenuComboItem : RadMenuItemBase {
}

public partial class RadMenuContentItem : RadMenuItemBase {
    public RadMenuContentItem() { ContentElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ContentElement { get; set; }
}

public partial class RadMenuElement : LightVisualElement {
    public RadMenuElement() { ItemsLayout = AddPart(new LightVisualElement()); MenuBorder = AddPart(new BorderPrimitive()); MenuFill = AddPart(new FillPrimitive()); SystemButtons = AddPart(new LightVisualElement()); Border = AddPart(new BorderPrimitive()); Fill = AddPart(new FillPrimitive()); LeftColumnBorder = AddPart(new BorderPrimitive()); LeftColumnElement = AddPart(new LightVisualElement()); LeftColumnFill = AddPart(new FillPrimitive()); }
    public RadButtonElement CloseButton { get; set; }
    public LightVisualElement ItemsLayout { get; set; }
    public RadButtonElement MaximizeButton { get; set; }
    public BorderPrimitive MenuBorder { get; set; }
    public FillPrimitive MenuFill { get; set; }
    public RadButtonElement MinimizeButton { get; set; }
    public LightVisualElement SystemButtons { get; set; }
    public BorderPrimitive Border { get; set; }
    public FillPrimitive Fill { get; set; }
    public BorderPrimitive LeftColumnBorder { get; set; }
    public LightVisualElement LeftColumnElement { get; set; }
    public FillPrimitive LeftColumnFill { get; set; }
}

public partial class RadMenuHeaderItem : RadMenuItemBase {
    public RadMenuHeaderItem(string text0) : this() { this.Text = text0; }
    public RadMenuHeaderItem() {  }
}

public partial class RadMenuHostItem : RadMenuItemBase {
    public RadMenuHostItem(string text0) : this() { this.Text = text0; }
    public RadMenuHostItem() {  }
    public Control HostedControl { get; }
    public RadMenuHostItem(Control hostedControl) { this.HostedControl = hostedControl; }
}

public partial class RadMenuItem : RadMenuItemBase {
    public RadMenuItem(string text0) : this() { this.Text = text0; }
    public RadMenuItem(string text0, string text1) : this() { this.Text = text0; }
    public RadMenuItem() { Layout = AddPart(new RadMenuLayout()); }
    public string AccessibleDescription { get; set; }
    public Padding BorderThickness { get; set; }
    protected virtual bool CanHandleShortcut(ShortcutEventArgs e) => default;
    public bool CheckOnClick { get; set; }
    public string DescriptionText { get; set; }
    public string DropDownHeaderText { get; set; }
    public event EventHandler DropDownOpening;
    public Image Image { get; set; }
    public bool IsChecked { get; set; }
    public bool IsMainMenuItem { get; set; }
    public string KeyTip { get; set; }
    public RadMenuLayout Layout { get; set; }
    protected virtual void OnClick(EventArgs e) { }
    public object Owner { get; set; }
    public RadCollection<RadShortcut> Shortcuts { get; } = new RadCollection<RadShortcut>();
    public TextImageRelation TextImageRelation { get; set; }
    protected virtual Type ThemeEffectiveType => default;
    public Telerik.WinControls.Enumerations.ToggleState ToggleState { get; set; }
    public string ToolTipText { get; set; }
}

public partial class RadMenuItemBase : RadButtonItem {
    public RadMenuItemBase() { DropDown = AddPart(new RadMenuItemBaseDropDownElement()); Items = new RadItemOwnerCollection(this); }
    public RadMenuItemBaseDropDownElement DropDown { get; set; }
    public bool HasChildren { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadMenuItemBaseDropDownElement : LightVisualElement {
    public RootRadElement RootElement { get; set; }
}

public partial class RadMenuLayout : LightVisualElement {
    public RadMenuLayout() { Checkmark = AddPart(new RadCheckmark()); }
    public RadCheckmark Checkmark { get; set; }
}

public partial class RadMenuSeparatorItem : RadMenuItemBase {
    public ElementVisibility TextVisibility { get; set; }
}

public partial class RadRibbonBarGroupDropDownMenu : RadDropDownMenu {
}

public partial class RadRibbonBarGroupDropDownMenuElement : LightVisualElement {
}

public partial class RadToolbarFormMenuItem : RadMenuItemBase {
}
}
