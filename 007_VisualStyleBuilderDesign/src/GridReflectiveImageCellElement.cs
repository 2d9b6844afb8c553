/*
 * Grid image cell that draws its image through a child image primitive with a reflection primitive
 * beneath it, themed as an ordinary grid image cell. When the reflection setting is on, the image
 * is lifted and the reflection shown, and hovering animates the image upward. Every change of the
 * image's position offset re-runs layout, and measure and arrange place the reflection below the
 * image using that offset.
 */
using System;
using Telerik.WinControls.UI;
using System.Drawing;
using Telerik.WinControls.Primitives;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using VisualStyleBuilder.Core;

namespace VisualStyleBuilder.Design
{
	public class GridReflectiveImageCellElement : Telerik.WinControls.UI.GridImageCellElement
	{
        ImagePrimitive imagePrimitive;
        ReflectionPrimitive reflectionPrimitive;
        /// <summary>
        /// Registered with a default of 0.3 and marked as affecting the theme; changes are
        /// forwarded to the reflection primitive in OnPropertyChanged.
        /// </summary>
        public static RadProperty ReflectionPercentageProperty = RadProperty.Register("ReflectionPercentage", typeof(float), typeof(GridReflectiveImageCellElement), new Telerik.WinControls.RadElementPropertyMetadata(0.3f, ElementPropertyOptions.AffectsTheme));
        /// <summary>
        /// Created once per cell and reused for every hover animation of the image primitive.
        /// </summary>
        AnimatedPropertySetting reflectionAnimation;
        public GridReflectiveImageCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            reflectionAnimation = new AnimatedPropertySetting();
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                // Reporting the base grid image cell type lets theme styles written for that type
                // apply to this cell.
                return typeof(Telerik.WinControls.UI.GridImageCellElement);
            }
        }

        [Browsable(true), Category(RadDesignCategory.AppearanceCategory), Description("Specifies the percentage of the reflection of the image in the cell element.")]
        public float ReflectionPercentage
        {
            get { return (float)this.GetValue(ReflectionPercentageProperty); }
            set { this.SetValue(ReflectionPercentageProperty, value); }
        }

        /// <summary>
        /// The image lives on the child image primitive, so this property works only after
        /// CreateChildElements has created it.
        /// </summary>
        public override Image Image
        {
            get
            {
                return imagePrimitive.Image;
            }
            set
            {
                imagePrimitive.Image = value;
            }
        }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            this.StretchHorizontally = true;
        }

        protected override void SetContentCore(object value)
        {
            // With reflections on, the image's top margin becomes -5 and the reflection is shown;
            // otherwise the top margin goes back to 0 and the reflection is collapsed. The other
            // margin sides are kept, and all this happens before the base sets the content.
            if (VSBApplication.Instance.Settings.UseReflectionOnPreviewImages)
            {
                imagePrimitive.Margin = new System.Windows.Forms.Padding(imagePrimitive.Margin.Left, -5, imagePrimitive.Margin.Right, imagePrimitive.Margin.Bottom);
                reflectionPrimitive.Visibility = ElementVisibility.Visible;
            }
            else
            {
                imagePrimitive.Margin = new System.Windows.Forms.Padding(imagePrimitive.Margin.Left, 0, imagePrimitive.Margin.Right, imagePrimitive.Margin.Bottom);
                reflectionPrimitive.Visibility = ElementVisibility.Collapsed;
            }
            base.SetContentCore(value);
        }

        protected override void CreateChildElements()
		{
			base.CreateChildElements();
            imagePrimitive = new ImagePrimitive();
            // The image is capped at 25 by 25 pixels and stretched to its layout slot.
            imagePrimitive.MaxSize = new Size(25, 25);
            imagePrimitive.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnImagePrimitive_PropertyChanged);
            imagePrimitive.ImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Children.Add(imagePrimitive);
            // The reflection is built from the image primitive and added after it in the child
            // order.
            reflectionPrimitive = new ReflectionPrimitive(imagePrimitive);
            reflectionPrimitive.ItemReflectionPercentage = 0.3f;
            this.Children.Add(reflectionPrimitive);
		}
        
        protected override SizeF MeasureOverride(SizeF availableSize)
        {
            SizeF size = base.MeasureOverride(availableSize);
            // The desired height works out to 3 + PositionOffset.Height - 2, so with no offset it
            // is 1; the width is the image's desired width.
            float reflectionMeasureHeight = imagePrimitive.DesiredSize.Height * 0.3f;

            reflectionMeasureHeight = 3f + imagePrimitive.PositionOffset.Height;
            
            reflectionMeasureHeight -= 2;

            return new SizeF(imagePrimitive.DesiredSize.Width, reflectionMeasureHeight);
        }

        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            SizeF size = base.ArrangeOverride(finalSize);

            float x = (finalSize.Width - imagePrimitive.DesiredSize.Width) / 2;
            float y = (finalSize.Height - imagePrimitive.DesiredSize.Height) / 2;
            // The image is centered by its desired size, e.g. a width of 100 and an image of 25
            // give x = 37.5, and gets a height of the final height divided by the reflection
            // percentage, e.g. 30 / 0.3 = 100.
            imagePrimitive.Arrange(new RectangleF(x, y, finalSize.Width, finalSize.Height / (float)reflectionPrimitive.ItemReflectionPercentage));
            
            // The reflection starts 2 minus twice the offset height below the image's bottom, so
            // an offset of -3 puts it 8 pixels lower: as the image rises, the reflection moves
            // down.
            float reflectionArrangeY = imagePrimitive.BoundingRectangle.Bottom - (2 * imagePrimitive.PositionOffset.Height) + 2;

            float reflectionArrangeHeight = imagePrimitive.DesiredSize.Height * 0.3f;
            reflectionArrangeHeight = 3f + imagePrimitive.PositionOffset.Height;

            reflectionArrangeHeight -= 2;

            reflectionPrimitive.Arrange(new RectangleF(x, reflectionArrangeY, finalSize.Width, reflectionArrangeHeight));

            return finalSize;
        }

        internal void StartRepositoryImageAnimation()
		{
			// Animates the image's position offset from its current value to (0, -3) in 3 frames.
			reflectionAnimation.Property = RadElement.PositionOffsetProperty;
			reflectionAnimation.StartValue =  new SizeF(imagePrimitive.PositionOffset.Width, imagePrimitive.PositionOffset.Height);
			reflectionAnimation.EndValue = new SizeF(0, -3);
			reflectionAnimation.RemoveAfterApply = true;
			reflectionAnimation.ApplyEasingType = RadEasingType.Default;
			reflectionAnimation.NumFrames = 3;
			reflectionAnimation.ApplyValue(imagePrimitive);
		}

		internal void StopRepositoryImageAnimation()
		{
			if (reflectionAnimation.IsAnimating(imagePrimitive))
			{
				reflectionAnimation.Stop(imagePrimitive);
			}
		}

		private void OnImagePrimitive_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Layout is invalidated and updated at once so measure and arrange recompute the
			// reflection's position and height from the new offset.
			if (e.PropertyName == RadElement.PositionOffsetProperty.Name)
			{
				this.InvalidateMeasure();
				this.InvalidateArrange();
				this.UpdateLayout();
			}
		}

        protected override void DisposeManagedResources()
        {
            // The animation is stopped only while the image primitive is still alive; the handler
            // is detached either way, before base disposal.
            if (!this.imagePrimitive.IsDisposing && !this.imagePrimitive.IsDisposed)
            {
                this.StopRepositoryImageAnimation();

            }
            this.imagePrimitive.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnImagePrimitive_PropertyChanged);

            base.DisposeManagedResources();
        }

        protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Hover animation starts only when reflections are enabled in the settings.
			if (!VSBApplication.Instance.Settings.UseReflectionOnPreviewImages)
				return;
			this.StartRepositoryImageAnimation();
		}

		/// <summary>
		/// The base handler always runs; the animation is stopped only when reflections are on.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!VSBApplication.Instance.Settings.UseReflectionOnPreviewImages)
				return;
			this.StopRepositoryImageAnimation();
		}

		protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
		{
			if (e.Property == GridReflectiveImageCellElement.ReflectionPercentageProperty)
			{
				reflectionPrimitive.ItemReflectionPercentage = (float)e.NewValue;
			}
			base.OnPropertyChanged(e);
		}
	}
}
