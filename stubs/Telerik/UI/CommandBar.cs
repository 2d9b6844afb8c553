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
    public CommandBarDropDownButton() { ArrowPart = AddPart(new CommandBarDropDownButtonArrowPartElement()); Items = new RadItemOwnerCollection(this); }
    public CommandBarDropDownButtonArrowPartElement ArrowPart { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class CommandBarDropDownButtonArrowPartElement : LightVisualElement {
    public CommandBarDropDownButtonArrowPartElement() { Arrow = AddPart(new LightVisualElement()); }
    public LightVisualElement Arrow { get; set; }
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
    public Orientation Orientation { get; set; }
    public RadElementOwnerCollection<CommandBarStripElement> Strips { get; private set; }
}

public partial class CommandBarSeparator : RadCommandBarBaseItem {
}

public partial class CommandBarSplitButton : RadCommandBarBaseItem {
    public CommandBarSplitButton() { ActionPartBorder = AddPart(new BorderPrimitive()); ArrowPart = AddPart(new CommandBarSplitButtonArrowPartElement()); Items = new RadItemOwnerCollection(this); Separator = AddPart(new SeparatorElement()); }
    public BorderPrimitive ActionPartBorder { get; set; }
    public CommandBarSplitButtonArrowPartElement ArrowPart { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public SeparatorElement Separator { get; set; }
}

public partial class CommandBarSplitButtonArrowPartElement : LightVisualElement {
    public CommandBarSplitButtonArrowPartElement() { Arrow = AddPart(new LightVisualElement()); }
    public LightVisualElement Arrow { get; set; }
}

public partial class CommandBarStripElement : LightVisualElement {
    public CommandBarStripElement() { Items = new RadItemOwnerCollection(this); ItemsLayout = AddPart(new CommandBarStripItemsLayout()); }
    public RadItemOwnerCollection Items { get; private set; }
    public CommandBarStripItemsLayout ItemsLayout { get; set; }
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
    public RadCommandBar() { CommandBarElement = AddPart(new LightVisualElement()); Rows = new RadElementOwnerCollection<CommandBarRowElement>(this.RootElement); }
    public LightVisualElement CommandBarElement { get; set; }
    public RadElementOwnerCollection<CommandBarRowElement> Rows { get; private set; }
}

public partial class RadCommandBarBaseItem : LightVisualElement {
}
}
