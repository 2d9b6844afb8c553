using System;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// The repository item types an element can be based on, as a comma separated list of the item
    /// type names ("Gradient", "Border", "Text", "Image", "Arrow", "Shape", "Layout", "ImageShape").
    /// </summary>
    public static class ElementRepositoryOptions
    {
        public const string None = "";
        public const string All = "Gradient,Border,Text,Image,Arrow,Shape,Layout,ImageShape";

        public static bool SupportsRepositoryOption(string options, string option)
        {
            if (string.IsNullOrEmpty(options) || string.IsNullOrEmpty(option))
            {
                return false;
            }

            foreach (string part in options.Split(','))
            {
                if (string.Equals(part.Trim(), option, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The options of an element by its kind: a primitive takes only its own item type, any other
        /// element every type.
        /// </summary>
        public static string GetDefault(RadElement element)
        {
            if (element is FillPrimitive)
            {
                return "Gradient";
            }

            if (element is BorderPrimitive)
            {
                return "Border";
            }

            if (element is TextPrimitive)
            {
                return "Text";
            }

            if (element is ImagePrimitive)
            {
                return "Image";
            }

            if (element is ArrowPrimitive)
            {
                return "Arrow";
            }

            return All;
        }
    }
}
