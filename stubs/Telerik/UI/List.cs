// Stand-in for the list types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DropDownPopupForm : RadPopupControlBase {
}

public partial class RadCalculatorDropDown : RadControl {
    public RadCalculatorDropDown() { this.CalculatorElement = new RadCalculatorDropDownElement(); }
    private RadCalculatorDropDownElement calculatorElement;
    public RadCalculatorDropDownElement CalculatorElement { get => this.calculatorElement; set => this.SetPart(ref this.calculatorElement, value); }
    public double Value { get; set; }
}

public partial class RadCalculatorDropDownElement : LightVisualElement {
    public RadCalculatorDropDownElement() { this.ArrowButton = new RadButtonElement(); this.CalculatorElement = new RadCalculatorElement(); this.EditorContentElement = new LightVisualElement(); this.MemoryElement = new LightVisualElement(); }
    private RadButtonElement arrowButton;
    public RadButtonElement ArrowButton { get => this.arrowButton; set => this.SetPart(ref this.arrowButton, value); }
    private RadCalculatorElement calculatorElement;
    public RadCalculatorElement CalculatorElement { get => this.calculatorElement; set => this.SetPart(ref this.calculatorElement, value); }
    private LightVisualElement editorContentElement;
    public LightVisualElement EditorContentElement { get => this.editorContentElement; set => this.SetPart(ref this.editorContentElement, value); }
    private LightVisualElement memoryElement;
    public LightVisualElement MemoryElement { get => this.memoryElement; set => this.SetPart(ref this.memoryElement, value); }
}

public partial class RadDropDownListPopupElement : LightVisualElement {
    public void LoadElementTree() { }
}

public partial class RadListBoxItem {
    public string Text { get; set; }
    protected virtual Type ThemeEffectiveType => default;
}

public partial class ThumbnailListElement : LightVisualElement {
}

public partial class ThumbnailListHeaderElement : LightVisualElement {
}
}
