/*
 * Describes a RadPictureBox for the style builder. CreatePreviewControl builds a 400 by 400
 * preview with its border and background shown and its panels always displayed. It fills each of
 * the four panels with sample buttons, so every panel section has content to style.
 * RegisterChildInfos adds one metadata entry for the picture box element, with child entries under
 * readable names for the canvas and the four panels.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbPictureBoxMetadata : VsbGenericControlMetadata<RadPictureBox>
    {
        public VsbPictureBoxMetadata()
            : base("RadPictureBox")
        {
        }

        protected override RadPictureBox CreatePreviewControl()
        {
            RadPictureBox result = new RadPictureBox();
            result.ShowBorder = true;
            result.ShowBackground = true;
            // Panels are shown at all times, so all of them are visible in the preview.
            result.PanelDisplayMode = PictureBoxPanelDisplayMode.Always;

            AddPanelButtons(result.TopPanel);
            AddPanelButtons(result.BottomPanel);
            AddPanelButtons(result.LeftPanel);
            AddPanelButtons(result.RightPanel);

            result.Size = new System.Drawing.Size(400, 400);

            return result;
        }

        /// <summary>
        /// Adds six buttons to a panel: two each to its near, center and far groups, labelled N, C
        /// and F with an index.
        /// </summary>
        private void AddPanelButtons(IPictureBoxPanelElement panel)
        {
            RadButtonElement button = new RadButtonElement("N1");
            panel.NearItems.Add(button);

            button = new RadButtonElement("N2");
            panel.NearItems.Add(button);

            button = new RadButtonElement("C1");
            panel.CenterItems.Add(button);

            button = new RadButtonElement("C2");
            panel.CenterItems.Add(button);

            button = new RadButtonElement("F1");
            panel.FarItems.Add(button);

            button = new RadButtonElement("F2");
            panel.FarItems.Add(button);
        }

        protected override void RegisterChildInfos(RadPictureBox control)
        {
            base.RegisterChildInfos(control);

            RadPictureBoxElement mainElement = control.PictureBoxElement;

            VsbItemMetadata mainElementMetadata = new VsbItemMetadata(mainElement);
            // Each AddItemInfoFromElement call returns the new child entry, and its display text
            // is set in place.
            mainElementMetadata.AddItemInfoFromElement(mainElement.CanvasElement).DisplayText = "Canvas";
            mainElementMetadata.AddItemInfoFromElement(mainElement.TopPanel).DisplayText = "Top Panel";
            mainElementMetadata.AddItemInfoFromElement(mainElement.BottomPanel).DisplayText = "Bottom Panel";
            mainElementMetadata.AddItemInfoFromElement(mainElement.LeftPanel).DisplayText = "Left Panel";
            mainElementMetadata.AddItemInfoFromElement(mainElement.RightPanel).DisplayText = "Right Panel";

            this.AddChildMetadata(mainElementMetadata);
        }
    }
}
