/*
 * Describes a RadCalculatorDropDown to a visual style builder. CreatePreviewControl builds a
 * sample drop-down with a value shown and its memory marked as set. CreateDefaultRegistrations
 * adds a style registration keyed by the theme type of the calculator element. RegisterChildInfos
 * walks the control's element tree into a hierarchy of item and element metadata. Both of those
 * methods read TypedPreviewControl from the base class rather than taking a fresh control, so the
 * preview must exist and hold a loaded element tree before they run.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbCalculatorDropDownMetadata : VsbGenericControlMetadata<RadCalculatorDropDown>
    {
        public VsbCalculatorDropDownMetadata() : base("RadCalculatorDropDown")
        {
        }

        protected override RadCalculatorDropDown CreatePreviewControl()
        {
            int value = 1;
            RadCalculatorDropDown control = new RadCalculatorDropDown();
            // The element tree is loaded first so that CalculatorElement and its nested
            // calculation behavior exist before the next lines set their properties.
            control.LoadElementTree();

            control.Value = 3.14159;
            // Giving the memory a value and flagging it as updated puts the preview into its
            // stored-memory state, so styles for that state can be seen.
            control.CalculatorElement.CalculatorElement.CalculationBehavior.MemoryValue = value;
            control.CalculatorElement.CalculatorElement.CalculationBehavior.IsMemoryUpdated = true;

            return control;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            // The new registration is added to the group returned by GetStyleBuilderRegistration,
            // alongside whatever the base call registered.
            Telerik.WinControls.StyleGroup styleGroup = this.GetStyleBuilderRegistration();
            // The effective theme type is used instead of the runtime type, so the registration
            // matches the type that themes look up.
            Type border = TypedPreviewControl.CalculatorElement.GetThemeEffectiveType();
            // The registration type is built by casting the number 5 to BuilderRegistrationType
            // and converting the result to its string name. The four remaining arguments are the
            // theme type's full name followed by three empty strings.
            styleGroup.Registrations.Add(new Telerik.WinControls.StyleRegistration(((Telerik.WinControls.BuilderRegistrationType)5).ToString(), border.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadCalculatorDropDown control)
        {
            RadCalculatorDropDown dropDown = this.TypedPreviewControl;
            // The calculator element is the root item, and every later entry is nested under it or
            // under one of its child items.
            VsbItemMetadata calculatorElementItemInfo = new VsbItemMetadata(dropDown.CalculatorElement);
            this.AddChildMetadata(calculatorElementItemInfo);

            // Each GetChildrenByType(...)[0] lookup requires at least one child of that type to be
            // present in the loaded tree. Where several are present, only the first is registered.
            VsbElementMetadata borderElement = new VsbElementMetadata(dropDown.CalculatorElement.GetChildrenByType(typeof(Telerik.WinControls.Primitives.BorderPrimitive))[0] as Telerik.WinControls.Primitives.BorderPrimitive);
            calculatorElementItemInfo.AddChildMetadata(borderElement);

            VsbElementMetadata fillElement = new VsbElementMetadata(dropDown.CalculatorElement.GetChildrenByType(typeof(Telerik.WinControls.Primitives.FillPrimitive))[0] as Telerik.WinControls.Primitives.FillPrimitive);
            calculatorElementItemInfo.AddChildMetadata(fillElement);

            calculatorElementItemInfo.AddItemInfoFromElement(dropDown.CalculatorElement.EditorContentElement);
            calculatorElementItemInfo.AddItemInfoFromElement(dropDown.CalculatorElement.ArrowButton);

            VsbItemMetadata memoryElementItemInfo = new VsbItemMetadata(dropDown.CalculatorElement.MemoryElement);
            calculatorElementItemInfo.AddChildMetadata(memoryElementItemInfo);

            // The content element becomes its own item, so the button entries below are nested
            // under it rather than directly under the calculator element.
            RadCalculatorContentElement calculatorContentElement = (dropDown.CalculatorElement.GetChildrenByType(typeof(RadCalculatorContentElement))[0] as RadCalculatorContentElement);
            VsbItemMetadata contentElementItemInfo = new VsbItemMetadata(calculatorContentElement);
            calculatorElementItemInfo.AddChildMetadata(contentElementItemInfo);

            // The grid is only navigated here, not registered, so the buttons appear as direct
            // children of the content item.
            RadElement contentGridElement = (calculatorContentElement.GetChildrenByType(typeof(GridLayout))[0] as GridLayout);

            // One representative button of each kind is registered, and each DisplayText names the
            // kind of button rather than that particular button, so its style stands for the whole
            // kind.
            VsbItemMetadata digitButtonElementItemInfo = new VsbItemMetadata((contentGridElement.GetChildrenByType(typeof(RadCalculatorDigitButtonElement))[0] as RadCalculatorDigitButtonElement));
            digitButtonElementItemInfo.DisplayText = "DigitButton";
            contentElementItemInfo.AddChildMetadata(digitButtonElementItemInfo);

            VsbItemMetadata operationButtonElementItemInfo = new VsbItemMetadata((contentGridElement.GetChildrenByType(typeof(RadCalculatorOperationButtonElement))[0] as RadCalculatorOperationButtonElement));
            operationButtonElementItemInfo.DisplayText = "OperationButton";
            contentElementItemInfo.AddChildMetadata(operationButtonElementItemInfo);

            VsbItemMetadata commmandButtonElementItemInfo = new VsbItemMetadata((contentGridElement.GetChildrenByType(typeof(RadCalculatorCommandButtonElement))[0] as RadCalculatorCommandButtonElement));
            commmandButtonElementItemInfo.DisplayText = "CommandButton";
            contentElementItemInfo.AddChildMetadata(commmandButtonElementItemInfo);

            VsbItemMetadata memoryButtonElementItemInfo = new VsbItemMetadata((contentGridElement.GetChildrenByType(typeof(RadCalculatorMemoryButtonElement))[0] as RadCalculatorMemoryButtonElement));
            memoryButtonElementItemInfo.DisplayText = "MemoryButton";
            contentElementItemInfo.AddChildMetadata(memoryButtonElementItemInfo);

            VsbItemMetadata deleteButtonElementItemInfo = new VsbItemMetadata((contentGridElement.GetChildrenByType(typeof(RadCalculatorDeleteButtonElement))[0] as RadCalculatorDeleteButtonElement));
            deleteButtonElementItemInfo.DisplayText = "DeleteButton";
            contentElementItemInfo.AddChildMetadata(deleteButtonElementItemInfo);

            VsbItemMetadata equalsButtonElementItemInfo = new VsbItemMetadata((contentGridElement.GetChildrenByType(typeof(RadCalculatorEqualsButtonElement))[0] as RadCalculatorEqualsButtonElement));
            equalsButtonElementItemInfo.DisplayText = "EqualsButton";
            contentElementItemInfo.AddChildMetadata(equalsButtonElementItemInfo);
        }
    }
}
