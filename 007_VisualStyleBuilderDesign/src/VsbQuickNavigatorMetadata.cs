/*
 * Style-builder metadata for the RadDock QuickNavigator. The preview is a 400x400 navigator whose
 * toolbox icon is taken from RadDock. RegisterChildInfos adds a flat list of nodes directly under
 * this metadata. They are the navigator element, its first two children as Header and Footer
 * labels, its third child, the root's second child, the headers of the tool-window and
 * document-window lists, and the first tool-window list entry as a button.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Drawing;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Docking;

    /// <summary>
    /// Designt-time class providing style building support for RadContro instances of type <see cref="QuickNavigator"/>.
    /// </summary>
    public class VsbQuickNavigatorMetadata : VsbGenericControlMetadata<QuickNavigator>
    {
        public VsbQuickNavigatorMetadata()
            : base("RadDock - QuickNavigator")
        {
        }

        protected override QuickNavigator CreatePreviewControl()
        {
            return new QuickNavigator() { Size = new Size(400, 400) };
        }

        /// <summary>
        /// The icon resource is looked up under RadDock's name instead of QuickNavigator's.
        /// </summary>
        protected override Type ToolboxBitmapType
        {
            get
            {
                return typeof(RadDock);
            }
        }

        protected override void RegisterChildInfos(QuickNavigator control)
        {
            // The base version adds nothing, so every node comes from the calls below.
            base.RegisterChildInfos(control);

            this.AddChildMetadata(new VsbElementMetadata(control.NavigatorElement));
            // Children are taken by position. Indexes 0 and 1 are cast to label elements and index
            // 2 is used as is, so the navigator needs at least three children with labels first.
            var children = control.NavigatorElement.Children;
            var headerMetadata = new VsbLabelElementMetadata((RadLabelElement) children[0]);
            headerMetadata.DisplayText = "Header";

            var footerMetadata = new VsbLabelElementMetadata((RadLabelElement) children[1]);
            footerMetadata.DisplayText = "Footer";

            this.AddChildMetadata(headerMetadata);
            this.AddChildMetadata(footerMetadata);

            this.AddChildMetadata(new VsbElementMetadata(children[2]));
            // The second child of the root element is registered as its own node, next to the
            // navigator element.
            this.AddChildMetadata(new VsbElementMetadata(control.RootElement.Children[1]));

            var toolWindowsLabel = new VsbLabelElementMetadata(control.NavigatorElement.ToolWindowList.Header);
            toolWindowsLabel.DisplayText = "ToolWindowList Header";

            var documentWindowsLabel = new VsbLabelElementMetadata(control.NavigatorElement.DocumentWindowList.Header);
            documentWindowsLabel.DisplayText = "DocumentWindowList Header";

            this.AddChildMetadata(toolWindowsLabel);
            this.AddChildMetadata(documentWindowsLabel);

            // Needs at least one entry in the tool-window list. The first entry is cast to
            // QuickNavigatorListItem and registered as a button node.
            this.AddChildMetadata(new VsbButtonElementMetadata((QuickNavigatorListItem)control.NavigatorElement.ToolWindowList.ItemsPanel.Children[0]));
        }
    }
}
