/*
 * Builds a RadMenu preview and maps parts of its element tree by hand rather than by a recursive
 * walk. The preview has a File menu with Open, Save, a separator, a nested Recent submenu and
 * Close, plus empty Edit and Help menus, and its system buttons are visible. The menu element node
 * gets children for the items layout, background fill and border, plus a VsbMenuItemMetadata for
 * the first top-level item. The system buttons get their own node beside it. Both helper classes
 * pick elements by fixed child indexes, so they depend on the element layout of menu items and the
 * menu element.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design 
{
    public class VsbMenuMetadata : VsbGenericControlMetadata<RadMenu>
    {

        public VsbMenuMetadata()
            : base("RadMenu") { }

        protected override RadMenu CreatePreviewControl()
        {
            RadMenu result = new RadMenu();

            var fileMenu = new RadMenuItem("&File");

            fileMenu.Items.Add(new RadMenuItem("&Open"));

            fileMenu.Items.Add(new RadMenuItem("&Save"));

            fileMenu.Items.Add(new RadMenuSeparatorItem());

            var recentMenu = new RadMenuItem("&Recent");
            recentMenu.Items.Add(new RadMenuItem("C:\\..\\Overview.docx"));
            recentMenu.Items.Add(new RadMenuItem("D:\\..\\Documents\\Presenations\\Review2012.ppt"));
            fileMenu.Items.Add(recentMenu);
            fileMenu.Items.Add(new RadMenuItem("&Close"));

            var editMenu = new RadMenuItem("&Edit");
            var helpMenu = new RadMenuItem("&Help");

            result.Items.Add(fileMenu);
            result.Items.Add(editMenu);
            result.Items.Add(helpMenu);

            // Shows the system buttons panel in the preview; VsbSystemButtonsMetadata registers
            // this panel and its minimize, maximize and close buttons.
            result.MenuElement.SystemButtons.Visibility = ElementVisibility.Visible;
            return result;
        }

        protected override void RegisterChildInfos(RadMenu control)
        {
            base.RegisterChildInfos(control);
            RadMenuElement toRegister = control.MenuElement;
            VsbItemMetadata menuMetadata = new VsbItemMetadata(toRegister);
            VsbElementMetadata layoutMetadata = new VsbElementMetadata(toRegister.ItemsLayout);
            layoutMetadata.DisplayText = "MenuItemsLayout";

            menuMetadata.AddChildMetadata(layoutMetadata);

            VsbElementMetadata backgroundMetadata = new VsbElementMetadata(toRegister.MenuFill);
            backgroundMetadata.DisplayText = "MenuBackgroundFill";
            menuMetadata.AddChildMetadata(backgroundMetadata);

            VsbElementMetadata borderMetadata = new VsbElementMetadata(toRegister.MenuBorder);
            borderMetadata.DisplayText = "MenuBorder";
            menuMetadata.AddChildMetadata(borderMetadata);

            // Items[0] is the File menu, passed as a root item so VsbMenuItemMetadata takes the
            // root path for its third child.
            menuMetadata.AddChildMetadata(new VsbMenuItemMetadata(control.Items[0] as RadMenuItem, true));

            this.AddChildMetadata(menuMetadata);

            this.AddChildMetadata(new VsbSystemButtonsMetadata(toRegister));
        }

    }

    public class VsbMenuItemMetadata : VsbItemMetadata
    {
        /// <summary>
        /// The first two children are always registered. A root item takes its third node from
        /// Children[2].Children[0].Children[1].Children[0]; a non-root item takes
        /// Children[2].Children[2].
        /// </summary>
        public VsbMenuItemMetadata(RadMenuItem item, bool root)
            : base(item)
        {
            this.AddChildMetadata(new VsbElementMetadata(item.Children[0]));
            this.AddChildMetadata(new VsbElementMetadata(item.Children[1]));

            if (root)
            {
                this.AddChildMetadata(new VsbElementMetadata(item.Children[2].Children[0].Children[1].Children[0]));
            }
            else
            {
                this.AddChildMetadata(new VsbElementMetadata(item.Children[2].Children[2]));
            }
        }
    }

    public class VsbSystemButtonsMetadata : VsbItemMetadata
    {
        public VsbSystemButtonsMetadata(RadMenuElement menuElement)
            : base(menuElement)
        {
            this.DisplayText = "MDISystemButtons";
            // No child has been added yet in this constructor, so the VsbElementMetadata at index
            // 0 comes from the base constructor. It is removed so the node holds only the panel
            // and the three buttons.
            this.RemoveChildMetadata(this.GetChildMetadata<VsbElementMetadata>(0));

            VsbElementMetadata panelMetadata = new VsbElementMetadata(menuElement.SystemButtons);
            panelMetadata.DisplayText = "MDISystemButtonsPanel";
            this.AddChildMetadata(panelMetadata);


            VsbItemMetadata minimizeMetadata = new VsbButtonElementMetadata(menuElement.MinimizeButton);
            this.AddChildMetadata(minimizeMetadata);


            VsbItemMetadata maximizeMetadata = new VsbButtonElementMetadata(menuElement.MaximizeButton);
            this.AddChildMetadata(maximizeMetadata);


            VsbItemMetadata closeMetadata = new VsbButtonElementMetadata(menuElement.CloseButton);
            this.AddChildMetadata(closeMetadata);
        }
    }
}
