// Stand-in additions to the element layer of the Telerik.WinControls namespace that the theme
// designer's code reads on plain elements: text and shadow (through the element's registered
// property of that name), the child hierarchy, repaint and measure requests, style resets of one
// property, property binding, the DPI scale of the host control, and the animation calculators.
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Paint;

namespace Telerik.WinControls
{
    /// <summary>How a bound property follows its source.</summary>
    public enum PropertyBindingOptions
    {
        OneWay,
        TwoWay,
    }

    public partial class RadElement
    {
        /// <summary>The element's text: its registered Text property; none when it has no such property.</summary>
        public string Text
        {
            get
            {
                RadProperty property = this.GetRegisteredRadProperty("Text");
                return property == null ? null : (string)this.GetValue(property);
            }
            set
            {
                RadProperty property = this.GetRegisteredRadProperty("Text");
                if (property != null)
                {
                    this.SetValue(property, value);
                }
            }
        }

        /// <summary>The element's text shadow: its registered Shadow property, if any.</summary>
        public ShadowSettings Shadow
        {
            get
            {
                RadProperty property = this.GetRegisteredRadProperty("Shadow");
                return property == null ? null : this.GetValue(property) as ShadowSettings;
            }
            set
            {
                RadProperty property = this.GetRegisteredRadProperty("Shadow");
                if (property != null)
                {
                    this.SetValue(property, value);
                }
            }
        }

        /// <summary>The element's rectangle in its parent's coordinates.</summary>
        public Rectangle BoundingRectangle => this.Bounds;

        /// <summary>Whether the element lays its children out without its own layout rules.</summary>
        public bool BypassLayoutPolicies { get; set; }

        /// <summary>The element's children, as the style tree lists them.</summary>
        public System.Collections.Generic.IEnumerable<RadObject> ChildrenHierarchy => ((IStylableNode)this).ChildrenHierarchy;

        /// <summary>The host control's DPI relative to 96 DPI; 1 when the element is not hosted.</summary>
        public SizeF DpiScaleFactor
        {
            get
            {
                Control control = this.ElementTree?.Control;
                float scale = control == null ? 1f : control.DeviceDpi / 96f;
                return new SizeF(scale, scale);
            }
        }

        /// <summary>Repaints the host control.</summary>
        public void Invalidate()
        {
            this.ElementTree?.Control?.Invalidate();
        }

        /// <summary>Marks the element, and with recursive its descendants, as needing a new measure.</summary>
        public void InvalidateMeasure(bool recursive)
        {
            this.InvalidateMeasure();
            if (recursive)
            {
                foreach (RadElement child in this.Children)
                {
                    child.InvalidateMeasure(true);
                }
            }
        }

        /// <summary>Removes the value a theme gave the property on this element (and its descendants).</summary>
        public void ResetStyleSettings(bool recursive, RadProperty property)
        {
            if (property == null)
            {
                this.ResetStyleSettings(recursive);
                return;
            }

            this.ResetValue(property, ValueResetFlags.Style | ValueResetFlags.Animation);
            if (recursive)
            {
                foreach (RadElement child in this.Children)
                {
                    child.ResetStyleSettings(true, property);
                }
            }
        }

        /// <summary>
        /// Gives the property the source's value now and whenever the source's property changes;
        /// with TwoWay, changes of the property go back to the source as well.
        /// </summary>
        public void BindProperty(RadProperty propertyToBind, RadObject sourceObject, RadProperty sourceProperty, PropertyBindingOptions options)
        {
            this.SetValue(propertyToBind, sourceObject.GetValue(sourceProperty));
            sourceObject.RadPropertyChanged += (sender, e) =>
            {
                if (e.Property == sourceProperty && !Equals(this.GetValue(propertyToBind), e.NewValue))
                {
                    this.SetValue(propertyToBind, e.NewValue);
                }
            };
            if (options == PropertyBindingOptions.TwoWay)
            {
                this.RadPropertyChanged += (sender, e) =>
                {
                    if (e.Property == propertyToBind && !Equals(sourceObject.GetValue(sourceProperty), e.NewValue))
                    {
                        sourceObject.SetValue(sourceProperty, e.NewValue);
                    }
                };
            }
        }
    }
}

namespace Telerik.WinControls.UI
{
    public partial class LightVisualElement
    {
        /// <summary>How the element's background image is laid out.</summary>
        public ImageLayout ImageLayout { get; set; }
    }
}

namespace Telerik.WinControls
{
    /// <summary>Computes the in-between values of an animated property of one value type.</summary>
    public partial class AnimationValueCalculator
    {
        public AnimationValueCalculator(Type valueType)
        {
            this.ValueType = valueType;
        }

        public Type ValueType { get; }
    }

    /// <summary>Gives the calculator for a property type that can be animated (numbers, colors, sizes, points, rectangles, paddings); none for others.</summary>
    public static partial class AnimationValueCalculatorFactory
    {
        private static readonly Type[] AnimatableTypes =
        {
            typeof(int), typeof(float), typeof(double), typeof(Color), typeof(Size), typeof(SizeF),
            typeof(Point), typeof(PointF), typeof(Rectangle), typeof(RectangleF), typeof(Padding),
        };

        public static AnimationValueCalculator GetCalculator(Type valueType)
        {
            return Array.IndexOf(AnimatableTypes, valueType) >= 0 ? new AnimationValueCalculator(valueType) : null;
        }
    }
}

namespace Telerik.WinControls
{
    public partial class StyleRepository
    {
        /// <summary>The repository's setting of the property; none when it has none.</summary>
        public PropertySetting FindSetting(RadProperty property)
        {
            foreach (PropertySetting setting in this.Settings)
            {
                if (setting.Property == property)
                {
                    return setting;
                }
            }

            return null;
        }
    }
}
