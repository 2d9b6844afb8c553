/*
 * Sets up the ribbon backstage view for the style builder. CreatePreviewControl builds an 800 by
 * 500 view with six button items, three tab items and a toggle that switches right-to-left layout.
 * CreateDefaultRegistrations reads that live preview, so it needs the preview to exist, and adds a
 * registration for the backstage element's theme-effective type to the base's group.
 * RegisterChildInfos adds the title bar recursively, then walks the backstage element's other
 * children. For each item panel it records the back button and only the first tab item and first
 * button item it finds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    class VsbBackstageViewMetadata : VsbGenericControlMetadata<RadRibbonBarBackstageView>
    {
        public VsbBackstageViewMetadata()
            : base("RadRibbonBar - BackstageView")
        {
        }

        protected override RadRibbonBarBackstageView CreatePreviewControl()
        {
            RadRibbonBarBackstageView backstage = new RadRibbonBarBackstageView();
            backstage.Visible = true;
            backstage.Size = new System.Drawing.Size(800, 500);

            backstage.Items.Add(new BackstageButtonItem("Button Item 1"));
            backstage.Items.Add(new BackstageButtonItem("Button Item 2"));
            backstage.Items.Add(new BackstageButtonItem("Button Item 3"));

            BackstageTabItem tabItem1 = new BackstageTabItem("Tab Item 1");
            BackstageTabItem tabItem2 = new BackstageTabItem("Tab Item 2");
            BackstageTabItem tabItem3 = new BackstageTabItem("Tab Item 3");

            backstage.Items.Add(tabItem1);
            backstage.Items.Add(tabItem2);
            backstage.Items.Add(tabItem3);

            // These buttons follow the tabs. RegisterChildInfos still keeps only the first item of
            // each kind.
            backstage.Items.Add(new BackstageButtonItem("Button Item 4"));
            backstage.Items.Add(new BackstageButtonItem("Button Item 5"));
            backstage.Items.Add(new BackstageButtonItem("Button Item 6"));

            RadToggleButtonElement toggleButton = new RadToggleButtonElement();
            toggleButton.Text = "Right-to-Left";
            // A 100-pixel top margin puts space between the toggle and the items added before it.
            toggleButton.Margin = new Padding(20, 100, 20, 0);
            toggleButton.MinSize = new System.Drawing.Size(0, 15);
            // The handler captures the backstage view: toggling on sets RightToLeft.Yes and
            // toggling off sets RightToLeft.No, so mirrored layouts can be previewed.
            toggleButton.ToggleStateChanged += delegate(object sender, StateChangedEventArgs args)
            {
                backstage.RightToLeft = toggleButton.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On ? RightToLeft.Yes : RightToLeft.No;
            };

            backstage.Items.Add(toggleButton);

            return backstage;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            // Setup specific registrations
            StyleGroup customReg = this.GetStyleBuilderRegistration();
            // TypedPreviewControl must already be built here. The registration uses the type name
            // returned by GetThemeEffectiveType.
            Type type = this.TypedPreviewControl.BackstageElement.GetThemeEffectiveType();
            customReg.Registrations.Add(
                new StyleRegistration(((BuilderRegistrationType)5).ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadRibbonBarBackstageView control)
        {
            VsbItemMetadata backstageViewElementMetadata = new VsbItemMetadata(control.BackstageElement);
            backstageViewElementMetadata.AddItemInfoFromElementRecursive(control.BackstageElement.TitleBarElement);

            // These flags live outside the loop, so across all children only the first tab item
            // and the first button item overall get nodes. With the sample items, that is Button
            // Item 1 and Tab Item 1.
            bool isTab = false;
            bool isButton = false;
            foreach (RadItem item in control.BackstageElement.Children)
            {
                // The title bar was already added recursively above, so skipping it here avoids a
                // second entry.
                if (item is RadTitleBarElement)
                {
                    continue;
                }

                VsbItemMetadata ribbonClientElementMetadata = new VsbItemMetadata(item);

                BackstageItemsPanelElement gallery = item as BackstageItemsPanelElement;
                if (gallery != null)
                {
                    // The back button and all its descendants are registered before the sample
                    // items.
                    ribbonClientElementMetadata.AddItemInfoFromElementRecursive(gallery.BackButtonElement);

                    foreach (RadItem galleryItem in gallery.Items)
                    {
                        if (!isTab && galleryItem is BackstageTabItem)
                        {
                            ribbonClientElementMetadata.AddChildMetadata(new VsbItemMetadata(galleryItem));
                            isTab = true;
                        }

                        if (!isButton && galleryItem is BackstageButtonItem)
                        {
                            ribbonClientElementMetadata.AddChildMetadata(new VsbItemMetadata(galleryItem));
                            isButton = true;
                        }
                    }
                }

                backstageViewElementMetadata.AddChildMetadata(ribbonClientElementMetadata);
            }

            AddChildMetadata(backstageViewElementMetadata);
        }
    }
}
