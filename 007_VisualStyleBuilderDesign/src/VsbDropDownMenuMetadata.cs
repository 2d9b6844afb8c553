using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.VisualElementTree;
using System;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadMenu's elements for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbDropDownMenuMetadata : VsbGenericControlMetadata<VsbSimulatedDropDownMenu>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbDropDownMenuMetadata"/> class.
        /// </summary>
        public VsbDropDownMenuMetadata() : base("RadMenu - DropDown")
        {

        }

        /// <summary>
        /// Gets the type used to obtain the appropriate icon that denotes this visual element.
        /// </summary>
        protected override Type ToolboxBitmapType
        {
            get { return typeof(RadMenu); }
        }

        /// <summary>
        /// This is set by CreatePreviewControl; the members that read it assume that method has
        /// already run.
        /// </summary>
        VsbSimulatedDropDownMenu sim;

        /// <summary>
        /// Creates a RadDropDownMenuElement instance and grants it to be visible and to have proper dimensions.
        /// </summary>
        protected override VsbSimulatedDropDownMenu CreatePreviewControl()
        {
            sim = new VsbSimulatedDropDownMenu();
            sim.AutoSize = true;
            return sim;
        }

        /// <summary>
        /// Builds the elements hierarchy for the RadMenu.
        /// </summary>
        protected override void RegisterChildInfos(VsbSimulatedDropDownMenu control)
        {
            base.RegisterChildInfos(control);

            RadDropDownMenuElement menu = control.Menu;
            this.AddChildMetadata(new VsbElementMetadata(menu));
            this.AddChildMetadata(new VsbElementMetadata(menu.Fill));
            this.AddChildMetadata(new VsbElementMetadata(menu.Border));
            this.AddChildMetadata(new VsbElementMetadata(menu.LeftColumnFill));
            this.AddChildMetadata(new VsbElementMetadata(menu.LeftColumnBorder));
            this.AddChildMetadata(new VsbElementMetadata(menu.HeaderColumnFill));
            this.AddChildMetadata(new VsbElementMetadata(menu.HeaderColumnBorder));
            this.AddChildMetadata(new VsbElementMetadata(menu.HeaderColumnText));
            this.AddChildMetadata(new VsbElementMetadata(menu.HeaderColumnImage));

            // This menu item will be used for element registrations.
            control.MenuItem.IsChecked = true;

            // Regular menu item
            VsbItemMetadata info = this.AddItemInfoFromElementRecursive(control.MenuItem);
            // This reaches into the item's element tree by fixed indexes, so it breaks if the
            // Telerik item layout changes.
            info.AddChildMetadata(new VsbElementMetadata(control.MenuItem.Children[2].Children[0].Children[1]));
            // The checkmark is listed under the item so it can be styled. IsChecked is set above
            // so the checkmark is shown.
            VsbElementMetadata checkInfo = new VsbElementMetadata(control.MenuItem.Layout.Checkmark);
            checkInfo.DisplayText = "MenuItemCheckMark";
            info.AddChildMetadata(checkInfo);
            // Menu header item
            this.AddItemInfoFromElementRecursive(control.MenuHeaderItem).DisplayText = "MenuHeaderItem";
            // Separator
            this.AddItemInfoFromElementRecursive(control.Separator).DisplayText = "MenuSeparatorItem";

            // Display texts are set by hand so each item kind gets a fixed name in the tree.
            this.AddItemInfoFromElementRecursive(control.ComboItem).DisplayText = "MenuComboItem";
            this.AddItemInfoFromElementRecursive(control.MenuContentItem).DisplayText = "MenuContentItem";
            this.AddItemInfoFromElementRecursive(control.HostItem).DisplayText = "MenuHostItem";
            this.AddItemInfoFromElementRecursive(control.ButtonItem).DisplayText = "MenuButtonItem";
        }

        /// <summary>
        /// Returns the StyleGroup for this element.
        /// </summary>
        public override StyleGroup GetStyleBuilderRegistration()
        {
            // Registrations are keyed by the simulated control's theme class, which is the
            // RadDropDownMenu type name.
            return base.GetStyleBuilderRegistration(sim.ThemeClassName);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            var group = GetStyleBuilderRegistration();

            Type type = this.TypedPreviewControl.ButtonItem.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Storable.ToString(), type.FullName,
                                                          String.Empty, String.Empty, String.Empty));



            // As above, one storable registration per element type: the button item first, then
            // the drop-down menu element.
            group = GetStyleBuilderRegistration();
            type = this.TypedPreviewControl.Menu.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Storable.ToString(), type.FullName,
                                                          String.Empty, String.Empty, String.Empty));
        }

        /// <summary>
        /// Returns a Control that defines the theme for the given typename.
        /// </summary>
        public override Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            // Every type name resolves to the simulated control, because all of the menu's
            // elements live inside it.
            return this.sim;
        }

        /// <summary>
        /// Resets the preview element style settings.
        /// </summary>
        public override void ResetPreviewControlStyleSettings()
        {
            base.ResetPreviewControlStyleSettings();
            // Only items that have sub-items own a drop-down with a separate root element, so only
            // those are reset.
            foreach (RadMenuItemBase item in this.sim.Menu.LayoutPanel.Children)
            {
                if (item.HasChildren)
                {
                    item.DropDown.RootElement.ResetStyleSettings(true);
                }
            }
        }
    }

    /// <summary>
    /// Provides styling elements for VsbDropDownMenuMetadata
    /// </summary>
    public class VsbSimulatedDropDownMenu : RadControl
    {
        RadDropDownMenuElement menu;
        RadMenuItem menuItem;
        RadMenuHeaderItem headerItem;
        RadMenuSeparatorItem separatorItem;
        RadMenuButtonItem buttonItem;
        RadMenuComboItem comboItem;
        RadMenuHostItem hostItem;
        RadMenuContentItem contentItem;

        /// <summary>
        /// The theme is claimed for text box elements that sit inside a drop-down list, and for
        /// masked edit boxes that sit inside a date time picker; every other element is left to the
        /// base control.
        /// </summary>
        public override bool ControlDefinesThemeForElement(RadElement element)
        {
            var type = element.GetType();

            if (type.Equals(typeof(RadDropDownTextBoxElement)))
            {
                if (null != element.FindAncestorByThemeEffectiveType(typeof(RadDropDownListElement)))
                {
                    return true;
                }
            }
            else if (type.Equals(typeof(RadMaskedEditBoxElement)))
            {
                if (element.FindAncestor<RadDateTimePickerElement>() != null)
                {
                    return true;
                }
            }

            return base.ControlDefinesThemeForElement(element);
        }

        /// <summary>
        /// Generates child items for the given parent element.
        /// </summary>
        protected override void CreateChildItems(RadElement parent)
        {
            // Without stretching, the parent keeps the menu at its desired size, and AutoSize then
            // fits the control around it.
            parent.StretchVertically = false;
            parent.StretchHorizontally = false;

            RadDropDownMenuElement menu = new RadDropDownMenuElement();
            this.menu = menu;

            RadElement layoutPanel = this.menu.LayoutPanel;

            headerItem = new RadMenuHeaderItem();
            headerItem.Text = "Header Item";
            layoutPanel.Children.Add(headerItem);

            RadMenuItem fileMenuItem = new RadMenuItem("File");
            fileMenuItem.DescriptionText = "Description Text";

            fileMenuItem.Items.Add(new RadMenuItem("Load"));
            fileMenuItem.Items.Add(new RadMenuItem("Save"));
            fileMenuItem.Items.Add(new RadMenuItem("Exit"));
            // File is exposed as MenuItem because it has sub-items and description text, so more
            // of its parts can be styled.
            this.menuItem = fileMenuItem;
            
            RadMenuItem editMenuItem = new RadMenuItem("Edit");
            RadMenuItem helpMenuItem = new RadMenuItem("Help");

            RadMenuItem displayHelpItem = new RadMenuItem("Display Contextual Help");
            displayHelpItem.CheckOnClick = true;
            displayHelpItem.IsChecked = true;
            
            helpMenuItem.Items.Add(displayHelpItem);

            layoutPanel.Children.Add(fileMenuItem);

            separatorItem = new RadMenuSeparatorItem();
            layoutPanel.Children.Add(separatorItem);
            layoutPanel.Children.Add(editMenuItem);

            // The field is overwritten, so the Separator property returns this second separator,
            // the one showing text.
            separatorItem = new RadMenuSeparatorItem();
            separatorItem.TextVisibility = ElementVisibility.Visible;
            separatorItem.Text = "Separator Text";
            layoutPanel.Children.Add(separatorItem);

            layoutPanel.Children.Add(helpMenuItem);

            this.comboItem = new RadMenuComboItem();
            layoutPanel.Children.Add(comboItem);

            this.hostItem = new RadMenuHostItem(new RadTextBox());
            layoutPanel.Children.Add(hostItem);

            this.buttonItem = new RadMenuButtonItem();
            this.buttonItem.Text = "Button Item";
            layoutPanel.Children.Add(this.buttonItem);

            this.contentItem = new RadMenuContentItem();
            this.contentItem.ContentElement = new Telerik.WinControls.UI.RadSpinElement();
            layoutPanel.Children.Add(this.contentItem);

            parent.Children.Add(menu);
        }


        public override string ThemeClassName
        {
            get
            {
                // The drop-down menu's theme is always reported; the setter still stores the value
                // in the base.
                return typeof(RadDropDownMenu).FullName;
            }
            set
            {
                base.ThemeClassName = value;
            }
        }

        /// <summary>
        /// Gets a RadMenuContentItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuContentItem MenuContentItem
        {
            get { return contentItem; }
        }

        /// <summary>
        /// Gets a RadMenuComboItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuComboItem ComboItem
        {
            get { return comboItem; }
        }

        /// <summary>
        /// Gets a RadMenuHostItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuHostItem HostItem
        {
            get { return hostItem; }
        }

        /// <summary>
        /// Gets a RadMenuButtonItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuButtonItem ButtonItem
        {
            get { return buttonItem; }
        }

        /// <summary>
        /// Gets a RadMenuHeaderItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuHeaderItem MenuHeaderItem
        {
            get { return headerItem; }
        }

        /// <summary>
        /// Gets a RadMenuItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuItem MenuItem
        {
            get { return menuItem; }
        }

        /// <summary>
        /// Gets a RadMenuSeparatorItem instance used for VS hierarchy processing.
        /// </summary>
        public RadMenuSeparatorItem Separator
        {
            get { return separatorItem; }
        }

        /// <summary>
        /// Gets a RadDropDownMenuElement instance used for VS hierarchy processing.
        /// </summary>
        public RadDropDownMenuElement Menu
        {
            get { return menu; }
        }
    }
}
