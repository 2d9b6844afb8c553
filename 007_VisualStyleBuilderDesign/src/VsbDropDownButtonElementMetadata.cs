/*
 * Lists the parts of a drop-down button element as metadata children, each with a display name for
 * the style builder. Every part is added directly to this item metadata, so the arrow and action
 * parts and their fill, arrow, border, image and text primitives all appear as siblings rather
 * than nested.
 */
namespace VisualStyleBuilder.Design
{
    public class VsbDropDownButtonElementMetadata : Telerik.WinControls.Themes.VsbItemMetadata
    {
        public VsbDropDownButtonElementMetadata(Telerik.WinControls.UI.RadDropDownButtonElement item) : base(item)
        {
            // The first child is left with its default display text, unlike every later entry.
            Telerik.WinControls.Themes.VsbElementMetadata child = new Telerik.WinControls.Themes.VsbElementMetadata(item.Children[0]);
            AddChildMetadata(child);
        
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ArrowButton);
            child.DisplayText = "DropDownButtonArrowPart";
            // Only the arrow and action parts are marked CanHaveChildSelector; their sub-parts are
            // not.
            child.CanHaveChildSelector = true;
            AddChildMetadata(child);
        
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ArrowButton.Fill);
            child.DisplayText = "DropDownButtonArrowPartFill";
            AddChildMetadata(child);
        
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ArrowButton.Arrow);
            child.DisplayText = "DropDownButtonArrowPartArrow";
            AddChildMetadata(child);
            
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ArrowButton.Border);
            child.DisplayText = "DropDownButtonArrowPartBorder";
            AddChildMetadata(child);

            // The image part is reached by position, so this depends on the arrow button keeping
            // at least five children in the same order.
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ArrowButton.Children[4]);
            child.DisplayText = "DropDownButtonArrowPartImage";
            AddChildMetadata(child);
            
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ArrowButton.TextPrimitive);
            child.DisplayText = "DropDownButtonArrowPartText";
            AddChildMetadata(child);
            
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ActionButton);
            child.DisplayText = "DropDownButtonActionPart";
            child.CanHaveChildSelector = true;
            AddChildMetadata(child);
        
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ActionButton.ButtonFillElement);
            child.DisplayText = "DropDownButtonActionPartFill";
            AddChildMetadata(child);
            
            child = new Telerik.WinControls.Themes.VsbElementMetadata(item.ActionButton.BorderElement);
            child.DisplayText = "DropDownButtonActionPartBorder";
            AddChildMetadata(child);
        }
    }
}
