/*
 * Previews a "Shape" repository item on a border element that stretches across a panel filling the
 * control. The element is drawn as a 2-pixel orange outline. Its filter exposes only shape,
 * smoothing mode and opacity, and the panel's own border is hidden. Initialize wraps the element
 * with the cloned item and applies its settings, and SynchronizeWithPropertyGrid reapplies them
 * after edits.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    public class ShapeEditorControl : VisualElementEditorBase
    {
        private BorderPrimitive previewElement;
        private IContainer components;
        private RadPanel previewPanel;

        public ShapeEditorControl()
        {
            // Must run before the lines below, which add to previewPanel and change its border.
            InitializeComponent();

            this.previewElement = new BorderPrimitive();
            this.previewElement.StretchHorizontally = true;
            this.previewElement.StretchVertically = true;
            this.previewElement.Margin = new Padding(10);
            // Orange and a 2-pixel thickness give the edited shape a visible outline; neither is
            // in the filter, so the repository item's settings cannot change them.
            this.previewElement.ForeColor = System.Drawing.Color.Orange;
            this.previewElement.BorderThickness = new System.Windows.Forms.Padding(2);
            this.previewElement.PropertyFilter = new PropertyFilter(new RadProperty[] { RadElement.ShapeProperty, VisualElement.SmoothingModeProperty, VisualElement.OpacityProperty });
            this.previewPanel.RootElement.Children.Add(this.previewElement);
            // Hidden so that the preview element's outline is the only border drawn in the panel.
            this.previewPanel.PanelElement.PanelBorder.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
        }

        /// <summary>
        /// Returns the same instance that Initialize wraps and updates, so changes made through it
        /// affect the preview.
        /// </summary>
        public BorderPrimitive PreviewElement
        {
            get
            {
                return this.previewElement;
            }
        }

        public override string RepositoryType
        {
            get
            {
                return "Shape";
            }
        }

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);
            this.EditableObject = new EditableRepositoryObject(this.previewElement, clonedItem);
            // Applies the cloned item's shape, smoothing and opacity values to the preview
            // straight after wrapping it.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewElement, clonedItem);
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);

            // Reapplies the cloned item's settings after each edit, unlike
            // ImageShapeEditorControl, which also calls Invalidate here.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewElement, clonedItem);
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
        /// 518x284 minus 10 padding on each side gives 498x264, the panel size set here, which
        /// docking to Fill keeps.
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
            this.previewPanel.Size = new Size(498, 264);
            this.previewPanel.TabIndex = 0;
            // 
            // ShapeEditorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.previewPanel);
            this.Name = "ShapeEditorControl";
            this.Padding = new Padding(10);
            this.Size = new Size(518, 284);
            ((ISupportInitialize)(this.previewPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
