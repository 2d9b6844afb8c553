/*
 * Sets up the binding navigator for the style builder. It builds a 500 by 25 preview filled with
 * the navigator's standard items, and adds one labelled node for the navigator element after the
 * child nodes the base registers.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbBindingNavigatorMetadata : VsbGenericControlMetadata<RadBindingNavigator>
    {
        #region Construction
        public VsbBindingNavigatorMetadata()
            : base("RadBindingNavigator")
        {
        }
        #endregion

        #region Overrides
        protected override RadBindingNavigator CreatePreviewControl()
        {
            RadBindingNavigator bindingNavigator = new RadBindingNavigator();
            bindingNavigator.BindingNavigatorElement.AddStandardItems();

            // Size the control

            bindingNavigator.Size = new Size(500, 25);

            return bindingNavigator;
        }
        /// <summary>
        /// Only the navigator element gets its own node here. Its items are left to whatever
        /// VsbItemMetadata registers for that element.
        /// </summary>
        protected override void RegisterChildInfos(RadBindingNavigator control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata bindingNavigatorMetadata = new VsbItemMetadata(control.BindingNavigatorElement);
            bindingNavigatorMetadata.DisplayText = "BindingNavigatorElement";

            this.AddChildMetadata(bindingNavigatorMetadata);
        }
        #endregion
    }
}
