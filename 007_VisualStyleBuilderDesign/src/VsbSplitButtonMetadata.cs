/*
 * Builds the metadata for a split button preview that has two menu items. The control entry is a
 * VsbSplitButtonElementMetadata, whose constructor adds named child entries in one flat list: the
 * border, the arrow part, the action part, the separator, and the inner elements of the arrow and
 * action parts. An Element style registration is added for the drop-down button element's theme
 * type.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class VsbSplitButtonMetadata : VsbGenericControlMetadata<RadSplitButton>
    {
        public VsbSplitButtonMetadata()
            : base("RadSplitButton")
        {

        }

        protected override RadSplitButton CreatePreviewControl()
        {
            RadSplitButton splitButton = new RadSplitButton();
            splitButton.Text = "SplitButton";

            // Two items give the drop-down list some content to show in the preview.
            splitButton.Items.Add(new RadMenuItem("Sample Item"));
            splitButton.Items.Add(new RadMenuItem("Sample Item"));

            return splitButton;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            Telerik.WinControls.StyleGroup styleRegistration = this.GetStyleBuilderRegistration();
            // TypedPreviewControl must exist when this runs; the registration uses the
            // theme-effective type name of the drop-down button element.
            Type themeEffectiveType = this.TypedPreviewControl.DropDownButtonElement.GetThemeEffectiveType();
            styleRegistration.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Element.ToString(),
                themeEffectiveType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadSplitButton control)
        {
            base.RegisterChildInfos(control);

            // DropDownButtonElement has to convert to RadSplitButtonElement for this call to
            // compile, matching the constructor's parameter type.
            VsbItemMetadata item = new VsbSplitButtonElementMetadata(control.DropDownButtonElement);
            item.DisplayText = "RadSplitButtonElement";
            this.AddChildMetadata(item);
        }
    }

    /// <summary>
    /// Creates all child entries for the split button element's parts in the constructor; nothing
    /// is added to them later.
    /// </summary>
    public class VsbSplitButtonElementMetadata : VsbItemMetadata
    {
        public VsbSplitButtonElementMetadata(RadSplitButtonElement radSplitButtonElementMeta)
            : base(radSplitButtonElementMeta)
        {
            // Children[0] is taken as the border, so the constructor relies on that child order.
            VsbElementMetadata meta = new VsbElementMetadata(radSplitButtonElementMeta.Children[0]);
            meta.DisplayText = "RadSplitButtonBorder";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ArrowButton);
            meta.DisplayText = "SplitButtonArrowPart";
            // CanHaveChildSelector is set only on the arrow part, action part and separator
            // entries. Their inner fill, border, arrow, image and text elements are added as
            // siblings on this entry, not as children of the part entries.
            meta.CanHaveChildSelector = true;
            this.AddChildMetadata(meta); 

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ArrowButton.Fill);
            meta.DisplayText = "SplitButtonArrowPartFill";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ArrowButton.Arrow);
            meta.DisplayText = "SplitButtonArrowPartArrow";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ArrowButton.Border);
            meta.DisplayText = "SplitButtonArrowPartBorder";
            this.AddChildMetadata(meta);

            // The arrow button's image is taken by position as Children[4], so the arrow button
            // needs at least five children.
            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ArrowButton.Children[4]);
            meta.DisplayText = "SplitButtonArrowPartImage";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ArrowButton.TextPrimitive);
            meta.DisplayText = "SplitButtonArrowPartText";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ActionButton);
            meta.DisplayText = "SplitButtonActionPart";
            meta.CanHaveChildSelector = true;
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ActionButton.ButtonFillElement);
            meta.DisplayText = "SplitButtonActionPartFill";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata((radSplitButtonElementMeta as RadDropDownButtonElement).ActionButton.BorderElement);
            meta.DisplayText = "SplitButtonActionPartBorder";
            this.AddChildMetadata(meta);

            meta = new VsbElementMetadata(radSplitButtonElementMeta.ButtonSeparator);
            meta.DisplayText = "SplitButtonSeparatorPart";
            meta.CanHaveChildSelector = true;
            this.AddChildMetadata(meta);
        }
    }
}
