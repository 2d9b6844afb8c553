// Stand-in for the taskboard types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadTaskBoard : RadControl {
    public RadTaskBoard() { this.TaskBoardElement = new RadTaskBoardElement(); }
    private RadTaskBoardElement taskBoardElement;
    public RadTaskBoardElement TaskBoardElement { get => this.taskBoardElement; set => this.SetPart(ref this.taskBoardElement, value); }
}

public partial class RadTaskBoardColumnElement : LightVisualElement {
    public RadTaskBoardColumnElement() { this.AddTaskCardButton = new RadButtonElement(); this.HeaderElement = new RadTaskBoardColumnHeaderElement(); this.ScrollBar = new RadScrollBarElement(); TaskCardCollection = new RadItemOwnerCollection(this); this.TaskCardsLayout = new LightVisualElement(); }
    private RadButtonElement addTaskCardButton;
    public RadButtonElement AddTaskCardButton { get => this.addTaskCardButton; set => this.SetPart(ref this.addTaskCardButton, value); }
    private RadTaskBoardColumnHeaderElement headerElement;
    public RadTaskBoardColumnHeaderElement HeaderElement { get => this.headerElement; set => this.SetPart(ref this.headerElement, value); }
    public bool IsCollapsed { get; set; }
    private RadScrollBarElement scrollBar;
    public RadScrollBarElement ScrollBar { get => this.scrollBar; set => this.SetPart(ref this.scrollBar, value); }
    public string Subtitle { get; set; }
    public RadItemOwnerCollection TaskCardCollection { get; private set; }
    private LightVisualElement taskCardsLayout;
    public LightVisualElement TaskCardsLayout { get => this.taskCardsLayout; set => this.SetPart(ref this.taskCardsLayout, value); }
    public string Title { get; set; }
}

public partial class RadTaskBoardColumnHeaderElement : LightVisualElement {
    public RadTaskBoardColumnHeaderElement() { this.CollapseButton = new RadButtonElement(); this.SubTitleElement = new LightVisualElement(); this.TitleElement = new LightVisualElement(); }
    private RadButtonElement collapseButton;
    public RadButtonElement CollapseButton { get => this.collapseButton; set => this.SetPart(ref this.collapseButton, value); }
    public bool IsHighlighted { get; set; }
    private LightVisualElement subTitleElement;
    public LightVisualElement SubTitleElement { get => this.subTitleElement; set => this.SetPart(ref this.subTitleElement, value); }
    private LightVisualElement titleElement;
    public LightVisualElement TitleElement { get => this.titleElement; set => this.SetPart(ref this.titleElement, value); }
}

public partial class RadTaskBoardElement : LightVisualElement {
    public RadTaskBoardElement() { Columns = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Columns { get; private set; }
}

public partial class RadTaskCardAccentSettingsElement : LightVisualElement {
    public Color Color { get; set; }
}

public partial class RadTaskCardTagElement : LightVisualElement {
}

public partial class RadTaskCardUserElement : LightVisualElement {
}
}
