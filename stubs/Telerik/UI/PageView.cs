// Stand-in for the pageview types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public enum PageViewMode { Backstage, ExplorerBar, NavigationView, OfficeNavigationBar, Outlook, Stack, Strip }

public partial class RadPageView : RadControl {
    public RadPageView() { Pages = new ControlItemCollection<RadPageViewPage>(this); ViewElement = AddPart(new RadPageViewElement()); }
    public event EventHandler PageRemoving;
    public ControlItemCollection<RadPageViewPage> Pages { get; private set; }
    public RadPageViewPage SelectedPage { get; set; }
    public RadPageViewElement ViewElement { get; set; }
    public PageViewMode ViewMode { get; set; }
}

public partial class RadPageViewCancelEventArgs : CancelEventArgs {
}

public partial class RadPageViewElement : LightVisualElement {
    public RadPageViewElement() { Footer = AddPart(new RadPageViewFooterElement()); }
    public RadPageViewFooterElement Footer { get; set; }
    public int ItemDragMode { get; set; }
    public bool ShowItemCloseButton { get; set; }
}

public partial class RadPageViewExplorerBarElement : RadPageViewStackElement {
}

public partial class RadPageViewFooterElement : LightVisualElement {
}

public partial class RadPageViewItem : LightVisualElement {
    public bool IsSystemItem { get; set; }
    public bool IsPinned { get; set; }
}

public partial class RadPageViewItemPage : RadPageViewPage {
}

public partial class RadPageViewNavigationViewElement : RadPageViewStripElement {
    public NavigationViewDisplayModes DisplayMode { get; set; }
}

public partial class RadPageViewOutlookElement : RadPageViewStackElement {
    public void DragGripDown() { }
}

public partial class RadPageViewPage : Panel {
    public RadPageViewPage() { Item = new RadPageViewItem(); }
    public Image Image { get; set; }
    public RadPageViewItem Item { get; set; }
}

public partial class RadPageViewStackElement : RadPageViewElement {
    public StackViewItemSelectionMode ItemSelectionMode { get; set; }
    public StackViewPosition StackPosition { get; set; }
}

public partial class RadPageViewStripButtonElement : LightVisualElement {
}

public partial class RadPageViewStripElement : RadPageViewElement {
    public RadPageViewStripElement() { ContentArea = AddPart(new LightVisualElement()); PreviewItem = AddPart(new RadItem()); StripButtons = new RadItemOwnerCollection(this); ItemContainer = AddPart(new RadPageViewStripItemContainerElement()); Items = new RadItemOwnerCollection(this); NewItem = AddPart(new LightVisualElement()); }
    public LightVisualElement ContentArea { get; set; }
    public StripViewNewItemVisibility NewItemVisibility { get; set; }
    public RadItem PreviewItem { get; set; }
    public bool ShowItemPinButton { get; set; }
    public StripViewAlignment StripAlignment { get; set; }
    public RadItemOwnerCollection StripButtons { get; private set; }
    public RadPageViewStripItemContainerElement ItemContainer { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public LightVisualElement NewItem { get; set; }
}

public partial class RadPageViewStripGroupItem : RadPageViewItem {
}

public partial class RadPageViewStripItemContainerElement : LightVisualElement {
    public RadPageViewStripItemContainerElement() { ButtonsPanel = AddPart(new LightVisualElement()); }
    public LightVisualElement ButtonsPanel { get; set; }
}
}
