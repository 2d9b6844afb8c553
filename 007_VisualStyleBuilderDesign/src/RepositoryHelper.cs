/*
 * Collects reusable style repository items from the property settings that the themes' style
 * sheets define inline. GenerateRepositoryItems walks each theme's builder registrations and keeps
 * those whose data is an XmlStyleSheet. It passes every property setting group to
 * ExtractRepositoryItems, which classifies the group through GetRepositoryItemType and copies its
 * settings into one item, or into one item per image or SVG setting for images. Each item is then
 * hashed by the identifier for its type to drop repeats, and is keyed and named before it is
 * added. One lazily created instance is shared, and it holds no other state.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    public class RepositoryHelper
    {
        private static RepositoryHelper instance;

        private RepositoryHelper()
        {
        }

        public static RepositoryHelper Instance
        {
            get
            {
                // The instance is created on first access; the constructor is private, so this
                // property is the only way to get one.
                if (instance == null)
                {
                    instance = new RepositoryHelper();
                }

                return instance;
            }
        }        

        /// <summary>
        /// The repository items that the themes' style groups define inline: one per group whose
        /// settings make up an item type (per image setting for images), items with the same
        /// settings taken once. Each gets a unique key (type and number) and is named after its
        /// group's selector when it has one.
        /// </summary>
        public List<StyleRepository> GenerateRepositoryItems(IEnumerable<XmlTheme> themes)
        {
            List<StyleRepository> result = new List<StyleRepository>();
            // Holds the hashes of the items already taken; HashSet.Add returns false for a hash it
            // already has, which marks the item as a repeat.
            HashSet<int> hashes = new HashSet<int>();
            foreach (XmlTheme theme in themes)
            {
                foreach (XmlStyleBuilderRegistration registration in theme.BuilderRegistrations)
                {
                    XmlStyleSheet sheet = registration.BuilderData as XmlStyleSheet;
                    if (sheet == null)
                    {
                        continue;
                    }

                    foreach (PropertySettingGroup group in sheet.GetStyleSheet().PropertySettingGroups)
                    {
                        foreach (StyleRepository item in this.ExtractRepositoryItems(group))
                        {
                            int hash = this.GetRepositoryItemHash(item);
                            // A hash of -1 means no identifier exists for the item type, so such
                            // items are never checked for repeats and are always added.
                            if (hash != -1 && !hashes.Add(hash))
                            {
                                continue;
                            }

                            // The number comes from the count of kept items and is shared across
                            // types, so keys are consecutive. For example, after Gradient1 and
                            // Text2 have been kept, the next kept Border item gets the key
                            // "Border3".
                            item.Key = item.ItemType + (result.Count + 1);
                            string name = this.BuildRepositoryItemDisplayName(group);
                            // The name is empty when the group's selector is not a WrapSelector,
                            // and the key then serves as the name.
                            item.Name = string.IsNullOrEmpty(name) ? item.Key : name;
                            result.Add(item);
                        }
                    }
                }
            }

            return result;
        }

        private string BuildRepositoryItemDisplayName(PropertySettingGroup group)
        {
            string result = string.Empty;

            WrapSelector selector = group.Selector as WrapSelector;

            if (selector != null)
            {
                // The name is the selector text, an underscore and the condition text. The
                // condition part is empty when the selector has no condition, so the name then
                // ends in an underscore.
                result = string.Format("{0}_{1}", (selector.InternalSelector as SelectorBase).ToString(), GetConditionString(group));
            }

            return result;
        }

        private string GetConditionString(PropertySettingGroup group)
        {
            string result = string.Empty;

            WrapSelector selector = group.Selector as WrapSelector;

            // This is reached only from BuildRepositoryItemDisplayName after the WrapSelector
            // check, so the selector is not null here.
            if ((selector.InternalSelector as SelectorBase).Condition != null)
            {
                result = (selector.InternalSelector as SelectorBase).Condition.ToString();
            }

            return result;
        }

        private IEnumerable<StyleRepository> ExtractRepositoryItems(PropertySettingGroup group)
        {
            List<StyleRepository> result = new List<StyleRepository>();            

            string repositoryItemType = GetRepositoryItemType(group);

            if (string.IsNullOrEmpty(repositoryItemType))
            {
                return result;
            }

            // The item is built before the image check, but image groups return their own
            // per-setting items, so this one is used only for the other types.
            StyleRepository item = new StyleRepository();
            item.ItemType = repositoryItemType;

            if (repositoryItemType == "Image")
            {
                return ExtractImageRepositoryItems(group);
            }

            foreach (IPropertySetting setting in group.PropertySettings)
            {
                // The property is mapped by its full name with a null value. Settings that are not
                // PropertySetting keep that null value.
                PropertySetting mappedSetting = new PropertySetting(setting.Property.FullName, null);

                if (setting is PropertySetting)
                {
                    mappedSetting.Value = (setting as PropertySetting).Value;
                }

                item.Settings.Add(mappedSetting);
            }

            result.Add(item);

            return result;
        }

        private string GetRepositoryItemType(PropertySettingGroup group)
        {
            // The first setting whose owner type matches decides the type, with the checks made in
            // the order gradient, text, border, image, arrow. An image-element setting whose
            // property type is not Image or RadSvgImage falls through to the arrow check. If no
            // setting matches, the result is null and the group yields no items.
            foreach (IPropertySetting setting in group.PropertySettings)
            {
                if (typeof(IFillElement).IsAssignableFrom(setting.Property.OwnerType))
                {
                    return "Gradient";
                }

                if (typeof(ITextPrimitive).IsAssignableFrom(setting.Property.OwnerType))
                {
                    return "Text";
                }

                if (typeof(IBorderElement).IsAssignableFrom(setting.Property.OwnerType))
                {
                    return "Border";
                }

                if (typeof(IImageElement).IsAssignableFrom(setting.Property.OwnerType))
                {
                    if (setting.Property.PropertyType == typeof(Image) ||
                        setting.Property.PropertyType == typeof(RadSvgImage))
                    {
                        return "Image";
                    }
                }
                if (typeof(ArrowPrimitive).IsAssignableFrom(setting.Property.OwnerType))
                {
                    return "Arrow";
                }
            }

            return null;
        }

        private IEnumerable<StyleRepository> ExtractImageRepositoryItems(PropertySettingGroup group)
        {
            List<StyleRepository> result = new List<StyleRepository>();

            foreach (IPropertySetting setting in group.PropertySettings)
            {
                PropertySetting propSetting = setting as PropertySetting;

                if (propSetting == null)
                {
                    continue;
                }

                // A matching setting whose property type is neither Image nor RadSvgImage adds
                // nothing. So an image group can still return an empty list.
                if (typeof(IImageElement).IsAssignableFrom(propSetting.Property.OwnerType))
                {
                    if (propSetting.Property.PropertyType == typeof(Image))
                    {
                        StyleRepository imageItem = new StyleRepository();
                        imageItem.ItemType = "Image";
                        // The value is always stored under ImagePrimitive's image property,
                        // whatever property of the owning element it came from.
                        imageItem.Settings.Add(new PropertySetting(ImagePrimitive.ImageProperty, propSetting.Value));

                        result.Add(imageItem);
                    }

                    if (propSetting.Property.PropertyType == typeof(RadSvgImage))
                    {
                        StyleRepository svgItem = new StyleRepository();
                        svgItem.ItemType = "Image";
                        svgItem.Settings.Add(new PropertySetting(ImagePrimitive.SvgImageProperty, propSetting.Value));

                        result.Add(svgItem);
                    }
                }
            }

            return result;
        }

        private int GetRepositoryItemHash(StyleRepository item)
        {
            // The hash logic is looked up by item type, and types with no identifier fall back to
            // -1.
            RepositoryItemIdentifier identifier = RepositoryItemIdentifierFactory.Instance.GetIdentifier(item.ItemType);

            if (identifier != null)
            {
                return identifier.CalculateHashCode(item);
            }

            return -1;
        }        
    }    
}
