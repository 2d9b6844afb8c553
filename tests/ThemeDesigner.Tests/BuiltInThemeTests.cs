using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.Serialization;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;

namespace ThemeDesigner.Tests
{
    /// <summary>
    /// The built-in theme packages the blend commands and Export built-in themes read: found as they
    /// look for them, written out and read back, carrying the colours the blends start from.
    /// </summary>
    public class BuiltInThemeTests
    {
        [Theory]
        [InlineData("Fluent", typeof(FluentAccentPalette), "BlueGreen")]
        [InlineData("FluentDark", typeof(FluentAccentPalette), "BlueGreen")]
        [InlineData("Material", typeof(PrimaryPalette), "Indigo")]
        [InlineData("Material", typeof(AccentPalette), "Orange")]
        [InlineData("Office2019Light", typeof(Office2019AccentPalette), "Blue")]
        [InlineData("Office2019Gray", typeof(Office2019AccentPalette), "Blue")]
        [InlineData("Office2019Dark", typeof(Office2019AccentPalette), "Blue")]
        public void ExportedBuiltInPackage_ReadsBackWithTheBlendSourcePaletteColours(string themeName, Type paletteType, string paletteName)
        {
            // As the blend commands and Export built-in themes find it: a "<name>.tssp" resource of a
            // loaded Telerik.WinControls assembly, decompressed and compressed again into a file.
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.FullName.StartsWith("Telerik.WinControls") && !a.FullName.Contains(".UI.Design"));
            string resource = Assert.Single(assembly.GetManifestResourceNames(), r => r.EndsWith("." + themeName + ".tssp"));
            string file = Path.Combine(Path.GetTempPath(), "ThemeDesignerTests", Guid.NewGuid().ToString("N"), themeName + ".tssp");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Stream stream = assembly.GetManifestResourceStream(resource))
            {
                Assert.True(RadArchivePackage.Decompress(stream, typeof(RadThemePackage)).Compress(file));
            }

            Theme theme = new TSSPThemeReader(true).Read(file);
            Assert.Equal(themeName, theme.Name);

            // The blend matches colours exactly, in the groups' own settings and their repository items.
            List<Color> values = theme.StyleGroups.SelectMany(g => g.PropertySettingGroups)
                .SelectMany(p => p.PropertySettings.Concat(p.Repositories.SelectMany(r => r.Settings)))
                .Select(s => s.Value).OfType<Color>().ToList();
            object palette = paletteType.GetProperty(paletteName, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            foreach (PropertyInfo property in paletteType.GetProperties().Where(p => p.PropertyType == typeof(Color)))
            {
                Color colour = (Color)property.GetValue(palette);
                Assert.Contains(values, v => v.R == colour.R && v.G == colour.G && v.B == colour.B);
            }
        }

        [Fact]
        public void ThemeComponent_RegistersItsPackage_AndAControlInThatThemeTakesItsSettings()
        {
            // As the designer's UI theme is set: the component is created, then controls get the name.
            new Windows11DarkTheme();
            RadButton button = new RadButton();
            button.LoadElementTree();
            ThemeResolutionService.ApplyThemeToControlTree(button, "Windows11Dark");

            Assert.Equal(Color.FromArgb(96, 205, 255), (Color)button.ButtonElement.GetValue(VisualElement.BackColorProperty));
        }
    }
}
