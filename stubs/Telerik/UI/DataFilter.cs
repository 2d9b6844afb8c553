// Stand-in for the datafilter types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class BaseDataFilterNodeElement : LightVisualElement {
    public BaseDataFilterNodeElement() { CloseButton = AddPart(new LightVisualElement()); ExpanderElement = AddPart(new LightVisualElement()); ImageElement = AddPart(new LightVisualElement()); LinesContainerElement = AddPart(new LightVisualElement()); }
    public LightVisualElement CloseButton { get; set; }
    public LightVisualElement ExpanderElement { get; set; }
    public LightVisualElement ImageElement { get; set; }
    public LightVisualElement LinesContainerElement { get; set; }
}

public partial class DataFilterAddNodeElement : LightVisualElement {
    public RadDropDownButton DropDownButton { get; set; }
}

public partial class DataFilterCriteriaElement : LightVisualElement {
    public DataFilterCriteriaElement() { ContentElement = AddPart(new LightVisualElement()); DragElement = AddPart(new LightVisualElement()); FieldElement = AddPart(new LightVisualElement()); OperatorElement = AddPart(new LightVisualElement()); ValueElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ContentElement { get; set; }
    public LightVisualElement DragElement { get; set; }
    public LightVisualElement FieldElement { get; set; }
    public LightVisualElement OperatorElement { get; set; }
    public LightVisualElement ValueElement { get; set; }
}

public partial class DataFilterGroupElement : LightVisualElement {
    public DataFilterGroupElement() { ContentElement = AddPart(new LightVisualElement()); DragElement = AddPart(new LightVisualElement()); LogicalOperatorElement = AddPart(new LightVisualElement()); TextElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ContentElement { get; set; }
    public LightVisualElement DragElement { get; set; }
    public LightVisualElement LogicalOperatorElement { get; set; }
    public LightVisualElement TextElement { get; set; }
}

public partial class RadDataFilter : RadTreeView {
    public RadDataFilter() { DataFilterElement = AddPart(new RadDataFilterElement()); }
    public RadDataFilterElement DataFilterElement { get; set; }
    public object DataSource { get; set; }
    public string Expression { get; set; }
}

public partial class RadDataFilterElement : LightVisualElement {
    public void GetElement(object value0) { }
}
}
