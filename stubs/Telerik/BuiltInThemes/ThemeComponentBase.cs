// Stand-in for the control library's theme components loading their theme: creating one registers
// the package the stand-in embeds under its name (BuiltInThemes/<ThemeName>/, see
// BuiltInThemes.targets); themes the stand-in carries no package for stay unregistered.
namespace Telerik.WinControls.Themes
{
    public abstract partial class ThemeComponentBase
    {
        protected ThemeComponentBase()
        {
            if (ThemeRepository.FindTheme(this.ThemeName) == null)
            {
                ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "Telerik.WinControls.Themes." + this.ThemeName + ".tssp");
            }
        }
    }
}
