/*
 * Describes ShapedFormControl for the style builder, giving it a plain 200 by 200 preview and
 * adding no child entries beyond the base class's.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    class VsbShapedFormControlMetadata : VsbGenericControlMetadata<ShapedFormControl>
    {
        public VsbShapedFormControlMetadata()
            : base("ShapedFormControl")
        {
        }

        protected override ShapedFormControl CreatePreviewControl()
        {
            return new ShapedFormControl(){ Size = new System.Drawing.Size(200, 200)};
        }
    }
}
