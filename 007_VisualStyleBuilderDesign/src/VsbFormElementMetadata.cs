/*
 * Builds the style builder's metadata tree for a RadFormElement and gives each styleable part a
 * display name. The MDI control strip gets its own metadata class, and the outer and inner borders
 * become plain element nodes. The title bar is added recursively, and the system buttons layout is
 * attached beneath the title bar node rather than at the form level.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;


namespace VisualStyleBuilder.Design
{
	/// <summary>
	/// Metadata class for RadFormElement.
	/// </summary>
	public class VsbFormElementMetadata : VsbItemMetadata
	{
		public VsbFormElementMetadata(RadFormElement formElement) :
		    base(formElement)
		{
		    this.DisplayText = "RadFormElement";

            this.AddChildMetadata(new VsbFormMdiStripItemMetadata(formElement.MdiControlStrip));
		
		    VsbElementMetadata elementMetadata = new VsbElementMetadata(formElement.Border);
		    elementMetadata.DisplayText = "FormOuterBorder";
		    this.AddChildMetadata(elementMetadata);

		    elementMetadata = new VsbElementMetadata(formElement.ImageBorder);
		    elementMetadata.DisplayText = "FormInnerBorder";
		    this.AddChildMetadata(elementMetadata);

            VsbItemMetadata titleBarMetadata = this.AddItemInfoFromElementRecursive(formElement.TitleBar);

            VsbElementMetadata systemButtonsMetadata = new VsbElementMetadata(formElement.TitleBar.SystemButtons);
            systemButtonsMetadata.DisplayText = "SystemButtonsLayout";
            titleBarMetadata.AddChildMetadata(systemButtonsMetadata);
		}
	}
}
