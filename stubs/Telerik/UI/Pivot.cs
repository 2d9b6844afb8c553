// Stand-in for the pivot types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class PivotCellElement : LightVisualElement {
}

public partial class PivotGroupElement : LightVisualElement {
    public PivotGroupElement() { this.ExpanderElement = new LightVisualElement(); }
    private LightVisualElement expanderElement;
    public LightVisualElement ExpanderElement { get => this.expanderElement; set => this.SetPart(ref this.expanderElement, value); }
}
}
