// Stand-in for the primitives of the control library's Telerik.WinControls.Primitives namespace:
// fill, border, text, image, arrow, radio and reflection elements as holders of registered
// properties (theme settings address them by owner type and name). They paint nothing themselves.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls.Primitives
{
    /// <summary>Marks an element whose properties describe a gradient fill.</summary>
    public interface IFillElement { }

    /// <summary>Marks an element whose properties describe a border.</summary>
    public interface IBorderElement { }

    /// <summary>Marks an element whose properties describe an image.</summary>
    public interface IImageElement { }

    /// <summary>Marks an element whose properties describe a text.</summary>
    public interface ITextPrimitive { }

    public partial class BasePrimitive : VisualElement { }

    public partial class FillPrimitive : BasePrimitive, IFillElement
    {
        public static readonly RadProperty BackColor2Property = Register("BackColor2", typeof(Color), Color.Empty);
        public static readonly RadProperty BackColor3Property = Register("BackColor3", typeof(Color), Color.Empty);
        public static readonly RadProperty BackColor4Property = Register("BackColor4", typeof(Color), Color.Empty);
        public static readonly RadProperty GradientStyleProperty = Register("GradientStyle", typeof(GradientStyles), GradientStyles.Linear);
        public static readonly RadProperty GradientAngleProperty = Register("GradientAngle", typeof(float), 90f);
        public static readonly RadProperty GradientPercentageProperty = Register("GradientPercentage", typeof(float), 0.5f);
        public static readonly RadProperty GradientPercentage2Property = Register("GradientPercentage2", typeof(float), 0.5f);
        public static readonly RadProperty NumberOfColorsProperty = Register("NumberOfColors", typeof(int), 2);

        private static RadProperty Register(string name, System.Type type, object defaultValue)
        {
            return RadProperty.Register(name, type, typeof(FillPrimitive), new RadElementPropertyMetadata(defaultValue, ElementPropertyOptions.AffectsDisplay));
        }

        public Color BackColor2 { get => (Color)this.GetValue(BackColor2Property); set => this.SetValue(BackColor2Property, value); }
        public Color BackColor3 { get => (Color)this.GetValue(BackColor3Property); set => this.SetValue(BackColor3Property, value); }
        public Color BackColor4 { get => (Color)this.GetValue(BackColor4Property); set => this.SetValue(BackColor4Property, value); }
        public GradientStyles GradientStyle { get => (GradientStyles)this.GetValue(GradientStyleProperty); set => this.SetValue(GradientStyleProperty, value); }
        public float GradientAngle { get => (float)this.GetValue(GradientAngleProperty); set => this.SetValue(GradientAngleProperty, value); }
        public float GradientPercentage { get => (float)this.GetValue(GradientPercentageProperty); set => this.SetValue(GradientPercentageProperty, value); }
        public float GradientPercentage2 { get => (float)this.GetValue(GradientPercentage2Property); set => this.SetValue(GradientPercentage2Property, value); }
        public int NumberOfColors { get => (int)this.GetValue(NumberOfColorsProperty); set => this.SetValue(NumberOfColorsProperty, value); }
    }

    public partial class BorderPrimitive : BasePrimitive, IBorderElement
    {
        public static readonly RadProperty BorderBoxStyleProperty = Register("BorderBoxStyle", typeof(BorderBoxStyle), BorderBoxStyle.SingleBorder);
        public static readonly RadProperty WidthProperty = Register("Width", typeof(float), 1f);
        public static readonly RadProperty LeftWidthProperty = Register("LeftWidth", typeof(float), 1f);
        public static readonly RadProperty TopWidthProperty = Register("TopWidth", typeof(float), 1f);
        public static readonly RadProperty RightWidthProperty = Register("RightWidth", typeof(float), 1f);
        public static readonly RadProperty BottomWidthProperty = Register("BottomWidth", typeof(float), 1f);
        public static readonly RadProperty LeftColorProperty = Register("LeftColor", typeof(Color), Color.Black);
        public static readonly RadProperty TopColorProperty = Register("TopColor", typeof(Color), Color.Black);
        public static readonly RadProperty RightColorProperty = Register("RightColor", typeof(Color), Color.Black);
        public static readonly RadProperty BottomColorProperty = Register("BottomColor", typeof(Color), Color.Black);
        public static readonly RadProperty ForeColor2Property = Register("ForeColor2", typeof(Color), Color.Empty);
        public static readonly RadProperty ForeColor3Property = Register("ForeColor3", typeof(Color), Color.Empty);
        public static readonly RadProperty ForeColor4Property = Register("ForeColor4", typeof(Color), Color.Empty);
        public static readonly RadProperty InnerColorProperty = Register("InnerColor", typeof(Color), Color.Empty);
        public static readonly RadProperty InnerColor2Property = Register("InnerColor2", typeof(Color), Color.Empty);
        public static readonly RadProperty InnerColor3Property = Register("InnerColor3", typeof(Color), Color.Empty);
        public static readonly RadProperty InnerColor4Property = Register("InnerColor4", typeof(Color), Color.Empty);
        public static readonly RadProperty GradientStyleProperty = Register("GradientStyle", typeof(GradientStyles), GradientStyles.Solid);
        public static readonly RadProperty GradientAngleProperty = Register("GradientAngle", typeof(float), 270f);

        private static RadProperty Register(string name, System.Type type, object defaultValue)
        {
            return RadProperty.Register(name, type, typeof(BorderPrimitive), new RadElementPropertyMetadata(defaultValue, ElementPropertyOptions.AffectsDisplay));
        }

        public BorderBoxStyle BorderBoxStyle { get => (BorderBoxStyle)this.GetValue(BorderBoxStyleProperty); set => this.SetValue(BorderBoxStyleProperty, value); }
        public float Width { get => (float)this.GetValue(WidthProperty); set => this.SetValue(WidthProperty, value); }
        public GradientStyles GradientStyle { get => (GradientStyles)this.GetValue(GradientStyleProperty); set => this.SetValue(GradientStyleProperty, value); }
        public float GradientAngle { get => (float)this.GetValue(GradientAngleProperty); set => this.SetValue(GradientAngleProperty, value); }

        /// <summary>The four border widths as one Padding.</summary>
        public Padding BorderThickness
        {
            get
            {
                return new Padding((int)(float)this.GetValue(LeftWidthProperty), (int)(float)this.GetValue(TopWidthProperty),
                    (int)(float)this.GetValue(RightWidthProperty), (int)(float)this.GetValue(BottomWidthProperty));
            }
            set
            {
                this.SetValue(LeftWidthProperty, (float)value.Left);
                this.SetValue(TopWidthProperty, (float)value.Top);
                this.SetValue(RightWidthProperty, (float)value.Right);
                this.SetValue(BottomWidthProperty, (float)value.Bottom);
            }
        }
    }

    public partial class TextPrimitive : BasePrimitive, ITextPrimitive
    {
        public static readonly RadProperty TextProperty = Register("Text", typeof(string), string.Empty);
        public static readonly RadProperty ShadowProperty = Register("Shadow", typeof(ShadowSettings), null);
        public static readonly RadProperty TextAlignmentProperty = Register("TextAlignment", typeof(ContentAlignment), ContentAlignment.MiddleLeft);
        public static readonly RadProperty TextWrapProperty = Register("TextWrap", typeof(bool), false);
        public static readonly RadProperty FlipTextProperty = Register("FlipText", typeof(bool), false);
        public static readonly RadProperty TextOrientationProperty = Register("TextOrientation", typeof(Orientation), Orientation.Horizontal);
        public static readonly RadProperty TextRenderingHintProperty = Register("TextRenderingHint", typeof(TextRenderingHint), TextRenderingHint.SystemDefault);

        private static RadProperty Register(string name, System.Type type, object defaultValue)
        {
            return RadProperty.Register(name, type, typeof(TextPrimitive), new RadElementPropertyMetadata(defaultValue, ElementPropertyOptions.AffectsDisplay));
        }

        public string Text { get => (string)this.GetValue(TextProperty); set => this.SetValue(TextProperty, value); }
        public ShadowSettings Shadow { get => (ShadowSettings)this.GetValue(ShadowProperty); set => this.SetValue(ShadowProperty, value); }
        public ContentAlignment TextAlignment { get => (ContentAlignment)this.GetValue(TextAlignmentProperty); set => this.SetValue(TextAlignmentProperty, value); }
        public bool TextWrap { get => (bool)this.GetValue(TextWrapProperty); set => this.SetValue(TextWrapProperty, value); }
        public bool FlipText { get => (bool)this.GetValue(FlipTextProperty); set => this.SetValue(FlipTextProperty, value); }
        public Orientation TextOrientation { get => (Orientation)this.GetValue(TextOrientationProperty); set => this.SetValue(TextOrientationProperty, value); }
        public TextRenderingHint TextRenderingHint { get => (TextRenderingHint)this.GetValue(TextRenderingHintProperty); set => this.SetValue(TextRenderingHintProperty, value); }
    }

    public partial class ImagePrimitive : BasePrimitive, IImageElement
    {
        public static readonly RadProperty ImageProperty = Register("Image", typeof(Image), null);
        public static readonly RadProperty SvgImageProperty = Register("SvgImage", typeof(RadSvgImage), null);
        public static readonly RadProperty ImageLayoutProperty = Register("ImageLayout", typeof(ImageLayout), ImageLayout.None);

        private static RadProperty Register(string name, System.Type type, object defaultValue)
        {
            return RadProperty.Register(name, type, typeof(ImagePrimitive), new RadElementPropertyMetadata(defaultValue, ElementPropertyOptions.AffectsDisplay));
        }

        public Image Image { get => (Image)this.GetValue(ImageProperty); set => this.SetValue(ImageProperty, value); }
        public RadSvgImage SvgImage { get => (RadSvgImage)this.GetValue(SvgImageProperty); set => this.SetValue(SvgImageProperty, value); }
        public ImageLayout ImageLayout { get => (ImageLayout)this.GetValue(ImageLayoutProperty); set => this.SetValue(ImageLayoutProperty, value); }
    }

    public partial class ArrowPrimitive : BasePrimitive
    {
        public static readonly RadProperty DirectionProperty = RadProperty.Register("Direction", typeof(ArrowDirection), typeof(ArrowPrimitive),
            new RadElementPropertyMetadata(ArrowDirection.Down, ElementPropertyOptions.AffectsDisplay));

        public ArrowDirection Direction { get => (ArrowDirection)this.GetValue(DirectionProperty); set => this.SetValue(DirectionProperty, value); }
    }

    public partial class RadioPrimitive : BasePrimitive { }

    /// <summary>The mirrored image of another element, shown below it.</summary>
    public partial class ReflectionPrimitive : BasePrimitive
    {
        public ReflectionPrimitive(RadElement ownerElement) { this.OwnerElement = ownerElement; }

        public RadElement OwnerElement { get; }
        public float ItemReflectionPercentage { get; set; } = 0.5f;
    }
}
