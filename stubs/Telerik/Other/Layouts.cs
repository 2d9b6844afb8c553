// Stand-in for the layout panels of the control library's Telerik.WinControls.Layouts namespace:
// elements that hold children and the attached properties that say where each child goes.
using System.Windows.Forms;

namespace Telerik.WinControls.Layouts
{
    public enum Dock { Left, Top, Right, Bottom }

    /// <summary>Base of the elements whose job is to place their children.</summary>
    public partial class LayoutPanel : RadElement { }

    /// <summary>Places children against its sides in order; the last one may fill what is left.</summary>
    public partial class DockLayoutPanel : LayoutPanel
    {
        public static readonly RadProperty DockProperty = RadProperty.RegisterAttached("Dock", typeof(Dock), typeof(DockLayoutPanel),
            new RadElementPropertyMetadata(Dock.Left, ElementPropertyOptions.AffectsParentArrange));

        public static readonly RadProperty LastChildFillProperty = RadProperty.Register("LastChildFill", typeof(bool), typeof(DockLayoutPanel),
            new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsArrange));

        public bool LastChildFill { get => (bool)this.GetValue(LastChildFillProperty); set => this.SetValue(LastChildFillProperty, value); }

        public static void SetDock(RadElement element, Dock dock)
        {
            element.SetValue(DockProperty, dock);
        }

        public static Dock GetDock(RadElement element)
        {
            return (Dock)element.GetValue(DockProperty);
        }
    }

    /// <summary>Places an image child and a text child relative to each other.</summary>
    public partial class ImageAndTextLayoutPanel : LayoutPanel
    {
        public static readonly RadProperty IsImagePrimitiveProperty = RadProperty.RegisterAttached("IsImagePrimitive", typeof(bool), typeof(ImageAndTextLayoutPanel),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsParentArrange));

        public static readonly RadProperty IsTextPrimitiveProperty = RadProperty.RegisterAttached("IsTextPrimitive", typeof(bool), typeof(ImageAndTextLayoutPanel),
            new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsParentArrange));

        public static readonly RadProperty TextImageRelationProperty = RadProperty.Register("TextImageRelation", typeof(TextImageRelation), typeof(ImageAndTextLayoutPanel),
            new RadElementPropertyMetadata(TextImageRelation.Overlay, ElementPropertyOptions.AffectsArrange));

        public TextImageRelation TextImageRelation
        {
            get => (TextImageRelation)this.GetValue(TextImageRelationProperty);
            set => this.SetValue(TextImageRelationProperty, value);
        }
    }

    /// <summary>Places children one after another.</summary>
    public partial class StackLayoutPanel : LayoutPanel { }
}
