/*
 * Dark variant of the Crystal blend command: it keeps every Crystal blend step, uses its own
 * command id and theme name, and only sets the dark flag.
 */
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendCrystalDarkThemeCommand : BlendCrystalThemeCommand
    {
        public BlendCrystalDarkThemeCommand() : base(CommandID.BlendCrystalDarkTheme)
        {
            this.isDarkTheme = true;
        }

        public override string ThemeName
        {
            get
            {
                return "CrystalDark";
            }
        }
    }
}
