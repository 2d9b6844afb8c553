/*
 * Sets up an application menu for the style builder. CreatePreviewControl builds a sample menu
 * with button items, main items and right-column items, and puts the menu's drop-down content into
 * a separate host control placed below the menu, with both inside a panel. RegisterChildInfos then
 * builds a metadata tree under one root node for the drop-down. It reads button items through the
 * appMenu field, so it needs CreatePreviewControl to have run first.
 * GetTreeHandlerByTypeRecursively sends the drop-down's type name to that host, and a custom
 * registration ties the root element type to the drop-down's theme class.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbApplicationMenuMetadata : VsbGenericControlMetadata<RadApplicationMenu>
    {
        /// <summary>
        /// Host that shows the drop-down element inside the panel. GetTreeHandlerByTypeRecursively
        /// also returns it for the drop-down's type name.
        /// </summary>
        private AppMenuSimulatedDropDown menuDropDown;

        #region Fields

        /// <summary>
        /// Sample menu set by CreatePreviewControl. RegisterChildInfos reads its button items
        /// through this field, not through its own parameter.
        /// </summary>
        RadApplicationMenu appMenu;

        /// <summary>
        /// Panel that holds both the menu and the simulated drop-down. GetDisplayControl returns
        /// this panel rather than the menu.
        /// </summary>
        Panel displayControl;

        #endregion

        #region Construction
        public VsbApplicationMenuMetadata()
            : base("RadApplicationMenu")
        {
        }

        /// <summary>
        /// The base reset runs first. Clearing then starts from the panel rather than the menu,
        /// because the simulated drop-down sits beside the menu in the panel, not inside it.
        /// </summary>
        public override void ResetPreviewControlStyleSettings()
        {
            base.ResetPreviewControlStyleSettings();

            // Clears the properties of the elements that are set by the view's designing
            VsbHelperMethods.ClearControlStyles(displayControl, true);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            // Setup specific registrations
            StyleGroup customReg = new StyleGroup();
            // The target class name matches what AppMenuSimulatedDropDown.ThemeClassName returns,
            // so styles for the root element are tied to the drop-down's theme class.
            customReg.Registrations.Add(new StyleRegistration(((BuilderRegistrationType)4).ToString(),
                                                              typeof(RootRadElement).FullName,
                                                              typeof(RadApplicationMenuDropDown).FullName,
                                                              string.Empty,
                                                              string.Empty));

            // Added as its own style group, next to the ones the base call registered.
            this.AddStyleBuilderRegistration(customReg);
        }

        #endregion

        #region Overrides
        protected override RadApplicationMenu CreatePreviewControl()
        {
            displayControl = new Panel();
            appMenu = new RadApplicationMenu();

            #region Left ButtonItems
            // RegisterChildInfos reads these two back as ButtonItems[0] and [1], so their count
            // and order must stay as they are.
            appMenu.ButtonItems.Add(new RadMenuButtonItem("Options"));
            appMenu.ButtonItems.Add(new RadMenuButtonItem("Exit"));

            #endregion

            #region Main dropdown

            // The main column gets a menu item, a separator and a header item, in that order.
            // RegisterChildInfos reads the drop-down's Items[0], [1] and [2] and labels them by
            // this order.
            RadMenuItem menuItem = new RadMenuItem("Menu Item");
            ((RadDropDownButton)appMenu).Items.Add(menuItem);

            RadMenuSeparatorItem menuSeparatorItem = new RadMenuSeparatorItem();
            ((RadDropDownButton)appMenu).Items.Add(menuSeparatorItem);

            RadMenuHeaderItem menuHeaderItem = new RadMenuHeaderItem("Menu HeaderItem");
            ((RadDropDownButton)appMenu).Items.Add(menuHeaderItem);
            #endregion

            #region Right Items
            // The right column repeats the same three item kinds, so they appear in the preview
            // there as well.
            menuItem = new RadMenuItem("Menu Item");
            appMenu.RightColumnItems.Add(menuItem);

            menuSeparatorItem = new RadMenuSeparatorItem();
            appMenu.RightColumnItems.Add(menuSeparatorItem);

            menuHeaderItem = new RadMenuHeaderItem("Menu HeaderItem");
            appMenu.RightColumnItems.Add(menuHeaderItem);
            #endregion

            menuDropDown = new AppMenuSimulatedDropDown();
            // The menu's own popup element is added under the simulated host's root. The drop-down
            // content is then drawn in the panel at all times rather than only while a popup is
            // open.
            menuDropDown.SetDropDownMenuElement(((RadApplicationMenu)appMenu).DropDownButtonElement.DropDownMenu.PopupElement as RadApplicationMenuDropDownElement);

            #region Position
            displayControl.Controls.Add(appMenu);
            displayControl.Controls.Add(this.menuDropDown);

            // Both element trees are loaded before the drop-down is placed. Its top edge is the
            // menu's bottom edge: if the menu's bounds end at y = 25, the drop-down starts at (0,
            // 25).
            appMenu.LoadElementTree();
            menuDropDown.LoadElementTree();
            menuDropDown.Location = new Point(0, ((Control)appMenu).Bounds.Bottom);
            #endregion

            #region Sizing
            // The drop-down is 345 wide, 5 less than the panel's 350. It is as tall as the panel
            // but starts below the menu.
            displayControl.Size = new Size(350, 200);
            menuDropDown.Size = new Size(345, 200);
            #endregion
            // Returns the menu as the typed preview. The surface that is displayed comes from
            // GetDisplayControl.
            return appMenu;
        }

        public override Control GetDisplayControl()
        {
            return displayControl;
        }

        /// <summary>
        /// Adds the drop-down button element at the first level, next to a root node for the
        /// drop-down popup's tree. Under that root go the two button items, the three main items
        /// and one node for each content area of the drop-down.
        /// </summary>
        protected override void RegisterChildInfos(RadApplicationMenu control)
        {
            base.RegisterChildInfos(control);

            // First-level elements
            AddChildMetadata(new VsbDropDownButtonElementMetadata(((RadDropDownButton)control).DropDownButtonElement));
            // Relies on the drop-down being an application-menu drop-down, whose popup element is
            // cast to the application-menu element on the next line.
            RadApplicationMenuDropDown appMenuDropDown = ((RadDropDownButton)control).DropDownButtonElement.DropDownMenu as RadApplicationMenuDropDown;
            // The root node wraps the root of the element tree that contains the popup element.
            // Its display name is fixed on the next line.
            VsbItemMetadata appMenuDropDownRoot = new VsbItemMetadata(((RadApplicationMenuDropDownElement)appMenuDropDown.PopupElement).ElementTree.RootElement);
            appMenuDropDownRoot.DisplayText = "ApplicationMenuDropDown";
            AddChildMetadata(appMenuDropDownRoot);

            // Second-level elements

            // These two as items' buttons don't support selection, but this renders the preview outcome more accurately-
            appMenuDropDownRoot.AddChildMetadata(new VsbButtonMenuItemMetadata(this.appMenu.ButtonItems[0] as RadMenuButtonItem));
            // Indices 0 and 1 match the two button items added in CreatePreviewControl.
            appMenuDropDownRoot.AddChildMetadata(new VsbButtonMenuItemMetadata(this.appMenu.ButtonItems[1] as RadMenuButtonItem));

            // Items[0] is the menu item added first. The recursive add registers the item together
            // with its descendants and returns its node, so a label and an extra child can be
            // attached to it.
            VsbItemMetadata menuItemMetadata = appMenuDropDownRoot.AddItemInfoFromElementRecursive(((RadDropDownMenu)appMenuDropDown).Items[0]);
            menuItemMetadata.DisplayText = "MenuItem";
            // Leaf-level element. Parent type - RadMenuItem
            menuItemMetadata.AddChildMetadata(new VsbElementMetadata(((RadDropDownMenu)appMenuDropDown).Items[0].Children[2]));
            // Items[1] and Items[2] are the separator and the header item, labelled by the order
            // in which they were added.
            appMenuDropDownRoot.AddItemInfoFromElementRecursive(((RadDropDownMenu)appMenuDropDown).Items[1]).DisplayText = "MenuSeparatorItem";
            appMenuDropDownRoot.AddItemInfoFromElementRecursive(((RadDropDownMenu)appMenuDropDown).Items[2]).DisplayText = "MenuHeaderItem";

            // Each helper adds a separate node for one content area. The order of the calls is the
            // order in which the nodes appear under the root node.
            AddMenuElementMetadata(appMenuDropDownRoot, appMenuDropDown);
            AddContentElementMetadata(appMenuDropDownRoot, appMenuDropDown);
            AddTopContentElementMetadata(appMenuDropDownRoot, appMenuDropDown);
            AddTopRightContentElementMetadata(appMenuDropDownRoot, appMenuDropDown);
            AddBottomContentElementMetadata(appMenuDropDownRoot, appMenuDropDown);
        }

        /// <summary>
        /// Builds a node over the drop-down's root element and removes its first child entry. It
        /// then adds the bottom content element, its fill and its border as flat siblings.
        /// </summary>
        private void AddBottomContentElementMetadata(VsbItemMetadata parentMetadata, RadApplicationMenuDropDown appMenuDropDown)
        {
            // Each area helper makes its own node over the same root element. The root therefore
            // appears several times in the tree, each time under a different area name.
            VsbItemMetadata metadata = new VsbItemMetadata(appMenuDropDown.RootElement);

            // Remove BackHwmdr information from root element's children
            metadata.RemoveChildMetadata(metadata.GetChildMetadata<VsbElementMetadata>(0));

            RadApplicationMenuDropDownElement applMenuDropDownElement = ((RadDropDownMenu)appMenuDropDown).PopupElement as RadApplicationMenuDropDownElement;
            VsbElementMetadata elementMetadata = new VsbElementMetadata(applMenuDropDownElement.BottomContentElement);
            elementMetadata.DisplayText = "BottomContentElement";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.BottomContentElement.Fill);
            elementMetadata.DisplayText = "BottomContentElementFill";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.BottomContentElement.Border);
            elementMetadata.DisplayText = "BottomContentElementBorder";
            metadata.AddChildMetadata(elementMetadata);

            // The node wraps the root element but carries the area's name.
            metadata.DisplayText = "BottomContentElement";

            parentMetadata.AddChildMetadata(metadata);
        }

        /// <summary>
        /// Same pattern as the bottom-area helper, here for the top content element with its fill
        /// and border.
        /// </summary>
        private void AddTopContentElementMetadata(VsbItemMetadata parentMetadata, RadApplicationMenuDropDown appMenuDropDown)
        {
            VsbItemMetadata metadata = new VsbItemMetadata(appMenuDropDown.RootElement);

            // Remove BackHwmdr information from root element's children
            metadata.RemoveChildMetadata(metadata.GetChildMetadata<VsbElementMetadata>(0));

            RadApplicationMenuDropDownElement applMenuDropDownElement = ((RadDropDownMenu)appMenuDropDown).PopupElement as RadApplicationMenuDropDownElement;
            VsbElementMetadata elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopContentElement);
            elementMetadata.DisplayText = "TopContentElement";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopContentElement.Fill);
            elementMetadata.DisplayText = "TopContentElementFill";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopContentElement.Border);
            elementMetadata.DisplayText = "TopContentElementBorder";
            metadata.AddChildMetadata(elementMetadata);

            metadata.DisplayText = "TopContentElement";

            parentMetadata.AddChildMetadata(metadata);
        }

        /// <summary>
        /// Same pattern for the top-right area. It also adds that area's left column element.
        /// </summary>
        private void AddTopRightContentElementMetadata(VsbItemMetadata parentMetadata, RadApplicationMenuDropDown appMenuDropDown)
        {
            VsbItemMetadata metadata = new VsbItemMetadata(appMenuDropDown.RootElement);

            // Remove BackHwmdr information from root element's children
            metadata.RemoveChildMetadata(metadata.GetChildMetadata<VsbElementMetadata>(0));

            RadApplicationMenuDropDownElement applMenuDropDownElement = ((RadDropDownMenu)appMenuDropDown).PopupElement as RadApplicationMenuDropDownElement;
            VsbElementMetadata elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopRightContentElement);
            elementMetadata.DisplayText = "TopRightContentElement";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopRightContentElement.Fill);
            elementMetadata.DisplayText = "TopRightContentElementFill";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopRightContentElement.Border);
            elementMetadata.DisplayText = "TopRightContentElementBorder";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.TopRightContentElement.LeftColumnElement);
            // This label comes from the element's Class rather than a fixed string, so it follows
            // any change to that class value.
            elementMetadata.DisplayText = applMenuDropDownElement.TopRightContentElement.LeftColumnElement.Class;
            metadata.AddChildMetadata(elementMetadata);

            metadata.DisplayText = "TopRightContentElement";

            parentMetadata.AddChildMetadata(metadata);
        }

        /// <summary>
        /// Adds the menu area with its fill and border, then its left column element, left column
        /// fill and left column border, all as flat siblings. The node's label is set partway
        /// through, which does not change the entries added after it.
        /// </summary>
        private void AddMenuElementMetadata(VsbItemMetadata parentMetadata, RadApplicationMenuDropDown appMenuDropDown)
        {
            VsbItemMetadata metadata = new VsbItemMetadata(appMenuDropDown.RootElement);

            // Remove BackHwmdr information from root element's children
            metadata.RemoveChildMetadata(metadata.GetChildMetadata<VsbElementMetadata>(0));

            RadApplicationMenuDropDownElement applMenuDropDownElement = ((RadDropDownMenu)appMenuDropDown).PopupElement as RadApplicationMenuDropDownElement;
            VsbElementMetadata elementMetadata = new VsbElementMetadata(applMenuDropDownElement.MenuElement);
            elementMetadata.DisplayText = "MenuElement";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.MenuElement.Fill);
            elementMetadata.DisplayText = "MenuElementFill";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.MenuElement.Border);
            elementMetadata.DisplayText = "MenuElementBorder";
            metadata.AddChildMetadata(elementMetadata);

            metadata.DisplayText = "MenuElement";

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.MenuElement.LeftColumnElement);
            elementMetadata.DisplayText = "MenuElementLeftColumn";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.MenuElement.LeftColumnFill);
            elementMetadata.DisplayText = "MenuElementLeftColumnFill";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.MenuElement.LeftColumnBorder);
            elementMetadata.DisplayText = "MenuElementLeftColumnBorder";
            metadata.AddChildMetadata(elementMetadata);

            parentMetadata.AddChildMetadata(metadata);
        }

        /// <summary>
        /// Same pattern for the drop-down's ContentElement. Its labels use the MainContent prefix.
        /// </summary>
        private void AddContentElementMetadata(VsbItemMetadata parentMetadata, RadApplicationMenuDropDown appMenuDropDown)
        {
            VsbItemMetadata metadata = new VsbItemMetadata(appMenuDropDown.RootElement);

            // Remove BackHwmdr information from root element's children
            metadata.RemoveChildMetadata(metadata.GetChildMetadata<VsbElementMetadata>(0));

            RadApplicationMenuDropDownElement applMenuDropDownElement = ((RadDropDownMenu)appMenuDropDown).PopupElement as RadApplicationMenuDropDownElement;
            VsbElementMetadata elementMetadata = new VsbElementMetadata(applMenuDropDownElement.ContentElement);
            elementMetadata.DisplayText = "MainContentElement";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.ContentElement.Fill);
            elementMetadata.DisplayText = "MainContentElementFill";
            metadata.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(applMenuDropDownElement.ContentElement.Border);
            elementMetadata.DisplayText = "MainContentElementBorder";
            metadata.AddChildMetadata(elementMetadata);

            metadata.DisplayText = "MainContentElement";

            parentMetadata.AddChildMetadata(metadata);
        }

        /// <summary>
        /// The drop-down's full type name maps to the simulated host, whose tree now holds the
        /// drop-down content. Every other name falls back to the base lookup.
        /// </summary>
        public override Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            if (typeName == typeof(RadApplicationMenuDropDown).FullName)
            {
                return this.menuDropDown;
            }

            return base.GetTreeHandlerByTypeRecursively(typeName);
        }
        #endregion

        #region Subclasses

        /// <summary>
        /// Node for a button item. It registers the item and then its first two children, in index
        /// order, as flat children.
        /// </summary>
        public class VsbButtonMenuItemMetadata : VsbItemMetadata
        {
            public VsbButtonMenuItemMetadata(RadMenuButtonItem item)
                : base(item)
            {
                // The children are taken by position. Child 0 is stored as the left column and
                // child 1 as the content.
                VsbElementMetadata leftColumnElementMetadata = new VsbElementMetadata(item.Children[0]);
                VsbElementMetadata contentElementMetadata = new VsbElementMetadata(item.Children[1]);

                this.AddChildMetadata(leftColumnElementMetadata);
                this.AddChildMetadata(contentElementMetadata);
            }
        }
        #endregion
    }
}
