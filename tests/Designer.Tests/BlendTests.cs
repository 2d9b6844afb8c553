/*
 * Drives the designer's colour-blending commands end to end and checks the colours in the
 * resulting theme. Each test opens a DesignerSession and queues answers for the modal windows the
 * command will show: the question about loading the built-in theme, the blend dialog, any nested
 * palette or brush dialog, and Save As. It then runs the command. Each queued answer is a timer
 * that waits for its window, so it has to be registered before the call that opens that window.
 * Results are read back through ThemeColors, which collects every colour setting of every
 * control's groups and repository items, and through the storage manager's save name, folder and
 * files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;
using static Designer.Tests.DesignerSession;

namespace Designer.Tests
{
    /// <summary>
    /// Tools > Blend Color on a loaded theme, and the theme variations generated from the built-in
    /// themes (the stand-in's embedded packages) through their blend dialogs.
    /// </summary>
    public class BlendTests
    {
        /// <summary>
        /// A one-control theme for the tests that open a file. The button element's BackColor and
        /// ForeColor both lie close to red, while its BorderColor is white. A blend starting from
        /// red should therefore move the first two and leave the third.
        /// </summary>
        private const string RedButtonTheme =
            "<XmlTheme ThemeName=\"A\" ThemeVersion=\"2.0\"><BuilderRegistrations><XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.DefaultStyleBuilder\">" +
            "<StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup><Selectors><XmlVisualStateSelector VisualState=\"RadButtonElement\" /></Selectors><PropertySettings>" +
            "<XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.BackColor\" Value=\"200, 0, 0\" />" +
            "<XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.ForeColor\" Value=\"190, 10, 0\" />" +
            "<XmlPropertySetting Property=\"Telerik.WinControls.UI.LightVisualElement.BorderColor\" Value=\"255, 255, 255\" />" +
            "</PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet></XmlStyleBuilderRegistration></BuilderRegistrations></XmlTheme>";

        /// <summary>Every colour the loaded theme sets: the groups' own settings and those of the repository items they use.</summary>
        private static List<Color> ThemeColors(DesignerSession session) =>
            session.App.ViewModel.ControlMetadataList.SelectMany(m => m.Registrations)
                .SelectMany(g => g.PropertySettingGroups)
                .SelectMany(p => p.PropertySettings.Concat(p.Repositories.SelectMany(r => r.Settings)))
                .Select(s => s.Value).OfType<Color>().Select(c => Color.FromArgb(c.ToArgb())).ToList();

        /// <summary>
        /// Colours are compared by value against ThemeColors' list. That list rebuilds each colour
        /// from its ARGB, because System.Drawing equality also compares names, so Color.Red would
        /// not equal 255,0,0. Rgb gives the same plain, opaque kind of colour.
        /// </summary>
        private static Color Rgb(int r, int g, int b) => Color.FromArgb(r, g, b);

        /// <summary>
        /// Clicks the first RadButton anywhere under the form whose text matches exactly. First
        /// throws when there is no such button, and that fails the test.
        /// </summary>
        private static void Click(Form form, string buttonText) =>
            Descendants(form).OfType<RadButton>().First(b => b.Text == buttonText).PerformClick();

        /// <summary>
        /// Selects the item whose text matches exactly by setting SelectedItem, as a user's choice
        /// would. First throws when the list has no such text.
        /// </summary>
        private static void Pick(RadDropDownList list, string text) =>
            list.SelectedItem = list.Items.First(i => i.Text == text);

        /// <summary>
        /// Runs a blend command as the Tools menu does: yes to loading the built-in theme, the
        /// blend dialog answered by the test, the Save As dialog accepted as offered.
        /// </summary>
        private static void RunBlend<TDialog>(DesignerSession session, CommandID id, Action<TDialog> choose, DialogResult saveAs = DialogResult.OK) where TDialog : Form
        {
            // The message box asks whether to load the built-in theme the blend needs, and Yes
            // lets the command go on to its blend dialog.
            DesignerSession.AnswerMessageBox(DialogResult.Yes);
            DesignerSession.Answer<TDialog>(dialog =>
            {
                // The test's choices are made while the dialog is shown and modal. Any nested
                // dialog a choice opens must therefore be answered from inside this callback.
                choose(dialog);
                return DialogResult.OK;
            });
            // Save As closes with the given result. Cancel lets a test check what is still waiting
            // to be saved.
            DesignerSession.Answer<SaveThemeDialog>(dialog => saveAs);
            // Run returns whether the command finished. A blend that goes all the way through must
            // return true.
            Assert.True(session.Run(id));
        }

        [Fact]
        public void BlendColorMovesTheColoursNearTheSourceTowardTheDestination()
        {
            using (var s = new DesignerSession())
            {
                string file = Path.Combine(s.Folder, "A.xml");
                File.WriteAllText(file, RedButtonTheme);
                // The file dialog answer waits a settle time and then types the path. Open must
                // succeed before the menu can act on the theme.
                DesignerSession.AnswerFileDialog(file);
                Assert.True(s.Run(CommandID.Open));

                // Tools > Blend Color...: half way from red to blue, for colours within a tenth of
                // the largest distance from the source, on every control.
                RadMenuItem tools = Descendants(s.View).OfType<RadMenu>().First().Items.OfType<RadMenuItem>().First(i => i.Text == "&Tools");
                RadMenuItem blendColor = tools.Items.OfType<RadMenuItem>().First(i => i.Text == "Blend Color...");
                // The dialog's fields are set directly: source red, destination blue, mix 0.5,
                // sensitivity 0.1. With the current-only box unchecked, every control is blended.
                DesignerSession.Answer<ColorBlendDialog>(d =>
                {
                    d.sourceColorBox.Value = Rgb(200, 0, 0);
                    d.destinationColorBox.Value = Rgb(0, 0, 200);
                    d.mixSpinEditor.Value = 0.5m;
                    d.sensitivitySpinEditor.Value = 0.1m;
                    d.applyToCurrentOnlyCheckBox.IsChecked = false;
                    return DialogResult.OK;
                });
                // The menu item is clicked rather than the command run, so the menu wiring is
                // covered too. DoEvents lets the click's work finish before the colours are read.
                blendColor.PerformClick();
                Application.DoEvents();

                List<Color> colors = ThemeColors(s);
                // Worked numbers: half way from 200,0,0 to 0,0,200 gives 100,0,100. Half way from
                // 190,10,0 to 0,0,200 gives 95,5,100. So a colour near the source, though not
                // equal to it, also moves, while white keeps its value.
                Assert.Contains(Rgb(100, 0, 100), colors);
                Assert.Contains(Rgb(95, 5, 100), colors);
                Assert.Contains(Rgb(255, 255, 255), colors);
                // No setting keeps the exact source colour after the blend.
                Assert.DoesNotContain(Rgb(200, 0, 0), colors);
                // The blend marks the theme modified, so Save becomes available.
                Assert.True(s.App.CommandManager.GetCommand(CommandID.Save).CanExecute(null));
            }
        }

        [Fact]
        public void FluentVariationTakesTheColoursOfANewPalette()
        {
            using (var s = new DesignerSession())
            {
                // The palette dialog's answer is queued inside the blend dialog's answer, before
                // the button that opens the palette dialog is clicked.
                RunBlend<FluentBlendDialog>(s, CommandID.BlendFluentTheme, d =>
                {
                    // The flag is set inside the nested answer and asserted only after Click
                    // returns, once the palette dialog has closed.
                    bool refusedAndOpen = false;
                    DesignerSession.Answer<ModifyFluentPaletteDialog>(p =>
                    {
                        p.PaletteName = "Plum";
                        // Without its colours the palette is refused, and the dialog stays open with its entries.
                        Func<string> refusal = DesignerSession.AnswerMessageBox(DialogResult.OK);
                        ((IButtonControl)p.AcceptButton).PerformClick();
                        // The box's text is read only after the refused OK. The palette dialog
                        // must still be visible and still hold the name typed earlier.
                        refusedAndOpen = refusal().Contains("All inputs must be set") && p.Visible && p.PaletteName == "Plum";
                        // With all four colours set, returning OK closes the palette dialog and
                        // the palette is accepted.
                        p.NormalColor = Rgb(120, 40, 140);
                        p.HoverColor = Rgb(150, 70, 170);
                        p.PressedColor = Rgb(90, 20, 110);
                        p.FocusColor = Rgb(200, 120, 220);
                        return DialogResult.OK;
                    });
                    Click(d, "Create new palette");
                    Assert.True(refusedAndOpen);
                });

                // The save name joins the base theme's name with the new palette's name, here
                // Fluent plus Plum.
                Assert.Equal("FluentPlum", s.App.StorageManager.ThemeSaveName);
                List<Color> colors = ThemeColors(s);
                Assert.Contains(Rgb(120, 40, 140), colors);
                Assert.Contains(Rgb(150, 70, 170), colors);
                Assert.Contains(Rgb(90, 20, 110), colors);
                Assert.Contains(Rgb(200, 120, 220), colors); // the focus border repository item
                Assert.DoesNotContain(Rgb(0, 153, 188), colors);
            }
        }

        [Fact]
        public void MaterialVariationTakesThePrimaryAndAccentPalettesChosen()
        {
            using (var s = new DesignerSession())
            {
                // A primary palette and an accent palette are picked from the dialog's two lists.
                // The save name joins them in that order: Material, then Teal, then DeepOrange.
                RunBlend<MaterialBlendDialog>(s, CommandID.BlendMaterialTheme, d =>
                {
                    Pick(d.primaryColorsDropDownList, "Teal");
                    Pick(d.accentColorsDropDownList, "DeepOrange");
                });

                Assert.Equal("MaterialTealDeepOrange", s.App.StorageManager.ThemeSaveName);
                List<Color> colors = ThemeColors(s);
                // The primary choice's colours must appear alongside the accent's, and the two
                // colours asserted absent below must be gone.
                Assert.Contains(Rgb(0, 150, 136), colors);
                Assert.Contains(Rgb(0, 77, 64), colors);
                Assert.Contains(Rgb(255, 110, 64), colors);
                Assert.DoesNotContain(Rgb(63, 81, 181), colors);
                Assert.DoesNotContain(Rgb(255, 171, 64), colors);
            }
        }

        [Fact]
        public void CrystalVariationTakesAPaletteModifiedBrushByBrush()
        {
            using (var s = new DesignerSession())
            {
                // Green is picked first so that the modify dialog edits Green. The brush dialog is
                // queued inside the palette answer because only a button of the palette dialog
                // opens it.
                RunBlend<CrystalBlendDialog>(s, CommandID.BlendCrystalTheme, d =>
                {
                    Pick(d.accentColorsDropDownList, "Green");
                    DesignerSession.Answer<ModifyCrystalPaletteDialog>(p =>
                    {
                        // The normal brush's button opens the brush dialog with its two colours.
                        DesignerSession.Answer<ModifyCrystalBrushDialog>(b =>
                        {
                            // The brush dialog shows its two colours as ColorRow controls, taken
                            // in tree order. Both are replaced.
                            ColorRow[] rows = Descendants(b).OfType<ColorRow>().ToArray();
                            rows[0].Color = Rgb(30, 160, 90);
                            rows[1].Color = Rgb(20, 110, 60);
                            return DialogResult.OK;
                        });
                        Descendants(p).OfType<RadButton>().First(x => x.Name == "normalButton").PerformClick();
                        return DialogResult.OK;
                    });
                    Click(d, "Modify selected palette");
                });

                // Modifying a preset's brushes keeps the preset's own name in the save name.
                Assert.Equal("CrystalGreen", s.App.StorageManager.ThemeSaveName);
                List<Color> colors = ThemeColors(s);
                Assert.Contains(Rgb(30, 160, 90), colors);
                Assert.Contains(Rgb(20, 110, 60), colors);
                Assert.Contains(Rgb(14, 123, 56), colors); // Green's own focus and selected brushes
                Assert.Contains(Rgb(9, 90, 40), colors);
                Assert.DoesNotContain(Rgb(0, 120, 215), colors);
                Assert.DoesNotContain(Rgb(16, 137, 62), colors);
            }
        }

        [Fact]
        public void Office2019VariationTakesThePaletteChosen()
        {
            using (var s = new DesignerSession())
            {
                // A preset is picked without being modified. The save name is the command's theme
                // name followed by the palette name.
                RunBlend<Office2019BlendDialog>(s, CommandID.BlendOffice2019GrayTheme, d => Pick(d.accentColorsDropDownList, "BlueGreen"));

                Assert.Equal("Office2019GrayBlueGreen", s.App.StorageManager.ThemeSaveName);
                List<Color> colors = ThemeColors(s);
                Assert.Contains(Rgb(0, 153, 188), colors);
                Assert.Contains(Rgb(188, 243, 255), colors);
                Assert.Contains(Rgb(0, 185, 227), colors);
                Assert.Contains(Rgb(129, 232, 255), colors);
                Assert.DoesNotContain(Rgb(16, 110, 190), colors);
            }
        }

        [Fact]
        public void Office2019PaletteModifiedInTheDialogLeavesThePresetForTheNextDialog()
        {
            using (var s = new DesignerSession())
            {
                // Here the preset is modified and renamed in its dialog, so the variation takes
                // the new name and the new normal colour.
                RunBlend<Office2019BlendDialog>(s, CommandID.BlendOffice2019GrayTheme, d =>
                {
                    Pick(d.accentColorsDropDownList, "BlueGreen");
                    DesignerSession.Answer<ModifyOffice2019PaletteDialog>(p =>
                    {
                        p.PaletteName = "Sea";
                        p.NormalColor = Rgb(10, 90, 120);
                        return DialogResult.OK;
                    });
                    Click(d, "Modify selected palette");
                });

                Assert.Equal("Office2019GraySea", s.App.StorageManager.ThemeSaveName);
                Assert.Contains(Rgb(10, 90, 120), ThemeColors(s));

                // The next dialog offers the preset as it was.
                using (Office2019BlendDialog again = new Office2019BlendDialog())
                {
                    // A new dialog builds its list afresh. The preset is still there and the
                    // renamed copy is absent, so the change did not write back to the presets.
                    Assert.Contains("BlueGreen", again.accentColorsDropDownList.Items.Select(i => i.Text));
                    Assert.DoesNotContain("Sea", again.accentColorsDropDownList.Items.Select(i => i.Text));
                }
            }
        }

        [Fact]
        public void VisualStudio2022VariationTurnsTheHueOfOnePaletteAndSavesUnderADatedName()
        {
            using (var s = new DesignerSession())
            {
                // The dialog's track bars are found by type and tree order, and only the first one
                // is moved.
                RunBlend<RainbowBlendDialog>(s, CommandID.BlendVisualStudio2022LightTheme, d =>
                {
                    // The first palette's hue slider (the accent palette) moved half a turn.
                    Descendants(d).OfType<RadTrackBar>().First().Value = 220;
                });

                List<Color> colors = ThemeColors(s);
                Assert.DoesNotContain(Rgb(245, 204, 132), colors);
                Assert.DoesNotContain(Rgb(210, 168, 94), colors);
                Assert.Contains(Rgb(170, 192, 255), colors); // the main palette, not moved
                Assert.Contains(Rgb(64, 86, 141), colors);

                // The name carries the date and time; the package file's name has no '/' or ':'.
                string name = s.App.StorageManager.ThemeSaveName;
                Assert.StartsWith("VisualStudio2022Light_", name);
                // NormalizeFileName gives the file name the save used for the dated theme name.
                // The package must exist in the folder last saved to.
                string package = Path.Combine(s.App.StorageManager.LastFolder, s.App.StorageManager.NormalizeFileName(name) + ".tssp");
                Assert.True(File.Exists(package), package);
            }
        }

        [Fact]
        public void Windows11DarkVariationTakesTheDarkColoursOfThePaletteChosen()
        {
            using (var s = new DesignerSession())
            {
                // The Windows 11 dialog is matched as any RadForm. The first drop-down list in its
                // tree holds the palettes.
                RunBlend<RadForm>(s, CommandID.BlendWindows11DarkTheme, d =>
                    Pick(Descendants(d).OfType<RadDropDownList>().First(), "Red"));

                Assert.Equal("Windows11DarkRed", s.App.StorageManager.ThemeSaveName);
                List<Color> colors = ThemeColors(s);
                Assert.Contains(Rgb(255, 67, 67), colors);
                Assert.Contains(Rgb(255, 131, 131), colors);
                // Hover and pressed mixed over the dark background (28,28,28).
                Assert.Contains(Rgb(232, 63, 63), colors);
                // Worked numbers: 90% of 255,67,67 over 28,28,28 gives 232,63,63, since
                // 0.9·255+0.1·28≈232 and 0.9·67+0.1·28≈63. At 80% it gives 210,59,59.
                Assert.Contains(Rgb(210, 59, 59), colors);
                Assert.DoesNotContain(Rgb(96, 205, 255), colors);
            }
        }

        [Fact]
        public void AVariationSavedInTheFolderOfferedOutlivesTheNextBlend()
        {
            using (var s = new DesignerSession())
            {
                // The empty choice accepts the dialog's default palette. The file name checked
                // next shows that default is Green.
                RunBlend<Office2019BlendDialog>(s, CommandID.BlendOffice2019LightTheme, d => { });
                string saved = Path.Combine(s.App.StorageManager.LastFolder, "Office2019LightGreen.tssp");
                Assert.True(File.Exists(saved), saved);

                // The next blend unloads the variation (and empties the auto-recovery folder).
                RunBlend<FluentBlendDialog>(s, CommandID.BlendFluentTheme, d => { });
                // The package was saved to the folder Save As offered, not to the auto-recovery
                // folder the second blend empties, so it must remain.
                Assert.True(File.Exists(saved), saved);
            }
        }

        [Fact]
        public void AVariationWhoseSaveAsIsCancelledIsStillToBeSaved()
        {
            using (var s = new DesignerSession())
            {
                // Cancelling Save As leaves the loaded variation modified, so Save stays
                // available.
                RunBlend<Office2019BlendDialog>(s, CommandID.BlendOffice2019LightTheme, d => { }, DialogResult.Cancel);
                Assert.True(s.App.CommandManager.GetCommand(CommandID.Save).CanExecute(null));
            }
        }

        [Fact]
        public void DecliningToLoadTheBuiltInThemeKeepsTheOpenTheme()
        {
            using (var s = new DesignerSession())
            {
                string file = Path.Combine(s.Folder, "A.xml");
                File.WriteAllText(file, RedButtonTheme);
                DesignerSession.AnswerFileDialog(file);
                Assert.True(s.Run(CommandID.Open));

                // Answering No to the load question makes the command return false. The open
                // theme's name and colours are left as they were.
                Func<string> question = DesignerSession.AnswerMessageBox(DialogResult.No);
                Assert.False(s.Run(CommandID.BlendFluentTheme));

                // The question names the theme that the command needs loaded.
                Assert.Contains("requires the \"Fluent\" theme to be loaded", question());
                Assert.Equal("A", s.App.StorageManager.ThemeSaveName);
                Assert.Contains(Rgb(200, 0, 0), ThemeColors(s));
            }
        }
    }
}
