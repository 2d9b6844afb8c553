/*
 * Previews layout settings for a "Layout" repository item on a sample image shown in a panel that
 * fills the control. The image element's filter exposes only margin, padding, position offset, min
 * size and max size. The image is loaded once by the static constructor and shared by every
 * instance. Initialize and SynchronizeWithPropertyGrid both copy the cloned item's settings onto
 * that image element.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    public class LayoutEditorControl : VisualElementEditorBase
    {
        private ImagePrimitive image;
        /// <summary>
        /// Loaded once and assigned to each instance's ImagePrimitive, so all editors show the same
        /// Image object.
        /// </summary>
        private static Image SampleImage;
        private IContainer components;
        private RadPanel previewPanel;

        static LayoutEditorControl()
        {
            // The string is the embedded resource's full manifest name, made of the namespace path
            // plus the file name.
            SampleImage = ResourceHelper.ImageFromResource(typeof(LayoutEditorControl), "VisualStyleBuilder.Design.Resources.LayoutRepItemPreview.png");
        }

        public LayoutEditorControl()
        {
            // Must run first: it creates previewPanel, which the last constructor line adds the
            // image to.
            InitializeComponent();

            this.image = new ImagePrimitive();
            this.image.Image = LayoutEditorControl.SampleImage;
            // Zoom with stretching in both directions lets the image fill the panel while keeping
            // its aspect ratio.
            this.image.ImageLayout = ImageLayout.Zoom;
            this.image.StretchHorizontally = true;
            this.image.StretchVertically = true;
            this.image.Margin = new Padding(10);
            // Only these five layout properties are listed in the filter.
            this.image.PropertyFilter = new PropertyFilter(new RadProperty[] { RadElement.MarginProperty, RadElement.PaddingProperty, RadElement.PositionOffsetProperty, RadElement.MinSizeProperty, RadElement.MaxSizeProperty });

            this.previewPanel.RootElement.Children.Add(this.image);
        }

        public override string RepositoryType
        {
            get
            {
                return "Layout";
            }
        }

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);
            this.EditableObject = new EditableRepositoryObject(this.image, clonedItem);
            // Copies the cloned item's values onto the image so the preview reflects them at once.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.image, clonedItem);
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);

            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.image, clonedItem);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel docks to Fill inside the 10-pixel padding, so 547x304 minus 10 on each side
        /// gives the 527x284 size set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.previewPanel = new RadPanel();
            ((ISupportInitialize)(this.previewPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // previewPanel
            // 
            this.previewPanel.Dock = DockStyle.Fill;
            this.previewPanel.Location = new Point(10, 10);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new Size(527, 284);
            this.previewPanel.TabIndex = 1;
            // 
            // LayoutEditorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.previewPanel);
            this.Name = "LayoutEditorControl";
            this.Padding = new Padding(10);
            this.Size = new Size(547, 304);
            ((ISupportInitialize)(this.previewPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
