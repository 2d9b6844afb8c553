// Stand-in for the PDF viewer of Telerik.WinControls.UI: a container holding the thumbnail list
// (a header and its own page view), a size grip and the page view; the navigator is a command bar
// whose default strip holds the print button, zoom list, a separator, the current-page box and the
// page-count label. No document is rendered.
using System.IO;

namespace Telerik.WinControls.UI
{
    public partial class RadPdfViewer : RadControl
    {
        public RadPdfViewer()
        {
            this.ViewerContainer = this.AddPart(new RadPdfViewerContainer());
        }

        /// <summary>The container under the root element holding thumbnails, grip and page view.</summary>
        public RadPdfViewerContainer ViewerContainer { get; }

        public RadPdfViewerElement PdfViewerElement => this.ViewerContainer.PdfViewerElement;

        /// <summary>The stream of the last loaded document.</summary>
        public Stream DocumentStream { get; private set; }

        public void LoadDocument(Stream stream)
        {
            this.DocumentStream = stream;
        }

        public void ShowThumbnails()
        {
            this.ViewerContainer.ThumbnailList.Visibility = ElementVisibility.Visible;
            this.ViewerContainer.SizeGrip.Visibility = ElementVisibility.Visible;
        }
    }

    public partial class RadPdfViewerContainer : LightVisualElement
    {
        public RadPdfViewerContainer()
        {
            this.ThumbnailList = this.AddPart(new ThumbnailListElement { Visibility = ElementVisibility.Collapsed });
            this.SizeGrip = this.AddPart(new PdfSizeGripElement { Visibility = ElementVisibility.Collapsed });
            this.PdfViewerElement = this.AddPart(new RadPdfViewerElement());
        }

        public ThumbnailListElement ThumbnailList { get; }

        public PdfSizeGripElement SizeGrip { get; }

        public RadPdfViewerElement PdfViewerElement { get; }
    }

    public partial class ThumbnailListElement : LightVisualElement
    {
        public ThumbnailListElement()
        {
            this.HeaderElement = this.AddPart(new ThumbnailListHeaderElement());
            this.PdfViewerElement = this.AddPart(new RadPdfViewerElement());
        }

        public ThumbnailListHeaderElement HeaderElement { get; }

        /// <summary>The page view showing the thumbnails.</summary>
        public RadPdfViewerElement PdfViewerElement { get; }
    }

    public partial class RadPdfViewerNavigator : RadCommandBar
    {
        public RadPdfViewerNavigator()
        {
            CommandBarRowElement row = new CommandBarRowElement();
            this.Rows.Add(row);
            this.DefaultStrip = new CommandBarStripElement();
            row.Strips.Add(this.DefaultStrip);
            this.PrintButton = new CommandBarButton { Text = "Print" };
            this.ZoomDropDown = new CommandBarDropDownList();
            this.CurrentPageTextBox = new CommandBarTextBox();
            this.TotalPagesLabel = new CommandBarLabel();
            this.DefaultStrip.Items.Add(this.PrintButton);
            this.DefaultStrip.Items.Add(this.ZoomDropDown);
            this.DefaultStrip.Items.Add(new CommandBarSeparator());
            this.DefaultStrip.Items.Add(this.CurrentPageTextBox);
            this.DefaultStrip.Items.Add(this.TotalPagesLabel);
        }

        public CommandBarStripElement DefaultStrip { get; }

        public CommandBarButton PrintButton { get; }

        public CommandBarDropDownList ZoomDropDown { get; }

        public CommandBarTextBox CurrentPageTextBox { get; }

        public CommandBarLabel TotalPagesLabel { get; }
    }
}
