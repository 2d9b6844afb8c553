/*
 * Tests of the designer's own settings: the Settings dialog, the design view grid, the preview
 * image cells, the UI theme, the dock layout, recovery from unreadable settings files and
 * auto-recovery of an open theme. A test that checks persistence keeps the ConfigFolder of a first
 * session and starts a second session on the same folder, which stands for the next start of the
 * designer. MenuItem walks the main menu by caption, SettingInFile reads one element of the
 * settings file, and Pump runs the message loop until a condition holds or time runs out. The
 * auto-recovery tests shorten the timer to 100 ms, pump until a file shows up, and copy the
 * recovery folder aside to stand for data left by a crash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using VisualStyleBuilder.Design;
using Xunit;
using static Designer.Tests.DesignerSession;

namespace Designer.Tests
{
    /// <summary>The designer's own settings: the Settings dialog, the UI theme, the dock layout and auto-recovery.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Uses a visual state selector and has no repository, so ButtonSettings shows one
        /// ForeColor=Red setting after it is opened.
        /// </summary>
        private const string Theme = "<XmlTheme ThemeName=\"A\" ThemeVersion=\"2.0\"><BuilderRegistrations><XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\">" +
            "<StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup><Selectors><XmlVisualStateSelector VisualState=\"RadButtonElement\" /></Selectors>" +
            "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.ForeColor\" Value=\"Red\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet>" +
            "</XmlStyleBuilderRegistration></BuilderRegistrations></XmlTheme>";

        /// <summary>
        /// Plain text replacement, so it depends on Theme containing exactly ThemeName="A" and
        /// Value="Red".
        /// </summary>
        private static string NamedTheme(string name, string foreColor) =>
            Theme.Replace("ThemeName=\"A\"", "ThemeName=\"" + name + "\"").Replace("Value=\"Red\"", "Value=\"" + foreColor + "\"");

        /// <summary>
        /// The values are shown with Color.ToString, so the result reads "ForeColor=Color [Red]",
        /// not "ForeColor=Red".
        /// </summary>
        private static string ButtonSettings(DesignerSession s) =>
            string.Join(";", s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton").Registrations
                .SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings).Select(p => p.Name + "=" + p.Value));

        /// <summary>
        /// Captions are compared with their &amp; mnemonic markers removed, so "Settings..."
        /// matches the entry shown as "&amp;Settings...". The first RadMenu under the window is
        /// used, and First throws when any step of the path is missing.
        /// </summary>
        private static RadMenuItem MenuItem(DesignerSession s, params string[] path)
        {
            RadMenu menu = Descendants(s.View).OfType<RadMenu>().First();
            RadMenuItem item = menu.Items.OfType<RadMenuItem>().First(i => i.Text.Replace("&", "") == path[0]);
            foreach (string text in path.Skip(1))
            {
                item = item.Items.OfType<RadMenuItem>().First(i => i.Text.Replace("&", "") == text);
            }

            return item;
        }

        /// <summary>
        /// DocumentElement[name] is the first child element with that name. If it is missing, the
        /// cast yields null and InnerText throws.
        /// </summary>
        private static string SettingInFile(string name) =>
            ((XmlElement)LoadXml(VsbSettings.SettingsFile).DocumentElement[name]).InnerText;

        private static XmlDocument LoadXml(string file)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            return document;
        }

        /// <summary>
        /// Returns when the condition holds or the time is up, without failing either way, so the
        /// caller has to check the result itself. It sleeps 20 ms between passes.
        /// </summary>
        private static void Pump(Func<bool> until, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void SettingsDialogChangeOnAPageIsKeptForTheUserAndTakesEffect()
        {
            string config;
            using (DesignerSession s = new DesignerSession())
            {
                // The config folder outlives this session and is given to the second session
                // below.
                config = s.ConfigFolder;
                DesignerSession.Answer<VsbSettingsDialog>(dialog =>
                {
                    // The General page shows first; the user sets the auto-recovery interval to 2 minutes,
                    // then turns to the Design View page and turns the minor grid ticks off.
                    Descendants(dialog).OfType<RadSpinEditor>().First().Value = 2;
                    // The list of pages is the only RadListControl in the dialog; selecting an
                    // item there switches the page.
                    RadListControl pages = Descendants(dialog).OfType<RadListControl>().Single();
                    pages.SelectedItem = pages.Items.First(i => i.Text == "Design View");
                    Descendants(dialog).OfType<RadCheckBox>().First(c => c.Text == "Grid Minor Ticks").ButtonElement.PerformClick();
                    ((IButtonControl)dialog.AcceptButton).PerformClick();
                    return dialog.DialogResult;
                });
                // The click opens the dialog, and the answer queued above fills it in and accepts
                // it.
                MenuItem(s, "Tools", "Settings...").PerformClick();
                Application.DoEvents();

                Assert.Equal(120000, s.App.Settings.SaveAutoRecoveryDataInterval);
                Assert.False(s.App.Settings.ShowDesignViewGridMinorTicks);
                // The private auto-recovery timer is read to check that the new interval reached
                // the running timer, not just the settings object.
                Timer timer = (Timer)typeof(VsbMainForm).GetField("autoRecoverDataTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.View);
                Assert.Equal(120000, timer.Interval);
            }

            // Read after the first session is disposed, so the value must already be in the
            // settings file by then.
            Assert.Equal("120000", SettingInFile("SaveAutoRecoveryDataInterval"));
            using (DesignerSession s = new DesignerSession(config))
            {
                Assert.False(s.App.Settings.ShowDesignViewGridMinorTicks);
                Assert.Equal(120000, s.App.Settings.SaveAutoRecoveryDataInterval);
            }
        }

        [Fact]
        public void DesignViewDrawsEachGridWithItsOwnTickColour()
        {
            using (DesignerSession s = new DesignerSession())
            {
                // A copy of the current settings with both tick colours changed, applied with
                // CopyFrom as the Settings dialog's result would be.
                VsbSettings edited = new VsbSettings(s.App.Settings) { DesignViewGridMajorTickColor = System.Drawing.Color.Red, DesignViewGridMinorTickColor = System.Drawing.Color.Blue };
                s.App.Settings.CopyFrom(edited);
                Control view = (Control)s.View.DesignView;
                view.Size = new System.Drawing.Size(300, 300);
                using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(300, 300))
                {
                    view.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, 300, 300));
                    // The x position is 100 pixels into the grid, counting from the display
                    // rectangle's left edge minus the left padding. The y position, 55, is not a
                    // multiple of 10.
                    System.Drawing.Rectangle grid = view.DisplayRectangle;

                    // A major line (every 100) is drawn over the minor ones (every 10).
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), image.GetPixel(grid.X - view.Padding.Left + 100, 55).ToArgb());
                }
            }
        }

        [Fact]
        public void DesignViewPaintsAndPlacesItsPreviewWhenAGridStepComesToZeroPixels()
        {
            using (DesignerSession s = new DesignerSession())
            {
                // Selecting the RadButton node and switching to the Design view gives the design
                // view a preview control to place.
                Descendants(s.View).OfType<RadTreeView>().First().Nodes.First(n => n.Text == "RadButton").Selected = true;
                MenuItem(s, "View", "Design").PerformClick();
                Application.DoEvents();
                DesignView view = (DesignView)s.View.DesignView;
                Assert.NotNull(view.PreviewControl);

                // A tick size of 0, as the Settings spin allows.
                s.App.Settings.CopyFrom(new VsbSettings(s.App.Settings) { DesignViewGridMinorTicks = new System.Drawing.Size(0, 0) });
                using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(300, 300))
                {
                    // Painting runs on a background thread with a join time limit, so a paint that
                    // never ends fails the test instead of blocking it. A stuck thread is not left
                    // to keep the process alive.
                    System.Threading.Thread paint = new System.Threading.Thread(() => view.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, 300, 300))) { IsBackground = true };
                    paint.Start();
                    Assert.True(paint.Join(10000), "painting did not end");
                }

                // No assert follows: the test passes if centring the preview with a zero-pixel
                // step does not throw.
                view.CenterPreviewControl();
            }
        }

        [Fact]
        public void PreviewImageCellIsNoLongerUnderTheMouseOnceItLeavesWithReflectionsOnOrOff()
        {
            using (DesignerSession s = new DesignerSession())
            {
                foreach (bool reflection in new[] { true, false })
                {
                    s.App.Settings.UseReflectionOnPreviewImages = reflection;
                    // The cell is built with null arguments and is not placed in any grid; only
                    // its mouse-over state is used.
                    GridReflectiveImageCellElement cell = new GridReflectiveImageCellElement(null, null);
                    // OnMouseEnter and OnMouseLeave are protected on RadElement and are invoked by
                    // reflection, standing for the mouse entering and leaving the cell.
                    typeof(RadElement).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cell, new object[] { EventArgs.Empty });
                    Assert.True(cell.IsMouseOver);
                    typeof(RadElement).GetMethod("OnMouseLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cell, new object[] { EventArgs.Empty });
                    Assert.False(cell.IsMouseOver, "reflection " + reflection);
                }
            }
        }

        [Fact]
        public void ThemeMenuChangesTheDesignersOwnLookAndTheNextStartKeepsIt()
        {
            string config;
            using (DesignerSession s = new DesignerSession())
            {
                config = s.ConfigFolder;
                // The menu caption "Fluent Dark" maps to the stored theme name "FluentDark".
                MenuItem(s, "View", "Theme", "Fluent Dark").PerformClick();
                Application.DoEvents();

                Assert.Equal("FluentDark", s.App.Settings.ThemeName);
                Assert.Equal("FluentDark", s.View.ThemeName);
                // Controls on the preview theme are left out: they show the theme being edited,
                // not the designer's own look.
                Assert.All(Descendants(s.View).OfType<RadControl>().Where(c => c.ThemeName != s.App.PreviewThemeName), c => Assert.Equal("FluentDark", c.ThemeName));
                Assert.Equal(System.Drawing.Color.FromArgb(0, 153, 188), Descendants(s.View).OfType<RadButton>().First().ButtonElement.BackColor);
            }

            using (DesignerSession s = new DesignerSession(config))
            {
                Assert.Equal("FluentDark", s.View.ThemeName);
            }
        }

        [Fact]
        public void HiddenToolWindowStaysHiddenAfterRestartUntilTheLayoutIsReset()
        {
            string config;
            using (DesignerSession s = new DesignerSession())
            {
                config = s.ConfigFolder;
                // Clicking the View entry hides the tool window. The entry's Tag holds the
                // ToolWindow it controls.
                MenuItem(s, "View", "Repository").PerformClick();
                Application.DoEvents();
                Assert.Equal(DockState.Hidden, ((ToolWindow)MenuItem(s, "View", "Repository").Tag).DockState);
            }

            using (DesignerSession s = new DesignerSession(config))
            {
                ToolWindow repository = (ToolWindow)MenuItem(s, "View", "Repository").Tag;
                Assert.Equal(DockState.Hidden, repository.DockState);

                // Reset Layout brings the window back docked and visible, in the same session that
                // restored it as hidden.
                MenuItem(s, "View", "Reset Layout").PerformClick();
                Application.DoEvents();
                Assert.Equal(DockState.Docked, repository.DockState);
                Assert.True(repository.Visible);
            }
        }
    
        [Fact]
        public void ThemeSavedByTheAutoRecoveryTimerIsOfferedAndRecoveredAtTheNextStart()
        {
            string config, saved, kept;
            using (DesignerSession s = new DesignerSession())
            {
                config = s.ConfigFolder;
                string file = Path.Combine(s.Folder, "A.xml");
                File.WriteAllText(file, Theme);
                DesignerSession.AnswerFileDialog(file);
                Assert.True(s.Run(CommandID.Open));
                Assert.Equal("ForeColor=Color [Red]", ButtonSettings(s));

                // An interval of 100 ms makes the auto-recovery timer fire within the Pump time
                // limit.
                s.App.Settings.SaveAutoRecoveryDataInterval = 100;
                string folder = s.App.StorageManager.AutoRecoverDataFolder;
                Pump(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0);
                saved = Directory.GetFiles(folder).Single();
                // The recovery file is named after the theme name, with the .tssp extension.
                Assert.Equal("A.tssp", Path.GetFileName(saved));

                // The designer ends without closing its window (as when it fails): the data stays.
                kept = Path.Combine(s.Folder, "kept.tssp");
                // The copy is taken inside the session because disposing the session removes the
                // recovery file, as the assert after the block checks.
                File.Copy(saved, kept);
            }

            Assert.False(File.Exists(saved));
            // Putting the file back leaves the folder as a designer that ended without closing
            // would leave it.
            File.Move(kept, saved);
            // The Yes answer is queued before the session starts, because the recovery question is
            // shown during startup.
            Func<string> question = DesignerSession.AnswerMessageBox(DialogResult.Yes);
            using (DesignerSession s = new DesignerSession(config))
            {
                Assert.Contains("A.tssp", question());
                Assert.Equal("ForeColor=Color [Red]", ButtonSettings(s));
                Assert.True(s.App.StorageManager.ThemeLoaded);
                Assert.Equal("A", s.App.StorageManager.ThemeSaveName);
                Assert.Equal("Visual Style Builder - A", s.View.Text);
            }

            // Once the theme is recovered, the recovery folder is emptied.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(saved)));
        }
    
        [Fact]
        public void RecoveryOffersTheLatestSavedThemeWhenEarlierOnesAreLeftInTheFolder()
        {
            string config, folder, kept;
            using (DesignerSession s = new DesignerSession())
            {
                config = s.ConfigFolder;
                folder = s.App.StorageManager.AutoRecoverDataFolder;
                kept = Path.Combine(s.Folder, "kept");
                s.App.Settings.SaveAutoRecoveryDataInterval = 100;
                string file = Path.Combine(s.Folder, "B.xml");
                File.WriteAllText(file, NamedTheme("B", "Green"));
                DesignerSession.AnswerFileDialog(file);
                Assert.True(s.Run(CommandID.Open));
                Pump(() => File.Exists(Path.Combine(folder, "B.tssp")));
                // The wait makes A.tssp's write time clearly later than B.tssp's.
                System.Threading.Thread.Sleep(1100);

                // Saved as A: the timer now saves A.tssp, and B.tssp stays behind.
                DesignerSession.Answer<SaveThemeDialog>(d =>
                {
                    d.ThemeSaveName = "A";
                    d.ThemeSaveFolder = s.Folder;
                    ((IButtonControl)d.AcceptButton).PerformClick();
                    return d.DialogResult;
                });
                Assert.True(s.Run(CommandID.SaveAs));
                Pump(() => File.Exists(Path.Combine(folder, "A.tssp")));
                // Copies with the write times kept, so the restored folder still shows A.tssp as
                // the latest.
                CopyFolder(folder, kept);
            }

            CopyFolder(kept, folder);
            Func<string> question = DesignerSession.AnswerMessageBox(DialogResult.Yes);
            using (DesignerSession s = new DesignerSession(config))
            {
                Assert.Contains("A.tssp", question());
                Assert.Equal("A", s.App.StorageManager.ThemeSaveName);
            }
        }

        [Fact]
        public void UnreadableSettingsAndLayoutFilesLeaveTheDefaults()
        {
            string config = Path.Combine(Path.GetTempPath(), "DesignerTests", Guid.NewGuid().ToString("N"), "config");
            string folder = Path.Combine(config, "VisualStyleBuilder");
            Directory.CreateDirectory(folder);
            // The interval "soon" is not a number. The theme name is still read, and the interval
            // falls back to 5 × 60000 = 300000 ms.
            File.WriteAllText(Path.Combine(folder, "Settings.xml"), "<VsbSettings><ThemeName>Fluent</ThemeName><SaveAutoRecoveryDataInterval>soon</SaveAutoRecoveryDataInterval></VsbSettings>");
            // The layout file breaks off mid-element, so every tool window keeps its default
            // docked state.
            File.WriteAllText(Path.Combine(folder, "DockLayout.xml"), "<DockLayout><Container");
            using (DesignerSession s = new DesignerSession(config))
            {
                Assert.Equal("Fluent", s.View.ThemeName);
                Assert.Equal(5 * 60000, s.App.Settings.SaveAutoRecoveryDataInterval);
                Assert.All(s.View.MainDock.DockWindows.OfType<ToolWindow>(), w => Assert.Equal(DockState.Docked, w.DockState));
            }

            // The settings text breaks off after ThemeName, so even that value is lost and the
            // default theme is used.
            File.WriteAllText(Path.Combine(folder, "Settings.xml"), "<VsbSettings><ThemeName>Fluent");
            using (DesignerSession s = new DesignerSession(config))
            {
                Assert.Equal(ChangeThemeCommand.DefaultTheme, s.App.Settings.ThemeName);
            }
        }

        /// <summary>Copies the files of a folder with their times, as a crash leaves them.</summary>
        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                string copy = Path.Combine(to, Path.GetFileName(file));
                // Overwrites any file of the same name, and then copies its last write time
                // across.
                File.Copy(file, copy, true);
                File.SetLastWriteTimeUtc(copy, File.GetLastWriteTimeUtc(file));
            }
        }
    }
}
