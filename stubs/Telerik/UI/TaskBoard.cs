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

namespace Telerik.WinControls.UI
{
public partial class RadTaskBoard : RadControl {
    public RadTaskBoard() { TaskBoardElement = AddPart(new RadTaskBoardElement()); }
    public RadTaskBoardElement TaskBoardElement { get; set; }
}

public partial class RadTaskBoardColumnElement : LightVisualElement {
    public RadTaskBoardColumnElement() { AddTaskCardButton = AddPart(new LightVisualElement()); HeaderElement = AddPart(new RadTaskBoardColumnHeaderElement()); TaskCardCollection = new RadItemOwnerCollection(this); TaskCardsLayout = AddPart(new LightVisualElement()); }
    public LightVisualElement AddTaskCardButton { get; set; }
    public RadTaskBoardColumnHeaderElement HeaderElement { get; set; }
    public bool IsCollapsed { get; set; }
    public RadScrollBar ScrollBar { get; set; }
    public object Subtitle { get; set; }
    public RadItemOwnerCollection TaskCardCollection { get; private set; }
    public LightVisualElement TaskCardsLayout { get; set; }
    public string Title { get; set; }
}

public partial class RadTaskBoardColumnHeaderElement : LightVisualElement {
    public RadTaskBoardColumnHeaderElement() { CollapseButton = AddPart(new LightVisualElement()); SubTitleElement = AddPart(new LightVisualElement()); TitleElement = AddPart(new LightVisualElement()); }
    public LightVisualElement CollapseButton { get; set; }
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
    public RadTaskCardElement() { AccentSettings = AddPart(new RadTaskCardAccentSettingsElement()); DescriptionElement = AddPart(new LightVisualElement()); SubTasks = new RadItemOwnerCollection(this); SubTasksElement = AddPart(new LightVisualElement()); TagElements = new RadItemOwnerCollection(this); TitleElement = AddPart(new LightVisualElement()); UserElements = new RadItemOwnerCollection(this); Users = new RadItemOwnerCollection(this); }
    public RadTaskCardAccentSettingsElement AccentSettings { get; set; }
    public LightVisualElement DescriptionElement { get; set; }
    public string DescriptionText { get; set; }
    public RadItemOwnerCollection SubTasks { get; private set; }
    public LightVisualElement SubTasksElement { get; set; }
    public RadItemOwnerCollection TagElements { get; private set; }
    public LightVisualElement TitleElement { get; set; }
    public string TitleText { get; set; }
    public RadItemOwnerCollection UserElements { get; private set; }
    public RadItemOwnerCollection Users { get; private set; }
}

public partial class RadTaskCardTagElement : LightVisualElement {
}

public partial class RadTaskCardUserElement : LightVisualElement {
}
}
