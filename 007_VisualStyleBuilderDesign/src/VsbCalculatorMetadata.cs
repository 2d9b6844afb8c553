/*
 * Describes a RadCalculator to the style builder. It builds a preview calculator showing a value
 * and a stored memory value, registers the calculator element's theme type as a custom
 * registration, and builds a metadata tree of the text area plus one sample of each button type
 * found in the content element's grid layout.
 */
using System;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI.Calculator;

namespace VisualStyleBuilder.Design
{
    public class VsbCalculatorMetadata : VsbGenericControlMetadata<RadCalculator>
    {
        public VsbCalculatorMetadata()
            : base("RadCalculator") {
        }

        /// <summary>
        /// Sets a displayed value and a memory value of 5, marked as updated, so the preview starts
        /// with both shown.
        /// </summary>
        protected override RadCalculator CreatePreviewControl()
        {
            int value = 5;
            RadCalculator calculator = new RadCalculator();
            // The decimal is turned into text with the current culture, so the separator follows
            // the machine's settings, e.g. "3,141592" where a comma is the decimal mark.
            calculator.CalculatorElement.CalculationBehavior.DisplayedValue = (3.141592m).ToString();
            calculator.CalculatorElement.CalculationBehavior.MemoryValue = value;
            calculator.CalculatorElement.CalculationBehavior.IsMemoryUpdated = true;
            return calculator;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup styleGroup = this.GetStyleBuilderRegistration();
            // Keys a Custom registration on the full name of the calculator element's
            // theme-effective type.
            Type type = this.TypedPreviewControl.CalculatorElement.GetThemeEffectiveType();
            styleGroup.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Custom.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Reads the parts from TypedPreviewControl rather than from the control argument.
        /// </summary>
        protected override void RegisterChildInfos(RadCalculator control)
        {
            RadCalculator calculator = this.TypedPreviewControl;
            VsbItemMetadata info1 = new VsbItemMetadata(calculator.CalculatorElement);

            this.AddChildMetadata(info1);

            RadCalculatorTextAreaElement info2_0 = calculator.CalculatorElement.TextAreaElement;
            info1.AddItemInfoFromElementRecursive(info2_0);

            // The content element and its grid layout are found by type and indexed at [0], so a
            // calculator without them throws here.
            RadCalculatorContentElement contentElement = ((RadElement)calculator.CalculatorElement).GetChildrenByType(typeof(RadCalculatorContentElement))[0] as RadCalculatorContentElement;
            VsbItemMetadata info2_1 = new VsbItemMetadata(contentElement);
            info1.AddChildMetadata(info2_1);
            
            RadElement conElement = (contentElement as RadElement).GetChildrenByType(typeof(GridLayout))[0] as GridLayout;
            // Only the first button of each type gets an entry, so one sample stands for all
            // buttons of that type in the tree.
            VsbItemMetadata info = new VsbItemMetadata(conElement.GetChildrenByType(typeof(RadCalculatorDigitButtonElement))[0] as RadCalculatorDigitButtonElement);
            info.DisplayText = "DigitButton";

            info2_1.AddChildMetadata(info);

            VsbItemMetadata info2 = new VsbItemMetadata(conElement.GetChildrenByType(typeof(RadCalculatorOperationButtonElement))[0] as RadCalculatorOperationButtonElement);
            info2.DisplayText = "OperationButton";

            info2_1.AddChildMetadata(info2);
            

            VsbItemMetadata info3 = new VsbItemMetadata(conElement.GetChildrenByType(typeof(RadCalculatorCommandButtonElement))[0] as RadCalculatorCommandButtonElement);
            info3.DisplayText = "CommandButton";

            info2_1.AddChildMetadata(info3);
            

            VsbItemMetadata info4 = new VsbItemMetadata(conElement.GetChildrenByType(typeof(RadCalculatorMemoryButtonElement))[0] as RadCalculatorMemoryButtonElement);
            info4.DisplayText = "MemoryButton";

            info2_1.AddChildMetadata(info4);
            

            VsbItemMetadata info5 = new VsbItemMetadata(conElement.GetChildrenByType(typeof(RadCalculatorDeleteButtonElement))[0] as RadCalculatorDeleteButtonElement);
            info5.DisplayText = "DeleteButton";

            info2_1.AddChildMetadata(info5);
            

            VsbItemMetadata info6 = new VsbItemMetadata(conElement.GetChildrenByType(typeof(RadCalculatorEqualsButtonElement))[0] as RadCalculatorEqualsButtonElement);
            info6.DisplayText = "EqualsButton";

            info2_1.AddChildMetadata(info6);
		}

	}
}
