/*
 * Computes a hash for a StyleRepository from only the property settings that matter for one kind
 * of visual item. Each subclass supplies its property list. The base constructor stores that list
 * once, and CalculateHashCode folds the relevant settings together with XOR. The image identifier
 * instead hashes the text of the first setting's value.
 */
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Subclasses override GetRelevantProperties, which runs from this constructor before any
    /// derived constructor body. An override must not rely on fields of the derived class.
    /// </summary>
    public abstract class RepositoryItemIdentifier
    {
        private readonly RadProperty[] relevantProperties;

        public RepositoryItemIdentifier()
        {
            this.relevantProperties = GetRelevantProperties();
        }

        public RadProperty[] RelevantProperties
        {
            get { return this.relevantProperties; }
        }

        protected abstract RadProperty[] GetRelevantProperties();

        /// <summary>
        /// Each relevant setting adds (hash of value text) XOR (hash of property). Because XOR is
        /// order-independent, the same settings in any order give the same result. Two identical
        /// relevant settings cancel, since x ^ x = 0. An item with no relevant settings returns 0.
        /// The result == 0 branch gives the same value as a plain XOR, because 0 ^ x = x.
        /// </summary>
        public virtual int CalculateHashCode(StyleRepository item)
        {
            int result = 0;

            foreach (PropertySetting setting in item.Settings)
            {
                if (IsRelevantProperty(setting.Property))
                {
                    int hashProp = setting.Property.GetHashCode();
                    // Hashing the string form means two values with equal ToString text count as
                    // equal here.
                    int hashValue = this.GetSettingValue(setting).GetHashCode();
                    int current = hashValue ^ hashProp;
                    if (result == 0)
                    {
                        result = current;
                    }
                    else
                    {
                        result = result ^ current;
                    }
                }
                
            }

            return result;
        }

        /// <summary>
        /// Prefers EndValue over Value for animated settings. It returns an empty string when both
        /// are null, so such settings still add the property's hash.
        /// </summary>
        private string GetSettingValue(PropertySetting setting)
        {
            if (setting.EndValue != null)
            {
                return setting.EndValue.ToString();
            }

            if (setting.Value != null)
            {
                return setting.Value.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Linear scan with Equals over the property list; the lists here have at most 19 entries.
        /// </summary>
        private bool IsRelevantProperty(RadProperty property)
        {
            foreach (var relevantProperty in this.relevantProperties)
            {
                if (relevantProperty.Equals(property))
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class FillRepositoryItemIdentifier : RepositoryItemIdentifier
    {
        /// <summary>
        /// Fill items match on gradient style and angle, the four back colors and the number of
        /// colors.
        /// </summary>
        protected override RadProperty[] GetRelevantProperties()
        {
            var properties = new List<RadProperty>()
            {
                FillPrimitive.GradientStyleProperty,
                FillPrimitive.GradientAngleProperty,
                FillPrimitive.BackColorProperty,
                FillPrimitive.BackColor2Property,
                FillPrimitive.BackColor3Property,
                FillPrimitive.BackColor4Property,
                FillPrimitive.NumberOfColorsProperty
            };

            return properties.ToArray();
        }
    }

    public class BorderRepositoryItemIdentifier : RepositoryItemIdentifier
    {
        /// <summary>
        /// Border items match on box style, gradient angle, outer and inner colors, the overall and
        /// per-side widths, and the per-side colors.
        /// </summary>
        protected override RadProperty[] GetRelevantProperties()
        {
            var properties = new List<RadProperty>()
            {
                BorderPrimitive.BorderBoxStyleProperty,
                BorderPrimitive.GradientAngleProperty,
                BorderPrimitive.ForeColorProperty,
                BorderPrimitive.ForeColor2Property,
                BorderPrimitive.ForeColor3Property,
                BorderPrimitive.ForeColor4Property,
                BorderPrimitive.InnerColorProperty,
                BorderPrimitive.InnerColor2Property,
                BorderPrimitive.InnerColor3Property,
                BorderPrimitive.InnerColor4Property,
                BorderPrimitive.WidthProperty,
                BorderPrimitive.LeftWidthProperty,
                BorderPrimitive.RightWidthProperty,
                BorderPrimitive.TopWidthProperty,
                BorderPrimitive.BottomWidthProperty,
                BorderPrimitive.LeftColorProperty,
                BorderPrimitive.RightColorProperty,
                BorderPrimitive.BottomColorProperty,
                BorderPrimitive.TopColorProperty
            };

            return properties.ToArray();
        }
    }

    public class TextRepositoryItemIdentifier : RepositoryItemIdentifier
    {
        protected override RadProperty[] GetRelevantProperties()
        {
            var properties = new List<RadProperty>()
            {
                VisualElement.FontProperty,
                VisualElement.ForeColorProperty
            };

            return properties.ToArray();
        }
    }

    public class ImageRepositoryItemIdentifier : RepositoryItemIdentifier
    {
        protected override RadProperty[] GetRelevantProperties()
        {
            var properties = new List<RadProperty>()
            {
                ImagePrimitive.ImageProperty,
                ImagePrimitive.SvgImageProperty
            };

            return properties.ToArray();
        }

        /// <summary>
        /// Ignores the relevant-property list and hashes only the text of Settings[0].Value, so the
        /// first setting decides the result.
        /// </summary>
        public override int CalculateHashCode(StyleRepository item)
        {
            return item.Settings[0].Value.ToString().GetHashCode();
        }
    }

    public class ArrowRepositoryItemIdentifier : RepositoryItemIdentifier
    {
        protected override RadProperty[] GetRelevantProperties()
        {
            var properties = new List<RadProperty>()
            {
                ArrowPrimitive.DirectionProperty,
                VisualElement.ForeColorProperty
            };

            return properties.ToArray();
        }
    }
}
