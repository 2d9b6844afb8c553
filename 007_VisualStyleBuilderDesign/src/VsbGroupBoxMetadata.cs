using Telerik.WinControls.UI;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadGroupBox's elements for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbGroupBoxMetadata : VsbGenericControlMetadata<RadGroupBox>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbGroupBoxMetadata"/> class.
        /// </summary>
        public VsbGroupBoxMetadata() : base("RadGroupBox")
        {

        }

        /// <summary>
        /// Creates and configures a RadGroupBox instance.
        /// </summary>
        protected override RadGroupBox CreatePreviewControl()
        {
            // The footer is shown so that it is present in the preview tree for styling.
            return new RadGroupBox() { Size = new Size(250, 250), Text = "RadGroupBox", FooterVisibility = Telerik.WinControls.ElementVisibility.Visible };
        }

        /// <summary>
        /// Builds the children hierarchy.
        /// </summary>
        protected override void RegisterChildInfos(RadGroupBox control)
        {
            // Only the element tree under GroupBoxElement is registered, because
            // base.RegisterChildInfos is not called here.
            AddItemInfoFromElementRecursive(control.GroupBoxElement);
        }
    }
}
