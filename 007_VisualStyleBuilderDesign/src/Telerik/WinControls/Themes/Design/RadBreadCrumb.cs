/*
 * Design-time breadcrumb control whose element tree is a single RadBreadCrumbElement under the
 * root, with Items exposing that element's item collection. The theme that styles it is registered
 * from an embedded XML resource when the type is first used.
 */
using System;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Telerik.WinControls.Themes.Design
{
    [ToolboxItem(false)]
    [RadThemeDesignerDataAttribute(typeof(RadBreadCrumbDesignerData))]
    public class RadBreadCrumb : RadControl
    {
        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Editor(typeof(RadItemCollectionEditor), typeof(UITypeEditor))]
        public RadItemOwnerCollection Items
        {
            get
            {
                // Relies on CreateChildItems having added the RadBreadCrumbElement as the root's
                // first child.
                return ((RadBreadCrumbElement)this.RootElement.Children[0]).Items;
            }
        }
        #endregion

        protected override void CreateChildItems(RadElement parent)
        {
            this.RootElement.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;

            this.RootElement.Children.Add(new RadBreadCrumbElement());
        }

        #region Events
        /// <summary>
        /// This is a public delegate field rather than an event. RadBreadCrumbItem.OnClick invokes
        /// it directly and passes the clicked item as sender.
        /// </summary>
        public EventHandler BreadCrumbClicked;
        #endregion

        #region Constructor

        static RadBreadCrumb()
        {
            ThemeResolutionService.RegisterThemeFromStorage(
                ThemeStorageType.Resource,
                "VisualStyleBuilder.Design.Resources.BreadCrumbNew.xml");

        }
        #endregion
    }
}
