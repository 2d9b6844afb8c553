/*
 * Two batch rules that edit an XmlTheme in place and return how many items they changed: one
 * prefixes the theme name, the other does substring replacement in the property names of settings
 * found in style-sheet builder registrations and in the style repository. Both throw on a null
 * theme.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Styles;

namespace VisualStyleBuilder.Design
{
    public class ThemeNamePrefixRule : IThemeBatchTransformationRule
    {
        private readonly string prefix;

        public ThemeNamePrefixRule(string prefix)
        {
            this.prefix = prefix;
        }

        public int Apply(XmlTheme theme, ThemeBatchTransformationContext context)
        {
            if (theme == null)
                throw new ArgumentNullException("theme");
            // A null or empty prefix leaves the theme as is and reports 0 changes.
            if (string.IsNullOrEmpty(this.prefix))
                return 0;

            // A null name counts as empty; the ordinal check makes reapplying harmless, e.g.
            // prefix "My" on "MyTheme" returns 0 instead of yielding "MyMyTheme".
            string current = theme.ThemeName ?? string.Empty;
            if (current.StartsWith(this.prefix, StringComparison.Ordinal))
                return 0;

            theme.ThemeName = this.prefix + current;
            return 1;
        }
    }
}

namespace VisualStyleBuilder.Design
{
    public class PropertyNameReplacementRule : IThemeBatchTransformationRule
    {
        private readonly ThemePropertyReplacement replacement;

        public PropertyNameReplacementRule(ThemePropertyReplacement replacement)
        {
            if (replacement == null)
                throw new ArgumentNullException("replacement");
            this.replacement = replacement;
        }

        public int Apply(XmlTheme theme, ThemeBatchTransformationContext context)
        {
            if (theme == null)
                throw new ArgumentNullException("theme");
            // Contains is true for an empty OldValue on any string, and string.Replace throws on
            // an empty search value, so an empty OldValue returns 0 up front.
            if (string.IsNullOrEmpty(this.replacement.OldValue))
                return 0;

            int changed = 0;

            if (theme.BuilderRegistrations != null)
            {
                foreach (XmlStyleBuilderRegistration reg in theme.BuilderRegistrations)
                {
                    // Registrations whose builder data is not an XmlStyleSheet are skipped.
                    XmlStyleSheet sheet = reg.BuilderData as XmlStyleSheet;
                    if (sheet == null)
                        continue;

                    foreach (XmlPropertySettingGroup group in sheet.PropertySettingGroups)
                    {
                        foreach (XmlPropertySetting setting in group.PropertySettings)
                        {
                            // A setting counts once however many occurrences it held, so the total
                            // counts settings, not replacements.
                            if (this.TryReplace(setting))
                                changed++;
                        }
                    }
                }
            }

            if (theme.StyleRepository != null)
            {
                foreach (XmlRepositoryItem item in theme.StyleRepository.RepositoryItems)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        XmlPropertySetting setting = item[i];
                        if (this.TryReplace(setting))
                            changed++;
                    }
                }
            }

            return changed;
        }

        private bool TryReplace(XmlPropertySetting setting)
        {
            if (setting == null || string.IsNullOrEmpty(setting.Property))
                return false;

            string original = setting.Property;
            if (!original.Contains(this.replacement.OldValue))
                return false;

            // Every occurrence is replaced and a null NewValue deletes the match, e.g. OldValue
            // "Back" with no NewValue turns "BackColor" into "Color".
            setting.Property = original.Replace(this.replacement.OldValue, this.replacement.NewValue ?? string.Empty);
            return true;
        }
    }
}
