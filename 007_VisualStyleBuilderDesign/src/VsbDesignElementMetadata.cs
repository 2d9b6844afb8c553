/*
 * Describes three Telerik controls to the style builder: how to build a preview instance, which
 * style registrations to add, and which of the preview's elements appear as metadata nodes and
 * under what display names. Each override of registrations or child infos calls the base first and
 * then adds to it. The ribbon metadata also keeps its group metadata, so that later lookups of the
 * group drop-down menu and the gallery menu by type name can return those controls. On request, it
 * also builds an element instance for the gallery element.
 */
using System;
using VisualStyleBuilder.Design;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbDropDownButtonMetadata : VsbGenericControlMetadata<RadDropDownButton>
    {
        public VsbDropDownButtonMetadata()
            : base("RadDropDownButton")
        {
        }

        /// <summary>
        /// The loop runs for i from 1 while i is below 6, giving five items, "Menu Item 1" through
        /// "Menu Item 5". The width is fixed at 150.
        /// </summary>
        protected override RadDropDownButton CreatePreviewControl()
        {
            RadDropDownButton button = new RadDropDownButton();
            button.Text = "DropDown Button";
            button.Width = 150;
            for (int i = 1; i < 6; i++)
            {
                button.Items.Add(new RadMenuItem("Menu Item " + i.ToString()));
            }
            return button;
        }

        /// <summary>
        /// The base registrations are created first. Then a Normal registration naming the
        /// theme-effective type of the preview's drop-down button element is added, with the other
        /// three strings empty. This reads TypedPreviewControl, so a preview control must exist by
        /// then.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            Telerik.WinControls.StyleGroup group = this.GetStyleBuilderRegistration();
            Type type = this.TypedPreviewControl.DropDownButtonElement.GetThemeEffectiveType();
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Normal.ToString(),
                type.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Adds the drop-down button element's part layout below the control's base metadata.
        /// </summary>
        protected override void RegisterChildInfos(Telerik.WinControls.UI.RadDropDownButton control)
        {
            base.RegisterChildInfos(control);
            this.AddChildMetadata(new VsbDropDownButtonElementMetadata(control.DropDownButtonElement));
        }
    }

    public class VsbRibbonMetadata : VsbGenericControlMetadata<Telerik.WinControls.UI.RadRibbonBar>
    {
        /// <summary>
        /// Set in RegisterChildInfos and read by GetTreeHandlerByTypeRecursively, which therefore
        /// depends on child infos having been registered first.
        /// </summary>
        private VsbRibbonBarGroupMetadata ribbonBarGroupMetadata;
        public VsbRibbonMetadata()
            : base("RadRibbonBar")
        {
        }

        /// <summary>
        /// Adds two SubItem registrations to the first registration group, which the base call must
        /// have created. Both use RootRadElement as the element type: one is for the group
        /// drop-down menu control, the other for a type named RadGalleryMenu in
        /// RadGalleryDropDown's namespace. These are the same type names that
        /// GetTreeHandlerByTypeRecursively resolves.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            this.StyleBuilderRegistrations[0].Registrations.Add(
                new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.SubItem.ToString(),
                typeof(Telerik.WinControls.RootRadElement).FullName,
                typeof(Telerik.WinControls.UI.RadRibbonBarGroupDropDownMenu).FullName,
                string.Empty,
                string.Empty));
            this.StyleBuilderRegistrations[0].Registrations.Add(
                new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.SubItem.ToString(),
                typeof(Telerik.WinControls.RootRadElement).FullName,
                typeof(Telerik.WinControls.UI.RadGalleryDropDown).Namespace + ".RadGalleryMenu",
                string.Empty,
                string.Empty));
        }

        protected override Telerik.WinControls.UI.RadRibbonBar CreatePreviewControl()
        {
            return VsbSampleControlFactory.CreateRibbon();
        }

        /// <summary>
        /// Matches on display text only and returns a fresh RadGalleryElement outside the preview.
        /// SelectElementCommand calls GetElementInstance on the control metadata when no element in
        /// the tree matches.
        /// </summary>
        public override RadElement GetElementInstance(Telerik.WinControls.Themes.VsbElementMetadata metadata)
        {
            if (metadata.DisplayText == "RadGalleryElement")
            {
                return new RadGalleryElement();
            }
            return base.GetElementInstance(metadata);
        }

        /// <summary>
        /// The passed control is replaced by a new sample ribbon, so the metadata nodes point at
        /// elements of that instance, and the base call receives it too.
        /// </summary>
        protected override void RegisterChildInfos(Telerik.WinControls.UI.RadRibbonBar control)
        {
            control = VsbSampleControlFactory.CreateRibbon();
            base.RegisterChildInfos(control);

            // The ribbon bar element is the node under which every ribbon part registered below is
            // placed.
            Telerik.WinControls.Themes.VsbItemMetadata ribbonStrip = new Telerik.WinControls.Themes.VsbItemMetadata(control.RibbonBarElement);
            this.AddChildMetadata(ribbonStrip);

            this.AddApplicationButtonMetadata(ribbonStrip, control.RibbonBarElement.ApplicationButtonElement);
            this.AddItemsRecursive(ribbonStrip, control.RibbonBarElement.QuickAccessToolBar);
            this.AddItemsRecursive(ribbonStrip, control.RibbonBarElement.RibbonCaption);

            ribbonStrip.AddChildMetadata(new Telerik.WinControls.Themes.VsbElementMetadata(control.RibbonBarElement.CaptionFill));
            ribbonStrip.AddChildMetadata(new Telerik.WinControls.Themes.VsbElementMetadata(control.RibbonBarElement.CaptionBorder));

            this.AddItemsRecursive(ribbonStrip, control.RibbonBarElement.ButtonsContainer);

            Telerik.WinControls.Themes.VsbItemMetadata tabStrip = new Telerik.WinControls.Themes.VsbItemMetadata(control.RibbonBarElement.TabStripElement);
            ribbonStrip.AddChildMetadata(tabStrip);

            // Only the first tab, Items[0], is described, so the sample ribbon must have at least
            // one tab.
            Telerik.WinControls.Themes.VsbItemMetadata itemContainer = new Telerik.WinControls.Themes.VsbItemMetadata(control.RibbonBarElement.TabStripElement.ItemContainer);
            tabStrip.AddChildMetadata(itemContainer);
            itemContainer.DisplayText = "StripViewItemContainer";

            Telerik.WinControls.Themes.VsbItemMetadata pageViewItem = new Telerik.WinControls.Themes.VsbItemMetadata(control.RibbonBarElement.TabStripElement.Items[0]);
            itemContainer.AddChildMetadata(pageViewItem);

            Telerik.WinControls.Themes.VsbItemMetadata contentArea = new Telerik.WinControls.Themes.VsbItemMetadata(control.RibbonBarElement.TabStripElement.ContentArea);
            tabStrip.AddChildMetadata(contentArea);
            contentArea.DisplayText = "RadPageViewContentAreaElement";

            ribbonBarGroupMetadata = new VsbRibbonBarGroupMetadata(control.RibbonBarElement);
            ribbonStrip.AddChildMetadata(ribbonBarGroupMetadata);


            // A group drop-down menu element is created and attached in collapsed form, so the
            // metadata has a live element to point at. SelectElementCommand's second pass, which
            // skips the visibility test, does not reject it for being collapsed.
            RadRibbonBarGroupDropDownMenuElement ribbonBarGroupDropDownMenuElement = new RadRibbonBarGroupDropDownMenuElement();
            control.RibbonBarElement.Children.Add(ribbonBarGroupDropDownMenuElement);
            ribbonBarGroupDropDownMenuElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            ribbonStrip.AddChildMetadata(new Telerik.WinControls.Themes.VsbElementMetadata(ribbonBarGroupDropDownMenuElement));
            // These three buttons are made visible on the sample ribbon after its metadata nodes
            // are built.
            control.RibbonBarElement.MDIbutton.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            control.RibbonBarElement.HelpButton.Visibility = Telerik.WinControls.ElementVisibility.Visible;

            control.RibbonBarElement.ExpandButton.Visibility = Telerik.WinControls.ElementVisibility.Visible;

        }

        /// <summary>
        /// All parts are added as siblings directly under the ApplicationButton node, not nested
        /// under the arrow or action parts, and only those two parts are flagged
        /// CanHaveChildSelector. The first child and the arrow button's fifth child are taken by
        /// index, so their positions in the element tree must stay the same.
        /// </summary>
        private void AddApplicationButtonMetadata(Telerik.WinControls.Themes.VsbItemMetadata parent, RadApplicationMenuButtonElement button)
        {
            Telerik.WinControls.Themes.VsbItemMetadata appButtonMetadata = new Telerik.WinControls.Themes.VsbItemMetadata(button);
            appButtonMetadata.DisplayText = "ApplicationButton";
            parent.AddChildMetadata(appButtonMetadata);


            Telerik.WinControls.Themes.VsbElementMetadata child = new Telerik.WinControls.Themes.VsbElementMetadata(button.Children[0]);
            appButtonMetadata.AddChildMetadata(child);


            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ArrowButton);
            child.DisplayText = "ApplicationMenuButtonArrowPart";
            child.CanHaveChildSelector = true;
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ArrowButton.Fill);
            child.DisplayText = "ApplicationMenuButtonArrowPartFill";
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ArrowButton.Arrow);
            child.DisplayText = "ApplicationMenuButtonArrowPartArrow";
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ArrowButton.Border);
            child.DisplayText = "ApplicationMenuButtonArrowPartBorder";
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ArrowButton.Children[4]);
            child.DisplayText = "ApplicationMenuButtonArrowPartImage";
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ArrowButton.TextPrimitive);
            child.DisplayText = "ApplicationMenuButtonArrowPartText";
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ActionButton);
            child.DisplayText = "ApplicationMenuButtonActionPart";
            child.CanHaveChildSelector = true;
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ActionButton.ButtonFillElement);
            child.DisplayText = "ApplicationMenuButtonActionPartFill";
            appButtonMetadata.AddChildMetadata(child);

            child = new Telerik.WinControls.Themes.VsbElementMetadata(button.ActionButton.BorderElement);
            child.DisplayText = "ApplicationMenuButtonActionPartBorder";
            appButtonMetadata.AddChildMetadata(child);
        }

         /// <summary>
         /// RadItems become item metadata and are walked into; any other element becomes a leaf
         /// element metadata whose children are not visited. For example, an item holding one item
         /// and one plain element yields an item node with an item child and a leaf child. A
         /// non-empty Class replaces the display text. The parent is cast to VsbItemMetadata, so
         /// passing a plain element metadata throws InvalidCastException.
         /// </summary>
         private Telerik.WinControls.Themes.VsbElementMetadata AddItemsRecursive(Telerik.WinControls.Themes.VsbElementMetadata parent, RadElement element)
        {
            Telerik.WinControls.Themes.VsbElementMetadata currentMetadata = null;
            if (element is RadItem)
            {
                currentMetadata = new VsbItemMetadata(element as RadItem);
                foreach (Telerik.WinControls.RadElement child in element.Children)
                {
                    this.AddItemsRecursive(currentMetadata, child);
                }
            }
            else
            {
                currentMetadata = new Telerik.WinControls.Themes.VsbElementMetadata(element);
            }
            if (!String.IsNullOrEmpty(element.Class))
            {
                currentMetadata.DisplayText = element.Class;
            }
            ((Telerik.WinControls.Themes.VsbItemMetadata)parent).AddChildMetadata(currentMetadata);
            return currentMetadata;
        }

        /// <summary>
        /// Resolves the two type names registered in CreateDefaultRegistrations to the controls
        /// held by the group metadata, and leaves every other name to the base lookup.
        /// </summary>
        public override System.Windows.Forms.Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            if (typeName.Equals(typeof(RadRibbonBarGroupDropDownMenu).FullName))
                return this.ribbonBarGroupMetadata.GroupDropDownMenu;
            if (typeName.Equals(typeof(RadGalleryDropDown).Namespace + ".RadGalleryMenu"))
                return this.ribbonBarGroupMetadata.GalleryElement.GalleryDropDown;
            return base.GetTreeHandlerByTypeRecursively(typeName);
        }
    }

    /// <summary>
    /// Mirrors the drop-down button metadata: button element parts as children, a text-only
    /// preview, and a Normal registration for the button element's theme-effective type.
    /// </summary>
    public class VsbToggleButtonMetadata : VsbGenericControlMetadata<RadToggleButton>
    {
        public VsbToggleButtonMetadata()
            : base("RadToggleButton")
        {
        }

        protected override void RegisterChildInfos(RadToggleButton control)
        {
            base.RegisterChildInfos(control);
            this.AddChildMetadata(new VsbButtonElementMetadata(control.ButtonElement));
        }
       
        protected override RadToggleButton CreatePreviewControl()
        {
            RadToggleButton button = new RadToggleButton() { Text = "Toggle Button" };
            return button;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            Telerik.WinControls.StyleGroup group = this.GetStyleBuilderRegistration();
            Type type = this.TypedPreviewControl.ButtonElement.GetThemeEffectiveType();
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Normal.ToString(),
                type.FullName, string.Empty, string.Empty, string.Empty));
        }
    }
}
