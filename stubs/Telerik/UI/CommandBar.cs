// Stand-in for the commandbar types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class CommandBarButton : RadCommandBarBaseItem {
}

public partial class CommandBarDropDownButton : RadCommandBarBaseItem {
    public CommandBarDropDownButton() { this.ArrowPart = new CommandBarDropDownButtonArrowPartElement(); Items = new RadItemOwnerCollection(this); }
    private CommandBarDropDownButtonArrowPartElement arrowPart;
    public CommandBarDropDownButtonArrowPartElement ArrowPart { get => this.arrowPart; set => this.SetPart(ref this.arrowPart, value); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class CommandBarDropDownButtonArrowPartElement : LightVisualElement {
    public CommandBarDropDownButtonArrowPartElement() { this.Arrow = new LightVisualElement(); }
    private LightVisualElement arrow;
    public LightVisualElement Arrow { get => this.arrow; set => this.SetPart(ref this.arrow, value); }
}

public partial class CommandBarDropDownList : RadCommandBarBaseItem {
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
}

public partial class CommandBarLabel : RadCommandBarBaseItem {
}

public partial class CommandBarMaskedEditBox : RadCommandBarBaseItem {
}

public partial class CommandBarRowElement : LightVisualElement {
    public CommandBarRowElement() { Strips = new RadElementOwnerCollection<CommandBarStripElement>(this); }
    /// <summary>
    /// Orientation is only stored here; in Telerik the row and its strips lay their items out along
    /// it.
    /// </summary>
    public Orientation Orientation { get; set; }
    public RadElementOwnerCollection<CommandBarStripElement> Strips { get; private set; }
}

public partial class CommandBarSeparator : RadCommandBarBaseItem {
}

public partial class CommandBarSplitButton : RadCommandBarBaseItem {
    public CommandBarSplitButton() { this.ActionPartBorder = new BorderPrimitive(); this.ArrowPart = new CommandBarSplitButtonArrowPartElement(); Items = new RadItemOwnerCollection(this); this.Separator = new SeparatorElement(); }
    private BorderPrimitive actionPartBorder;
    public BorderPrimitive ActionPartBorder { get => this.actionPartBorder; set => this.SetPart(ref this.actionPartBorder, value); }
    private CommandBarSplitButtonArrowPartElement arrowPart;
    public CommandBarSplitButtonArrowPartElement ArrowPart { get => this.arrowPart; set => this.SetPart(ref this.arrowPart, value); }
    public RadItemOwnerCollection Items { get; private set; }
    private SeparatorElement separator;
    public SeparatorElement Separator { get => this.separator; set => this.SetPart(ref this.separator, value); }
}

public partial class CommandBarSplitButtonArrowPartElement : LightVisualElement {
    public CommandBarSplitButtonArrowPartElement() { this.Arrow = new LightVisualElement(); }
    private LightVisualElement arrow;
    public LightVisualElement Arrow { get => this.arrow; set => this.SetPart(ref this.arrow, value); }
}

public partial class CommandBarStripElement : LightVisualElement {
    public CommandBarStripElement() { Items = new RadItemOwnerCollection(this); this.ItemsLayout = new CommandBarStripItemsLayout(); }
    public RadItemOwnerCollection Items { get; private set; }
    private CommandBarStripItemsLayout itemsLayout;
    public CommandBarStripItemsLayout ItemsLayout { get => this.itemsLayout; set => this.SetPart(ref this.itemsLayout, value); }
    public Orientation Orientation { get; set; }
}

public partial class CommandBarStripItemsLayout : LightVisualElement {
    public bool AllowOverflow { get; set; }
}

public partial class CommandBarTextBox : RadCommandBarBaseItem {
}

public partial class CommandBarToggleButton : RadCommandBarBaseItem {
}

public partial class RadCommandBar : RadControl {
    public RadCommandBar() { this.CommandBarElement = new LightVisualElement(); Rows = new RadElementOwnerCollection<CommandBarRowElement>(this.RootElement); }
    private LightVisualElement commandBarElement;
    public LightVisualElement CommandBarElement { get => this.commandBarElement; set => this.SetPart(ref this.commandBarElement, value); }
    /// <summary>
    /// Here Rows belongs to RootElement and is a separate collection from CommandBarElement,
    /// whereas Telerik's RadCommandBar.Rows hands back the rows of its command bar element.
    /// </summary>
    public RadElementOwnerCollection<CommandBarRowElement> Rows { get; private set; }
}

public partial class RadCommandBarBaseItem : LightVisualElement {
}
}
