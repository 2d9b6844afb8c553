/*
 * Dark variant of the Fluent blend command: same blend steps, its own id and theme name, and the
 * dark flag that switches the base used for derived shades.
 */
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendFluentDarkThemeCommand : BlendFluentThemeCommand
    {
        public BlendFluentDarkThemeCommand() : base(CommandID.BlendFluentDarkTheme)
        {
            this.isDarkTheme = true;
        }

        public override string ThemeName
        {
            get
            {
                return "FluentDark";
            }
        }
    }
}
