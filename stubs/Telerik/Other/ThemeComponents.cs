// Stand-in for the theme components of the control library's Telerik.WinControls.Themes namespace:
// each names its theme; no theme files ship with the stand-in, so none is loaded here.
using System.ComponentModel;

namespace Telerik.WinControls.Themes
{
    /// <summary>A component standing for one built-in theme, known by its name.</summary>
    public abstract partial class ThemeComponentBase : Component
    {
        public abstract string ThemeName { get; }
    }

    public partial class AquaTheme : ThemeComponentBase { public override string ThemeName => "Aqua"; }
    public partial class BreezeTheme : ThemeComponentBase { public override string ThemeName => "Breeze"; }
    public partial class CrystalTheme : ThemeComponentBase { public override string ThemeName => "Crystal"; }
    public partial class CrystalDarkTheme : ThemeComponentBase { public override string ThemeName => "CrystalDark"; }
    public partial class DesertTheme : ThemeComponentBase { public override string ThemeName => "Desert"; }
    public partial class FluentTheme : ThemeComponentBase { public override string ThemeName => "Fluent"; }
    public partial class FluentDarkTheme : ThemeComponentBase { public override string ThemeName => "FluentDark"; }
    public partial class HighContrastBlackTheme : ThemeComponentBase { public override string ThemeName => "HighContrastBlack"; }
    public partial class MaterialTheme : ThemeComponentBase { public override string ThemeName => "Material"; }
    public partial class MaterialBlueGreyTheme : ThemeComponentBase { public override string ThemeName => "MaterialBlueGrey"; }
    public partial class MaterialPinkTheme : ThemeComponentBase { public override string ThemeName => "MaterialPink"; }
    public partial class MaterialTealTheme : ThemeComponentBase { public override string ThemeName => "MaterialTeal"; }
    public partial class Office2007BlackTheme : ThemeComponentBase { public override string ThemeName => "Office2007Black"; }
    public partial class Office2007SilverTheme : ThemeComponentBase { public override string ThemeName => "Office2007Silver"; }
    public partial class Office2010BlackTheme : ThemeComponentBase { public override string ThemeName => "Office2010Black"; }
    public partial class Office2010BlueTheme : ThemeComponentBase { public override string ThemeName => "Office2010Blue"; }
    public partial class Office2010SilverTheme : ThemeComponentBase { public override string ThemeName => "Office2010Silver"; }
    public partial class Office2013DarkTheme : ThemeComponentBase { public override string ThemeName => "Office2013Dark"; }
    public partial class Office2013LightTheme : ThemeComponentBase { public override string ThemeName => "Office2013Light"; }
    public partial class Office2019DarkTheme : ThemeComponentBase { public override string ThemeName => "Office2019Dark"; }
    public partial class Office2019GrayTheme : ThemeComponentBase { public override string ThemeName => "Office2019Gray"; }
    public partial class Office2019LightTheme : ThemeComponentBase { public override string ThemeName => "Office2019Light"; }
    public partial class TelerikTheme : ThemeComponentBase { public override string ThemeName => "Telerik"; }
    public partial class TelerikMetroTheme : ThemeComponentBase { public override string ThemeName => "TelerikMetro"; }
    public partial class TelerikMetroBlueTheme : ThemeComponentBase { public override string ThemeName => "TelerikMetroBlue"; }
    public partial class TelerikMetroTouchTheme : ThemeComponentBase { public override string ThemeName => "TelerikMetroTouch"; }
    public partial class VistaTheme : ThemeComponentBase { public override string ThemeName => "Vista"; }
    public partial class VisualStudio2012DarkTheme : ThemeComponentBase { public override string ThemeName => "VisualStudio2012Dark"; }
    public partial class VisualStudio2012LightTheme : ThemeComponentBase { public override string ThemeName => "VisualStudio2012Light"; }
    public partial class VisualStudio2022DarkTheme : ThemeComponentBase { public override string ThemeName => "VisualStudio2022Dark"; }
    public partial class VisualStudio2022LightTheme : ThemeComponentBase { public override string ThemeName => "VisualStudio2022Light"; }
    public partial class Windows11Theme : ThemeComponentBase { public override string ThemeName => "Windows11"; }
    public partial class Windows11CompactTheme : ThemeComponentBase { public override string ThemeName => "Windows11Compact"; }
    public partial class Windows11CompactDarkTheme : ThemeComponentBase { public override string ThemeName => "Windows11CompactDark"; }
    public partial class Windows11DarkTheme : ThemeComponentBase { public override string ThemeName => "Windows11Dark"; }
    public partial class Windows11HighContrastTheme : ThemeComponentBase { public override string ThemeName => "Windows11HighContrast"; }
    public partial class Windows7Theme : ThemeComponentBase { public override string ThemeName => "Windows7"; }
    public partial class Windows8Theme : ThemeComponentBase { public override string ThemeName => "Windows8"; }
}
