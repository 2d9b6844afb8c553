// Stand-in for the calculator parts of the control library (Telerik.WinControls.UI; the designer
// names them both with and without importing .UI.Calculator):
// the text area and the content element, a grid of digit, operation, command, memory, delete and
// equals buttons. The buttons carry their key text; no arithmetic is done here.
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls.UI.Calculator
{
    internal static class OtherNamespaceMarker { }
}

namespace Telerik.WinControls.UI
{
    public partial class RadCalculatorTextAreaElement : LightVisualElement { }

    public partial class RadCalculatorDigitButtonElement : LightVisualElement { }

    public partial class RadCalculatorOperationButtonElement : LightVisualElement { }

    public partial class RadCalculatorCommandButtonElement : LightVisualElement { }

    public partial class RadCalculatorMemoryButtonElement : LightVisualElement { }

    public partial class RadCalculatorDeleteButtonElement : LightVisualElement { }

    public partial class RadCalculatorEqualsButtonElement : LightVisualElement { }

    /// <summary>The keypad: a grid layout holding one button element per key, row by row.</summary>
    public partial class RadCalculatorContentElement : LightVisualElement
    {
        public GridLayout GridLayout { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.GridLayout = new GridLayout();
            this.Children.Add(this.GridLayout);

            string[][] rows =
            {
                new[] { "MC", "MR", "MS", "M+", "M-" },
                new[] { "\u2190", "CE", "C", "\u00B1", "\u221A" },
                new[] { "7", "8", "9", "/", "%" },
                new[] { "4", "5", "6", "*", "1/x" },
                new[] { "1", "2", "3", "-", "=" },
                new[] { "0", ".", "+" },
            };
            for (int row = 0; row < rows.Length; row++)
            {
                for (int column = 0; column < rows[row].Length; column++)
                {
                    LightVisualElement button = CreateButton(rows[row][column]);
                    button.Text = rows[row][column];
                    GridLayout.SetRow(button, row);
                    GridLayout.SetColumn(button, column);
                    this.GridLayout.Children.Add(button);
                }
            }
        }

        private static LightVisualElement CreateButton(string key)
        {
            switch (key)
            {
                case "MC": case "MR": case "MS": case "M+": case "M-":
                    return new RadCalculatorMemoryButtonElement();
                case "\u2190": case "CE": case "C":
                    return new RadCalculatorDeleteButtonElement();
                case "+": case "-": case "*": case "/":
                    return new RadCalculatorOperationButtonElement();
                case "=":
                    return new RadCalculatorEqualsButtonElement();
                case "\u00B1": case "\u221A": case "%": case "1/x":
                    return new RadCalculatorCommandButtonElement();
                default:
                    return new RadCalculatorDigitButtonElement();
            }
        }
    }
}

namespace Telerik.WinControls.Layouts
{
    /// <summary>Places children in the cells of a grid, by the row and column set on each child.</summary>
    public partial class GridLayout : LayoutPanel
    {
        public static readonly RadProperty RowProperty = RadProperty.RegisterAttached("Row", typeof(int), typeof(GridLayout),
            new RadElementPropertyMetadata(0, ElementPropertyOptions.AffectsParentArrange));

        public static readonly RadProperty ColumnProperty = RadProperty.RegisterAttached("Column", typeof(int), typeof(GridLayout),
            new RadElementPropertyMetadata(0, ElementPropertyOptions.AffectsParentArrange));

        public static void SetRow(RadElement element, int row) => element.SetValue(RowProperty, row);

        public static void SetColumn(RadElement element, int column) => element.SetValue(ColumnProperty, column);
    }
}
