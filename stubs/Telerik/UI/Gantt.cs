// Stand-in for the gantt types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class GanttViewTaskLinkHandleElement : LightVisualElement {
}

public partial class GanttViewTextItemElement : LightVisualElement {
}

public partial class GanttViewTextViewCellElement : LightVisualElement {
}

public partial class GanttViewTextViewColumn {
    /// <summary>
    /// The text is dropped in this stub, so the column comes out the same as one made with no
    /// argument; the Telerik constructor keeps the string it is given.
    /// </summary>
    public GanttViewTextViewColumn(string text0) : this() {  }
    public GanttViewTextViewColumn() {  }
}

public partial class GanttViewTextViewHeaderCellElement : LightVisualElement {
}

public partial class GanttViewTimelineCellElement : LightVisualElement {
}

public partial class GanttViewTimelineItemElement : LightVisualElement {
}

public partial class RadGanttView : RadControl {
    public RadGanttView() { this.GanttViewElement = new RadGanttViewElement(); }
    private RadGanttViewElement ganttViewElement;
    public RadGanttViewElement GanttViewElement { get => this.ganttViewElement; set => this.SetPart(ref this.ganttViewElement, value); }
}

public partial class RadGanttViewElement : LightVisualElement {
    public RadGanttViewElement() { this.GraphicalViewElement = new RadGanttViewGraphicalViewElement(); }
    public string ChildMember { get; set; }
    public RadCollection<GanttViewTextViewColumn> Columns { get; } = new RadCollection<GanttViewTextViewColumn>();
    public object DataSource { get; set; }
    public string EndMember { get; set; }
    private RadGanttViewGraphicalViewElement graphicalViewElement;
    public RadGanttViewGraphicalViewElement GraphicalViewElement { get => this.graphicalViewElement; set => this.SetPart(ref this.graphicalViewElement, value); }
    public string LinkDataMember { get; set; }
    public string LinkEndMember { get; set; }
    public string LinkStartMember { get; set; }
    public string LinkTypeMember { get; set; }
    public string ParentMember { get; set; }
    public string ProgressMember { get; set; }
    public string StartMember { get; set; }
    public string TaskDataMember { get; set; }
    public string TitleMember { get; set; }
}

public partial class RadGanttViewGraphicalViewElement : LightVisualElement {
    public DateTime TimelineEnd { get; set; }
    public DateTime TimelineStart { get; set; }
}
}
