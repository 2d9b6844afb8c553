/*
 * Two repository-item editors and a hue track bar used by the style builder dialogs. Each editor
 * tags its input controls with the RadProperty they edit. The base class uses those tags to load
 * the inputs from the cloned item and to map user changes back by property name. A change is
 * stored in the clone through SetPropertyValue and then mirrored onto the editor's preview
 * primitive in OnEditorValueChanged. Initialize and SynchronizeWithPropertyGrid reapply the
 * clone's settings to the preview, and the latter also reloads the inputs. RadTrackBarHue paints
 * its own strip and thumb and maps mouse x positions linearly onto its value range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Editor of "Image" repository items: the image layout, shown on a preview image primitive
    /// (the image itself is edited in the dialog's property grid).
    /// </summary>
    public class ImagePrimitiveEditorControl : VisualElementEditorBase
    {
        private readonly RadPanel panelPreview = new RadPanel();
        /// <summary>
        /// The preview changes only through the repository settings applied in Initialize and
        /// SynchronizeWithPropertyGrid, and through SetValue in OnEditorValueChanged.
        /// </summary>
        private readonly ImagePrimitive previewImage = new ImagePrimitive();
        private readonly RadLabel labelLayout = new RadLabel();
        private readonly RadDropDownList comboImageLayout = new RadDropDownList();

        public ImagePrimitiveEditorControl()
        {
            this.panelPreview.Dock = DockStyle.Top;
            this.panelPreview.Height = 120;
            // Adding the primitive to the panel's element tree draws it inside the 120-pixel strip
            // docked at the top.
            this.panelPreview.PanelElement.Children.Add(this.previewImage);
            this.labelLayout.Text = "Image layout:";
            this.labelLayout.Location = new Point(8, 132);
            this.comboImageLayout.Location = new Point(100, 130);
            this.comboImageLayout.Width = 140;
            this.comboImageLayout.DropDownStyle = RadDropDownStyle.DropDownList;
            this.Controls.Add(this.comboImageLayout);
            this.Controls.Add(this.labelLayout);
            this.Controls.Add(this.panelPreview);

            // The Tag names the property this drop-down edits. GetPropertyNameFromEditor reads it,
            // and the base class loads every control whose Tag is a RadProperty.
            this.comboImageLayout.Tag = ImagePrimitive.ImageLayoutProperty;
            // Each item's value is the ImageLayout member itself, so SelectedValue can be stored
            // directly as the property value.
            this.InitializeComboEditorWithEnumValues(this.comboImageLayout, typeof(ImageLayout));
        }

        public override string RepositoryType
        {
            get { return "Image"; }
        }

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);
            // Wrapping the preview and the clone makes the preview the EditedElement that
            // GetPropertyValue falls back on when the item has no setting for a property.
            this.EditableObject = new EditableRepositoryObject(this.previewImage, clonedItem);
            // Applying the clone's settings makes the preview start out showing the item as
            // stored.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewImage, clonedItem);
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewImage, clonedItem);
            // The inputs are reloaded with events unwired, so filling them does not write back to
            // the item.
            this.ResetEditorsValues();
        }

        protected override void WireEvents()
        {
            // The base class calls UnwireEvents before loading the inputs and this method
            // afterwards, so only user changes reach the handler.
            this.comboImageLayout.SelectedIndexChanged += this.OnComboEditor_SelectedIndexChanged;
        }

        protected override void UnwireEvents()
        {
            this.comboImageLayout.SelectedIndexChanged -= this.OnComboEditor_SelectedIndexChanged;
        }

        protected override void OnEditorValueChanged(EditorValueChangedEventArgs args)
        {
            base.OnEditorValueChanged(args);
            // Mirrors the value already stored in the clone onto the preview, looking the property
            // up by name on the primitive.
            this.previewImage.SetValue(this.previewImage.GetRegisteredRadProperty(args.PropertyName), args.PropertyValue);
        }

        private void OnComboEditor_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Stores the chosen layout under the property named by the drop-down's Tag.
            // SetPropertyValue then calls OnEditorValueChanged, which updates the preview.
            this.SetPropertyValue(this.GetPropertyNameFromEditor(this.comboImageLayout), this.comboImageLayout.SelectedValue);
        }
    }

    /// <summary>
    /// Editor of "Arrow" repository items: the arrow's direction and colour, shown on a preview arrow.
    /// </summary>
    public class ArrowPrimitiveEditorControl : VisualElementEditorBase
    {
        private readonly RadPanel panelPreview = new RadPanel();
        private readonly ArrowPrimitive previewArrow = new ArrowPrimitive();
        private readonly RadLabel labelDirection = new RadLabel();
        private readonly RadDropDownList comboDirection = new RadDropDownList();
        private readonly RadLabel labelColor = new RadLabel();
        private readonly ColorBox foreColorBox = new ColorBox();

        public ArrowPrimitiveEditorControl()
        {
            this.panelPreview.Dock = DockStyle.Top;
            this.panelPreview.Height = 120;
            this.panelPreview.PanelElement.Children.Add(this.previewArrow);
            this.labelDirection.Text = "Direction:";
            this.labelDirection.Location = new Point(8, 132);
            this.comboDirection.Location = new Point(100, 130);
            this.comboDirection.Width = 140;
            this.comboDirection.DropDownStyle = RadDropDownStyle.DropDownList;
            this.labelColor.Text = "Color:";
            this.labelColor.Location = new Point(8, 162);
            this.foreColorBox.Location = new Point(100, 160);
            this.foreColorBox.Size = new Size(140, 20);
            this.Controls.Add(this.foreColorBox);
            this.Controls.Add(this.labelColor);
            this.Controls.Add(this.comboDirection);
            this.Controls.Add(this.labelDirection);
            this.Controls.Add(this.panelPreview);

            // The direction drop-down is loaded and saved like the image layout one: its Tag names
            // the property and its items carry ArrowDirection values.
            this.comboDirection.Tag = ArrowPrimitive.DirectionProperty;
            this.InitializeComboEditorWithEnumValues(this.comboDirection, typeof(ArrowDirection));
            // The colour box edits the inherited ForeColor property, so its value is read and
            // stored under that property's name.
            this.foreColorBox.Tag = VisualElement.ForeColorProperty;
        }

        public override string RepositoryType
        {
            get { return "Arrow"; }
        }

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);
            // Makes the preview arrow the element that GetPropertyValue falls back on for
            // properties the item does not set.
            this.EditableObject = new EditableRepositoryObject(this.previewArrow, clonedItem);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewArrow, clonedItem);
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);
            // Applies the grid's edits to the preview first, then reloads the inputs with events
            // unwired so loading them is not stored as an edit.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.previewArrow, clonedItem);
            this.ResetEditorsValues();
        }

        protected override void WireEvents()
        {
            this.comboDirection.SelectedIndexChanged += this.OnComboEditor_SelectedIndexChanged;
            // Both handlers go through SetPropertyValue, so each edit updates the clone and then
            // the preview in the same way.
            this.foreColorBox.ColorChanged += this.OnColorEditor_ColorChanged;
        }

        protected override void UnwireEvents()
        {
            this.comboDirection.SelectedIndexChanged -= this.OnComboEditor_SelectedIndexChanged;
            this.foreColorBox.ColorChanged -= this.OnColorEditor_ColorChanged;
        }

        protected override void OnEditorValueChanged(EditorValueChangedEventArgs args)
        {
            base.OnEditorValueChanged(args);
            // Mirrors the stored value onto the preview arrow, found by property name.
            this.previewArrow.SetValue(this.previewArrow.GetRegisteredRadProperty(args.PropertyName), args.PropertyValue);
        }

        private void OnComboEditor_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.SetPropertyValue(this.GetPropertyNameFromEditor(this.comboDirection), this.comboDirection.SelectedValue);
        }

        private void OnColorEditor_ColorChanged(object sender, ColorChangedEventArgs args)
        {
            // Stores the colour carried by the event under the ForeColor property name from the
            // box's Tag.
            this.SetPropertyValue(this.GetPropertyNameFromEditor(this.foreColorBox), args.SelectedColor);
        }
    }

    /// <summary>
    /// The hue track bar of the rainbow palette: a track bar drawn over the hue spectrum image. A
    /// click or a drag moves the thumb, and the value, to the point under the mouse.
    /// </summary>
    public class RadTrackBarHue : RadTrackBar
    {
        public RadTrackBarHue()
        {
            // Any value change, whether from code or the mouse, repaints the custom thumb.
            this.ValueChanged += (sender, e) => this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The strip is inset 3 pixels at top and bottom and is at least 1 pixel high even on a
            // very short control; for example, Height 20 gives y 3 and height 14.
            Rectangle strip = new Rectangle(0, 3, this.Width, Math.Max(1, this.Height - 6));
            // The spectrum image comes from the track bar element; without one, only the thumb is
            // drawn.
            if (this.TrackBarElement.Image != null)
            {
                e.Graphics.DrawImage(this.TrackBarElement.Image, strip);
            }

            float span = this.Maximum - this.Minimum;
            // Maps the value onto 0..Width-1. For example, Minimum 0, Maximum 360, Value 90 and
            // Width 201 give x = 90/360*200 = 50. A zero span puts the thumb at the left edge.
            int x = span > 0 ? (int)((this.Value - this.Minimum) / span * (this.Width - 1)) : 0;
            // The thumb is at least 4 pixels wide, so it stays visible whatever ThumbSize is.
            int thumbWidth = Math.Max(4, this.ThumbSize.Width);
            using (Pen pen = new Pen(Color.Black, 2))
            {
                // The thumb is centred on x and runs from y 1 down to Height-2.
                e.Graphics.DrawRectangle(pen, x - thumbWidth / 2, 1, thumbWidth, this.Height - 3);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handler runs first, then the value jumps to the clicked point.
            base.OnMouseDown(e);
            this.MoveTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only a drag with the left button held moves the thumb; hovering alone does nothing.
            if (e.Button == MouseButtons.Left)
            {
                this.MoveTo(e.X);
            }
        }

        private void MoveTo(int x)
        {
            // Clamps x to 0..Width-1 and scales it onto Minimum..Maximum, the inverse of the
            // mapping in OnPaint. For example, Minimum 0, Maximum 360, Width 201 and x 50 give
            // 360*50/200 = 90, and x -10 gives Minimum. Math.Max(1, ...) keeps a width of 0 or 1
            // from dividing by zero.
            this.Value = this.Minimum + (this.Maximum - this.Minimum) * Math.Max(0, Math.Min(this.Width - 1, x)) / Math.Max(1, this.Width - 1);
        }
    }
}
