// Stand-in for the calculator and calculator drop-down of Telerik.WinControls.UI: the calculator
// element holds the text area, the keypad content and the calculation state; the drop-down's
// element adds fill, border, editor, arrow button and memory indicator around a keypad.
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Calculator;

namespace Telerik.WinControls.UI
{
    public partial class RadCalculator : RadControl
    {
        public RadCalculator()
        {
            this.CalculatorElement = this.AddPart(new RadCalculatorElement());
        }

        public RadCalculatorElement CalculatorElement { get; }
    }

    /// <summary>The calculation state: the value shown and the memory.</summary>
    public partial class RadCalculatorCalculationBehavior
    {
        public string DisplayedValue { get; set; } = "0";

        public decimal MemoryValue { get; set; }

        public bool IsMemoryUpdated { get; set; }
    }

    public partial class RadCalculatorElement : LightVisualElement
    {
        public RadCalculatorElement()
        {
            this.TextAreaElement = this.AddPart(new RadCalculatorTextAreaElement());
            this.ContentElement = this.AddPart(new RadCalculatorContentElement());
        }

        public RadCalculatorTextAreaElement TextAreaElement { get; }

        public RadCalculatorContentElement ContentElement { get; }

        public RadCalculatorCalculationBehavior CalculationBehavior { get; } = new RadCalculatorCalculationBehavior();
    }

    public partial class RadCalculatorDropDown : RadControl
    {
        public RadCalculatorDropDown()
        {
            this.CalculatorElement = this.AddPart(new RadCalculatorDropDownElement());
        }

        public RadCalculatorDropDownElement CalculatorElement { get; }

        public double Value { get; set; }
    }

    /// <summary>The drop-down's element: fill, border, editor, arrow button, memory indicator, keypad and the calculator it opens.</summary>
    public partial class RadCalculatorDropDownElement : LightVisualElement
    {
        public RadCalculatorDropDownElement()
        {
            this.AddPart(new FillPrimitive());
            this.AddPart(new BorderPrimitive());
            this.EditorContentElement = this.AddPart(new LightVisualElement());
            this.ArrowButton = this.AddPart(new RadArrowButtonElement());
            this.MemoryElement = this.AddPart(new LightVisualElement());
            this.AddPart(new RadCalculatorContentElement());
            this.CalculatorElement = this.AddPart(new RadCalculatorElement());
        }

        public LightVisualElement EditorContentElement { get; }

        public RadArrowButtonElement ArrowButton { get; }

        public LightVisualElement MemoryElement { get; }

        public RadCalculatorElement CalculatorElement { get; }
    }
}
