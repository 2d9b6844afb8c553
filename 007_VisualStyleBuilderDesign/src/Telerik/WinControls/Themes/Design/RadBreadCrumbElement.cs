/*
 * Root element of the breadcrumb. It layers a fill, a border and a stack panel, and hosts its
 * RadBreadCrumbItem collection in that panel. Whenever an item is inserted, that item becomes the
 * selected crumb and the previous one is cleared.
 */
using System;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Layouts;
using System.Windows.Forms;
namespace Telerik.WinControls.Themes.Design
{
    public class RadBreadCrumbElement : RadElement
    {
        public RadBreadCrumbElement()
        {            
            this.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
        }
        RadItemOwnerCollection items;
        public RadItemOwnerCollection Items
        {
            get
            {
                // Null until CreateChildElements has run.
                return this.items;
            }
        }
        RadBreadCrumbItem selected;
        /// <summary>
        /// Only insertions change the selection, so removing the selected item leaves both the
        /// reference and its flag unchanged. The cast assumes every inserted item is a
        /// RadBreadCrumbItem, the type listed in ItemTypes.
        /// </summary>
        void Items_ItemsChanged(RadItemCollection changed, RadItem target, ItemsChangeOperation operation)
        {
            if (operation == ItemsChangeOperation.Inserted)
            {
                if (selected != null)
                    selected.CrumbSelected = false;
                selected = (RadBreadCrumbItem)target;
                selected.CrumbSelected = true;
            }
        }

        protected override void CreateChildElements()
        {
            this.items = new RadItemOwnerCollection();
            this.Items.ItemTypes = new Type[] { typeof(RadBreadCrumbItem)};
            this.Items.ItemsChanged += new ItemChangedDelegate(Items_ItemsChanged);

            FillPrimitive fill = new FillPrimitive();
            fill.Class = "BreadCrumbFill";
            this.Children.Add(fill);

            BorderPrimitive border = new BorderPrimitive();
            border.Class = "BreadCrumbElementBorder";
            this.Children.Add(border);

            StackLayoutPanel stackPanel = new StackLayoutPanel();
            stackPanel.Class = "BreadCrumbItemsPanel";
            this.Children.Add(stackPanel);

            // Setting the stack panel as owner places the collection's items inside that panel,
            // not directly under this element.
            this.Items.Owner = stackPanel;            
        }
    }
}
