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

namespace Telerik.WinControls.UI
{
public enum PageViewMode { Backstage, ExplorerBar, NavigationView, OfficeNavigationBar, Outlook, Stack, Strip }

public partial class RadPageView : RadControl {
    public RadPageView() { SelectedPage = AddPart(new LightVisualElement()); ViewElement = AddPart(new RadViewElement()); }
    public event EventHandler PageRemoving;
    public ControlItemCollection<RadPageViewPage> Pages { get; set; }
    public LightVisualElement SelectedPage { get; set; }
    public RadViewElement ViewElement { get; set; }
    public int ViewMode { get; set; }
}

public partial class RadPageViewCancelEventArgs : CancelEventArgs {
}

public partial class RadPageViewExplorerBarElement : LightVisualElement {
    public int ItemSelectionMode { get; set; }
    public int StackPosition { get; set; }
}

public partial class RadPageViewItem {
    public bool IsSystemItem { get; set; }
}

public partial class RadPageViewItemPage {
    public string Text { get; set; }
}

public partial class RadPageViewNavigationViewElement : LightVisualElement {
    public int DisplayMode { get; set; }
}

public partial class RadPageViewOutlookElement : LightVisualElement {
    public void DragGripDown() { }
}

public partial class RadPageViewPage : Panel {
    public RadPageViewPage() { Item = new RadItem(); }
    public RadItem Item { get; set; }
}

public partial class RadPageViewStackElement : LightVisualElement {
    public int ItemSelectionMode { get; set; }
    public int StackPosition { get; set; }
}

public partial class RadPageViewStripButtonElement : LightVisualElement {
}

public partial class RadPageViewStripElement : LightVisualElement {
    public RadPageViewStripElement() { ContentArea = AddPart(new LightVisualElement()); PreviewItem = AddPart(new LightVisualElement()); StripButtons = new RadItemOwnerCollection(this); }
    public LightVisualElement ContentArea { get; set; }
    public int ItemDragMode { get; set; }
    public object NewItemVisibility { get; set; }
    public LightVisualElement PreviewItem { get; set; }
    public bool ShowItemCloseButton { get; set; }
    public bool ShowItemPinButton { get; set; }
    public int StripAlignment { get; set; }
    public RadItemOwnerCollection StripButtons { get; private set; }
}

public partial class RadPageViewStripGroupItem {
    public bool IsSystemItem { get; set; }
}
}
