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
    public RadTaskBoard() { TaskBoardElement = AddPart(new RadTaskBoardElement()); }
    public RadTaskBoardElement TaskBoardElement { get; set; }
}

public partial class RadTaskBoardColumnElement : LightVisualElement {
    public RadTaskBoardColumnElement() { AddTaskCardButton = AddPart(new RadButtonElement()); HeaderElement = AddPart(new RadTaskBoardColumnHeaderElement()); ScrollBar = AddPart(new RadScrollBarElement()); TaskCardCollection = new RadItemOwnerCollection(this); TaskCardsLayout = AddPart(new LightVisualElement()); }
    public RadButtonElement AddTaskCardButton { get; set; }
    public RadTaskBoardColumnHeaderElement HeaderElement { get; set; }
    public bool IsCollapsed { get; set; }
    public RadScrollBarElement ScrollBar { get; set; }
    public string Subtitle { get; set; }
    public RadItemOwnerCollection TaskCardCollection { get; private set; }
    public LightVisualElement TaskCardsLayout { get; set; }
    public string Title { get; set; }
}

public partial class RadTaskBoardColumnHeaderElement : LightVisualElement {
    public RadTaskBoardColumnHeaderElement() { CollapseButton = AddPart(new RadButtonElement()); SubTitleElement = AddPart(new LightVisualElement()); TitleElement = AddPart(new LightVisualElement()); }
    public RadButtonElement CollapseButton { get; set; }
    public bool IsHighlighted { get; set; }
    public LightVisualElement SubTitleElement { get; set; }
    public LightVisualElement TitleElement { get; set; }
}

public partial class RadTaskBoardElement : LightVisualElement {
    public RadTaskBoardElement() { Columns = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Columns { get; private set; }
}

public partial class RadTaskCardAccentSettingsElement : LightVisualElement {
    public Color Color { get; set; }
}

public partial class RadTaskCardElement : LightVisualElement {
    public RadTaskCardElement() { AccentSettings = AddPart(new RadTaskCardAccentSettingsElement()); DescriptionElement = AddPart(new LightVisualElement()); SubTasksElement = AddPart(new LightVisualElement()); TagElements = new RadItemOwnerCollection(this); TitleElement = AddPart(new LightVisualElement()); UserElements = new RadItemOwnerCollection(this); }
    public RadTaskCardAccentSettingsElement AccentSettings { get; set; }
    public LightVisualElement DescriptionElement { get; set; }
    public string DescriptionText { get; set; }
    public RadCollection<SubTask> SubTasks { get; } = new RadCollection<SubTask>();
    public LightVisualElement SubTasksElement { get; set; }
    public RadItemOwnerCollection TagElements { get; private set; }
    public LightVisualElement TitleElement { get; set; }
    public string TitleText { get; set; }
    public RadItemOwnerCollection UserElements { get; private set; }
    public RadCollection<UserInfo> Users { get; } = new RadCollection<UserInfo>();
}

public partial class RadTaskCardTagElement : LightVisualElement {
}

public partial class RadTaskCardUserElement : LightVisualElement {
}
}
