/*
 * Builds the Theme menu and records the chosen application theme name. CreateMenuItem adds one
 * RadMenuCommandItem per theme, bound to the ChangeTheme command and tagged with a theme-name
 * constant. Older themes go under a "More Themes..." submenu tagged "More". Each time the menu
 * opens, the entry whose tag equals Settings.ThemeName is checked, and so is the submenu when the
 * match is inside it. CanExecute accepts any string context, and ExecuteCore stores that string as
 * the setting.
 */
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class ChangeThemeCommand : VsbCommandBase
    {
        /// <summary>
        /// DefaultTheme refers to the Visual Studio 2022 Dark constant, so both resolve to
        /// "VisualStudio2022Dark".
        /// </summary>
        public const string DefaultTheme = VisualStudio2022DarkTheme;

        /// <summary>
        /// Each constant is a theme name that can be stored in Settings.ThemeName and is compared
        /// against menu item tags. Windows11, Windows11Dark, Windows11Compact and
        /// Windows11CompactDark equal the names BlendWindows11ThemeCommand derives from its ids.
        /// </summary>
        public const string VisualStudio2022LightTheme = "VisualStudio2022Light";
        public const string VisualStudio2022DarkTheme = "VisualStudio2022Dark";

        public const string Office2019LightTheme = "Office2019Light";
        public const string Office2019GrayTheme = "Office2019Gray";
        public const string Office2019DarkTheme = "Office2019Dark";

        public const string FluentTheme = "Fluent";
        public const string FluentDarkTheme = "FluentDark";

        public const string CrystalTheme = "Crystal";
        public const string CrystalDarkTheme = "CrystalDark";

        public const string Win11Theme = "Windows11";
        public const string Win11DarkTheme = "Windows11Dark";
        public const string Win11HighContrastTheme = "Windows11HighContrast";
        public const string Win11CompactTheme = "Windows11Compact";
        public const string Win11CompactDarkTheme = "Windows11CompactDark";

        public const string VisualStudio2012LightTheme = "VisualStudio2012Light";
        public const string VisualStudio2012DarkTheme = "VisualStudio2012Dark";

        public const string TelerikMetroTheme = "TelerikMetro";
        public const string TelerikMetroBlueTheme = "TelerikMetroBlue";
        public const string TelerikMetroTouchTheme = "TelerikMetroTouch";

        public const string Office2013LightTheme = "Office2013Light";
        public const string Office2013DarkTheme = "Office2013Dark";

        public const string Office2010BlueTheme = "Office2010Blue";
        public const string Office2010SilverTheme = "Office2010Silver";
        public const string Office2010BlackTheme = "Office2010Black";

        public const string ControlDefaultTheme = "ControlDefault";

        public const string Office2007SilverTheme = "Office2007Silver";
        public const string Office2007BlackTheme = "Office2007Black";

        public const string Win8Theme = "Windows8";

        public const string Win7Theme = "Windows7";

        public const string AquaTheme = "Aqua";

        public const string BreezeTheme = "Breeze";

        public const string DesertTheme = "Desert";

        public const string HighContrastBlackTheme = "HighContrastBlack";

        public const string MaterialTheme = "Material";
        public const string MaterialPinkTheme = "MaterialPink";
        public const string MaterialTealTheme = "MaterialTeal";
        public const string MaterialBlueGreyTheme = "MaterialBlueGrey";


        /// <summary>
        /// The &amp; marks the menu access key, here T.
        /// </summary>
        public ChangeThemeCommand() : base(CommandID.ChangeTheme)
        {
            this.Text = "&Theme";
        }

        protected override RadMenuItem CreateMenuItem()
        {
            RadMenuItem item = new RadMenuItem(Text);
            // Check marks are refreshed on every open, so they follow the setting even when it
            // changed elsewhere.
            item.DropDownOpening += delegate(object sender, CancelEventArgs e)
            {
                foreach (RadMenuItem ownerItem in item.Items)
                {
                    // Every top-level item, the submenu included, carries a string Tag, so this
                    // cast holds.
                    string themeName = (string)ownerItem.Tag;
                    ownerItem.IsChecked = themeName == VSBApplication.Instance.Settings.ThemeName;

                    // The submenu's tag "More" matches no theme constant, so the submenu is
                    // checked only through a matching child. With ThemeName "Aqua", both "More
                    // Themes..." and "A&qua" show checked.
                    if (themeName == "More")
                    {
                        foreach (RadMenuItem childItem in ownerItem.Items)
                        {
                            childItem.IsChecked = (string)childItem.Tag == VSBApplication.Instance.Settings.ThemeName;
                            if (childItem.IsChecked)
                                ownerItem.IsChecked = true;
                        }
                    }
                }
            };

            // Top-level entries appear in the order they are added here.
            this.AddThemeItem(item, "Visual Studio 2022 Light", VisualStudio2022LightTheme);
            this.AddThemeItem(item, "Visual Studio 2022 Dark", VisualStudio2022DarkTheme);

            this.AddThemeItem(item, "Office 2019 Light", Office2019LightTheme);
            this.AddThemeItem(item, "Office 2019 Gray", Office2019GrayTheme);
            this.AddThemeItem(item, "Office 2019 Dark", Office2019DarkTheme);

            this.AddThemeItem(item, FluentTheme, FluentTheme);
            this.AddThemeItem(item, "Fluent Dark", FluentDarkTheme);

            this.AddThemeItem(item, CrystalTheme, CrystalTheme);
            this.AddThemeItem(item, "Crystal Dark", CrystalDarkTheme);

            this.AddThemeItem(item, "Windows 11", Win11Theme);
            this.AddThemeItem(item, "Windows 11 Dark", Win11DarkTheme);
            this.AddThemeItem(item, "Windows 11 Compact", Win11CompactTheme);
            this.AddThemeItem(item, "Windows 11 Compact Dark", Win11CompactDarkTheme);

            // The second argument becomes the submenu's Tag. The check-mark handler relies on it
            // being "More".
            RadMenuItem subMenu = new RadMenuItem("More Themes...", "More");
            item.Items.Add(subMenu);

            // Each submenu label marks a different access-key letter with &, so no two entries in
            // the submenu share a key.
            this.AddThemeItem(subMenu, "&Visual Studio 2012 Light", VisualStudio2012LightTheme);
            this.AddThemeItem(subMenu, "Visual Studio 2012 Dar&k", VisualStudio2012DarkTheme);

            this.AddThemeItem(subMenu, "&Telerik Metro", TelerikMetroTheme);
            this.AddThemeItem(subMenu, "Teler&ik Metro Blue", TelerikMetroBlueTheme);
            this.AddThemeItem(subMenu, "T&elerik Metro Touch", TelerikMetroTouchTheme);

            this.AddThemeItem(subMenu, "Office 2013 &Light", Office2013LightTheme);
            this.AddThemeItem(subMenu, "Office 2013 Da&rk", Office2013DarkTheme);

            this.AddThemeItem(subMenu, "Office 2010 Bl&ue", Office2010BlueTheme);
            this.AddThemeItem(subMenu, "&Office 2010 Silver", Office2010SilverTheme);
            this.AddThemeItem(subMenu, "Office 2010 Bl&ack", Office2010BlackTheme);

            this.AddThemeItem(subMenu, "&Control Default", ControlDefaultTheme);

            this.AddThemeItem(subMenu, "Office 2007 &Silver", Office2007SilverTheme);
            this.AddThemeItem(subMenu, "Office &2007 Black", Office2007BlackTheme);

            this.AddThemeItem(subMenu, "Wi&ndows 8", Win8Theme);
            this.AddThemeItem(subMenu, "&Windows 7", Win7Theme);
            this.AddThemeItem(subMenu, "A&qua", AquaTheme);
            this.AddThemeItem(subMenu, "&Breeze", BreezeTheme);
            this.AddThemeItem(subMenu, "&Desert", DesertTheme);
            this.AddThemeItem(subMenu, "&High Contrast Black", HighContrastBlackTheme);

            return item;
        }

        /// <summary>
        /// Adds one entry under the given parent. The ChangeTheme command id binds the entry to
        /// this command, and the Tag holds the theme name that the check-mark handler compares.
        /// </summary>
        private void AddThemeItem(RadMenuItem item, string displayText, string themeName)
        {
            RadMenuCommandItem themeItem = new RadMenuCommandItem(displayText, CommandID.ChangeTheme);
            themeItem.Tag = themeName;
            item.Items.Add(themeItem);
        }

        /// <summary>
        /// Any string is accepted, even one that names no known theme; null and non-strings are
        /// rejected.
        /// </summary>
        public override bool CanExecute(object context)
        {
            return context is string;
        }

        /// <summary>
        /// Only writes the setting and returns true. Nothing here loads or applies a theme.
        /// </summary>
        protected override bool ExecuteCore(object context)
        {
            string theme = context as string;
            VSBApplication.Instance.Settings.ThemeName = theme;
            return true;
        }
    }
}
