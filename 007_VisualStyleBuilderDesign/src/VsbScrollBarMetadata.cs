/*
 * Builds the metadata for a scroll bar preview shown as a square panel, with a horizontal bar
 * along the bottom and a vertical bar along the right edge. Only the horizontal bar is returned as
 * the preview control and registered in the tree, while GetDisplayControl hands out the panel. A
 * bounds-change handler on each bar's element re-lays out the other bar, so the two keep meeting
 * at the bottom-right corner.
 */
using Telerik.WinControls.UI;
using System;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Themes;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class VsbScrollBarMetadata : VsbGenericControlMetadata<RadScrollBar>
    {
        /// <summary>
        /// Host panel created in CreatePreviewControl; it stays null until that method runs.
        /// </summary>
        private Panel displayControl;
        private RadScrollBar hScroll;
        private RadScrollBar vScroll;

        /// <summary>
        /// Side length of the square panel, also used to place both bars against its bottom and
        /// right edges.
        /// </summary>
        private int size = 250;

        public VsbScrollBarMetadata()
            : base("RadScrollBar")
        {
        }

        protected override Type ToolboxBitmapType
        {
            get
            {
                return typeof(RadHScrollBar);
            }
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            Telerik.WinControls.StyleGroup styleRegistration = this.GetStyleBuilderRegistration();
            // This reads TypedPreviewControl, so the preview must exist before it runs. The added
            // Element registration is keyed to the full name of the scroll bar element's theme
            // type.
            Type themeEffectiveType = this.TypedPreviewControl.ScrollBarElement.GetThemeEffectiveType();
            styleRegistration.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Element.ToString(), themeEffectiveType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override RadScrollBar CreatePreviewControl()
        {
            this.displayControl = new Panel();
            this.displayControl.Size = new Size(size, size);

            this.hScroll = new RadScrollBar();
            // For example, with vertical width w and horizontal height h, the horizontal bar is
            // (250 - w) by h at (0, 250 - h). The vertical bar is w by (250 - h) at (250 - w, 0),
            // which leaves a w-by-h corner empty.
            this.hScroll.Size = new Size(size - RadScrollBarElement.VerticalScrollBarWidth, RadScrollBarElement.HorizontalScrollBarHeight);
            this.hScroll.Location = new Point(0, size - this.hScroll.Height);
            this.hScroll.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.hScroll.ScrollBarElement.RadPropertyChanged += new RadPropertyChangedEventHandler(HScrollRootElement_RadPropertyChanged);
            this.displayControl.Controls.Add(hScroll);

            this.vScroll = new RadScrollBar();
            this.vScroll.Size = new Size(RadScrollBarElement.VerticalScrollBarWidth, size - this.hScroll.Height);
            this.vScroll.Location = new Point(size - this.vScroll.Width, 0);
            this.vScroll.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.vScroll.ScrollType = ScrollType.Vertical;
            this.vScroll.ScrollBarElement.RadPropertyChanged += new RadPropertyChangedEventHandler(VScrollRootElement_RadPropertyChanged);
            this.displayControl.Controls.Add(vScroll);

            return this.hScroll;
        }

        private void HScrollRootElement_RadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (e.Property == RadElement.BoundsProperty)
            {
                // Here the widths come from SystemInformation rather than the RadScrollBarElement
                // constants used at creation, and the height is read from the element's bounding
                // rectangle.
                this.vScroll.Size = new Size(SystemInformation.VerticalScrollBarWidth, size - this.hScroll.ScrollBarElement.BoundingRectangle.Height);
                this.hScroll.Location = new Point(0, size - this.hScroll.ScrollBarElement.BoundingRectangle.Height);
            }
        }

        private void VScrollRootElement_RadPropertyChanged(object sender, RadPropertyChangedEventArgs e)
        {
            if (e.Property == RadElement.BoundsProperty)
            {
                this.hScroll.Size = new Size(size - this.vScroll.ScrollBarElement.BoundingRectangle.Width, SystemInformation.HorizontalScrollBarHeight);
                // The vertical bar moves to an x equal to the horizontal bar element's width,
                // placing it directly to the right of that bar.
                this.vScroll.Location = new Point(this.hScroll.ScrollBarElement.BoundingRectangle.Width, 0);
            }
        }

        public override Control GetDisplayControl()
        {
            return this.displayControl;
        }

        public override void ResetPreviewControlStyleSettings()
        {
            base.ResetPreviewControlStyleSettings();
            // Clears styles on the host panel in addition to the base reset of the preview.
            VsbHelperMethods.ClearControlStyles(this.displayControl, true);
        }

        protected override void RegisterChildInfos(RadScrollBar control)
        {
            // There is no base call here, and only the returned horizontal bar's element tree is
            // registered; vScroll gets no entries of its own.
            RadScrollBarElement rootElement = control.ScrollBarElement;
            this.AddItemInfoFromElementRecursive(rootElement);
        }
    }
}
