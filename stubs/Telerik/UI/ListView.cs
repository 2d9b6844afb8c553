// Stand-in for the listview types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class CardListViewVisualItem : LightVisualElement {
}

public partial class DetailListViewDataCellElement : LightVisualElement {
}

public partial class DetailListViewGroupVisualItem : LightVisualElement {
}

public partial class DetailListViewHeaderCellElement : LightVisualElement {
}

public partial class DetailListViewVisualItem : LightVisualElement {
}

public partial class IconListViewGroupVisualItem : LightVisualElement {
}

public partial class IconListViewVisualItem : LightVisualElement {
}

public partial class ListViewDataItemGroup {
    public string Text { get; set; }
}

public partial class ListViewDetailColumn {
    /// <summary>
    /// Both strings are ignored in this stub; the Telerik constructor stores them as the column's
    /// name and header text.
    /// </summary>
    public ListViewDetailColumn(string text0, string text1) : this() {  }
    public ListViewDetailColumn() {  }
}

public partial class ListViewItemCheckbox {
}

public enum ListViewType { DetailsView, IconsView, ListView }

public partial class RadCardView : RadControl {
    public RadCardView() { this.CardViewElement = new RadCardViewElement(); }
    private RadCardViewElement cardViewElement;
    public RadCardViewElement CardViewElement { get => this.cardViewElement; set => this.SetPart(ref this.cardViewElement, value); }
    public RadListViewElement ListViewElement => this.CardViewElement;
    public ListViewType ViewType { get; set; }
}

public partial class RadCardViewElement : RadListViewElement {
}

public partial class RadListView : RadControl {
    public RadListView() { this.ListViewElement = new RadListViewElement(); }
    private RadListViewElement listViewElement;
    public RadListViewElement ListViewElement { get => this.listViewElement; set => this.SetPart(ref this.listViewElement, value); }
    /// <summary>
    /// A plain value in this stub that ListViewElement never sees; in Telerik, setting ViewType
    /// switches the kind of view the list shows.
    /// </summary>
    public ListViewType ViewType { get; set; }
}

public partial class RadListViewElement : LightVisualElement {
    public RadCollection<ListViewDetailColumn> Columns { get; } = new RadCollection<ListViewDetailColumn>();
    public bool EnableColumnSort { get; set; }
    public bool EnableCustomGrouping { get; set; }
    public bool EnableSorting { get; set; }
    public RadCollection<ListViewDataItemGroup> Groups { get; } = new RadCollection<ListViewDataItemGroup>();
    public ListViewDataItemCollection Items { get; } = new ListViewDataItemCollection();
    public bool MultiSelect { get; set; }
    public bool ShowCheckBoxes { get; set; }
    public bool ShowGroups { get; set; }
}

public partial class SimpleListViewGroupVisualItem : LightVisualElement {
}

public partial class SimpleListViewVisualItem : LightVisualElement {
}
}
