/*
 * Holds two metadata classes, one for the PDF viewer and one for its navigator.
 * VsbPdfViewerMetadata loads a PDF embedded as a manifest resource into the preview, sizes and
 * places it, and shows thumbnails. It then maps the viewer's element tree by fixed child indexes:
 * a container node with the thumbnail list, size grip and viewer element under it, and the
 * thumbnail header and thumbnail viewer element under the list. VsbPdfViewerNavigatorMetadata
 * builds a node for the first strip of the first row and adds display-named nodes for sample
 * navigator items under it.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbPdfViewerMetadata : VsbGenericControlMetadata<RadPdfViewer>
    {
        private RadPdfViewer pdfViewer;
        public VsbPdfViewerMetadata()
            : base("RadPdfViewer")
        {
            // This runs in the constructor after the base constructor, so it relies on
            // PreviewControl already being a RadPdfViewer at that point.
            InitializeRadPdfViewer();
        }

        private void InitializeRadPdfViewer()
        {
            this.pdfViewer = PreviewControl as RadPdfViewer;
            // GetManifestResourceStream returns null when no embedded resource has this exact
            // namespace-qualified name.
            Stream source = Assembly.GetExecutingAssembly().GetManifestResourceStream("VisualStyleBuilder.Design.Resources.Sample.pdf");
            this.pdfViewer.LoadDocument(source);

            this.pdfViewer.Size = new Size(600, 200);
            this.pdfViewer.Location = new Point(150, 150);
            // Shows the thumbnails pane, whose list and header elements RegisterChildInfos indexes
            // into.
            this.pdfViewer.ShowThumbnails();
        }


        protected override RadPdfViewer CreatePreviewControl()
        {
            return new RadPdfViewer();
        }

        protected override void RegisterChildInfos(RadPdfViewer control)
        {
            base.RegisterChildInfos(control);

            // Under the root, Children[0] is the container; its children 0, 1 and 2 are the
            // thumbnail list, size grip and viewer element. With "as", a mismatch yields null
            // rather than a cast error.
            var pdfViewerMetadata = new VsbItemMetadata(control.RootElement.Children[0] as RadPdfViewerContainer);
            this.AddChildMetadata(pdfViewerMetadata);

            var thumbnailsMetadata = new VsbItemMetadata(control.RootElement.Children[0].Children[0] as ThumbnailListElement);
            pdfViewerMetadata.AddChildMetadata(thumbnailsMetadata);
            pdfViewerMetadata.AddChildMetadata(new VsbItemMetadata(control.RootElement.Children[0].Children[1] as PdfSizeGripElement));
            // Only the viewer element is walked recursively; the thumbnail list and the size grip
            // get single nodes.
            pdfViewerMetadata.AddItemInfoFromElementRecursive(control.RootElement.Children[0].Children[2] as RadPdfViewerElement);

            // Inside the thumbnail list, child 0 is the header and child 1 is a second
            // RadPdfViewerElement, which is walked recursively.
            thumbnailsMetadata.AddChildMetadata(new VsbItemMetadata(control.RootElement.Children[0].Children[0].Children[0] as ThumbnailListHeaderElement));
            thumbnailsMetadata.AddItemInfoFromElementRecursive(control.RootElement.Children[0].Children[0].Children[1] as RadPdfViewerElement);

        }
    }

    public class VsbPdfViewerNavigatorMetadata : VsbGenericControlMetadata<RadPdfViewerNavigator>
    {
        public VsbPdfViewerNavigatorMetadata()
            : base("RadPdfViewerNavigator")
        {

        }

        protected override RadPdfViewerNavigator CreatePreviewControl()
        {
            return new RadPdfViewerNavigator();
        }

        protected override void RegisterChildInfos(RadPdfViewerNavigator control)
        {
            base.RegisterChildInfos(control);
            // Takes the first strip of the first row as the parent node for all the item nodes
            // below.
            var navigatorStripMetadata = new VsbItemMetadata(control.Rows[0].Strips[0])
            {
                DisplayText = "NavigatorStrip"
            };

            this.AddChildMetadata(navigatorStripMetadata);

            var buttonInNavigatorMetadata = new VsbItemMetadata(control.PrintButton)
            {
                DisplayText = "ButtonInNavigator"
            };

            navigatorStripMetadata.AddChildMetadata(buttonInNavigatorMetadata);

            // The third item of the default strip is used as the sample separator.
            var separatorInNavigatorMetadata = new VsbItemMetadata(control.DefaultStrip.Items[2])
            {
                DisplayText = "SeparatorInNavigator"
            };

            navigatorStripMetadata.AddChildMetadata(separatorInNavigatorMetadata);


            var textBoxInNavigatorMetadata = new VsbItemMetadata(control.CurrentPageTextBox)
            {
                DisplayText = "TextBoxInNavigator"
            };

            navigatorStripMetadata.AddChildMetadata(textBoxInNavigatorMetadata);


            var labelInNavigatorMetadata = new VsbItemMetadata(control.TotalPagesLabel)
            {
                DisplayText = "LabelInNavigator"

            };

            navigatorStripMetadata.AddChildMetadata(labelInNavigatorMetadata);


            var dropDownListInNavigatorMetadata = new VsbItemMetadata(control.ZoomDropDown)
            {
                DisplayText = "DropDownListInNavigator"
            };

            navigatorStripMetadata.AddChildMetadata(dropDownListInNavigatorMetadata);

            // This node wraps the same ZoomDropDown item as the previous one; only the display
            // text differs.
            var toggleButtonInNavigatorMetadata = new VsbItemMetadata(control.ZoomDropDown)
            {
                DisplayText = "ToggleButtonInNavigator"
            };

            navigatorStripMetadata.AddChildMetadata(toggleButtonInNavigatorMetadata);



        }
    }
}
