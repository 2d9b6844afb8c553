// Stand-in for the control library's LightVisualElement (Telerik.WinControls.UI): an item that
// holds its fill, border, text and image settings as registered properties.
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;

namespace Telerik.WinControls.UI
{
    public partial class LightVisualElement : UIItemBase
    {
        public static RadProperty DrawFillProperty = RadProperty.Register("DrawFill", typeof(bool), typeof(LightVisualElement), new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty DrawBorderProperty = RadProperty.Register("DrawBorder", typeof(bool), typeof(LightVisualElement), new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty DrawTextProperty = RadProperty.Register("DrawText", typeof(bool), typeof(LightVisualElement), new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BackColor2Property = RadProperty.Register("BackColor2", typeof(Color), typeof(LightVisualElement), new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BackColor3Property = RadProperty.Register("BackColor3", typeof(Color), typeof(LightVisualElement), new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BackColor4Property = RadProperty.Register("BackColor4", typeof(Color), typeof(LightVisualElement), new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty GradientStyleProperty = RadProperty.Register("GradientStyle", typeof(GradientStyles), typeof(LightVisualElement), new RadElementPropertyMetadata(GradientStyles.Solid, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BorderColorProperty = RadProperty.Register("BorderColor", typeof(Color), typeof(LightVisualElement), new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BorderWidthProperty = RadProperty.Register("BorderWidth", typeof(float), typeof(LightVisualElement), new RadElementPropertyMetadata(1f, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BorderGradientStyleProperty = RadProperty.Register("BorderGradientStyle", typeof(GradientStyles), typeof(LightVisualElement), new RadElementPropertyMetadata(GradientStyles.Solid, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BorderBoxStyleProperty = RadProperty.Register("BorderBoxStyle", typeof(BorderBoxStyle), typeof(LightVisualElement), new RadElementPropertyMetadata(BorderBoxStyle.SingleBorder, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty TextImageRelationProperty = RadProperty.Register("TextImageRelation", typeof(TextImageRelation), typeof(LightVisualElement), new RadElementPropertyMetadata(TextImageRelation.Overlay, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty TextAlignmentProperty = RadProperty.Register("TextAlignment", typeof(ContentAlignment), typeof(LightVisualElement), new RadElementPropertyMetadata(ContentAlignment.MiddleLeft, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty ImageProperty = RadProperty.Register("Image", typeof(Image), typeof(LightVisualElement), new RadElementPropertyMetadata(null, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty ImageAlignmentProperty = RadProperty.Register("ImageAlignment", typeof(ContentAlignment), typeof(LightVisualElement), new RadElementPropertyMetadata(ContentAlignment.MiddleCenter, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));

        public bool DrawFill
        {
            get { return (bool)this.GetValue(DrawFillProperty); }
            set { this.SetValue(DrawFillProperty, value); }
        }

        public bool DrawBorder
        {
            get { return (bool)this.GetValue(DrawBorderProperty); }
            set { this.SetValue(DrawBorderProperty, value); }
        }

        public bool DrawText
        {
            get { return (bool)this.GetValue(DrawTextProperty); }
            set { this.SetValue(DrawTextProperty, value); }
        }

        public Color BackColor2
        {
            get { return (Color)this.GetValue(BackColor2Property); }
            set { this.SetValue(BackColor2Property, value); }
        }

        public Color BackColor3
        {
            get { return (Color)this.GetValue(BackColor3Property); }
            set { this.SetValue(BackColor3Property, value); }
        }

        public Color BackColor4
        {
            get { return (Color)this.GetValue(BackColor4Property); }
            set { this.SetValue(BackColor4Property, value); }
        }

        public GradientStyles GradientStyle
        {
            get { return (GradientStyles)this.GetValue(GradientStyleProperty); }
            set { this.SetValue(GradientStyleProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)this.GetValue(BorderColorProperty); }
            set { this.SetValue(BorderColorProperty, value); }
        }

        public float BorderWidth
        {
            get { return (float)this.GetValue(BorderWidthProperty); }
            set { this.SetValue(BorderWidthProperty, value); }
        }

        public GradientStyles BorderGradientStyle
        {
            get { return (GradientStyles)this.GetValue(BorderGradientStyleProperty); }
            set { this.SetValue(BorderGradientStyleProperty, value); }
        }

        public BorderBoxStyle BorderBoxStyle
        {
            get { return (BorderBoxStyle)this.GetValue(BorderBoxStyleProperty); }
            set { this.SetValue(BorderBoxStyleProperty, value); }
        }

        public TextImageRelation TextImageRelation
        {
            get { return (TextImageRelation)this.GetValue(TextImageRelationProperty); }
            set { this.SetValue(TextImageRelationProperty, value); }
        }

        public ContentAlignment TextAlignment
        {
            get { return (ContentAlignment)this.GetValue(TextAlignmentProperty); }
            set { this.SetValue(TextAlignmentProperty, value); }
        }

        public virtual Image Image
        {
            get { return (Image)this.GetValue(ImageProperty); }
            set { this.SetValue(ImageProperty, value); }
        }

        public ContentAlignment ImageAlignment
        {
            get { return (ContentAlignment)this.GetValue(ImageAlignmentProperty); }
            set { this.SetValue(ImageAlignmentProperty, value); }
        }
    }
}
