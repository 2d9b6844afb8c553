using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;

namespace Designer.Tests
{
    /// <summary>Opening themes (files, folder, package, command line, drop, recent lists), saving them, the save prompt and unloading.</summary>
    public class OpenSaveTests
    {
        /// <summary>A theme styling the button's element, based on one repository item.</summary>
        private static string Theme(string name, string foreColor, string fillKey, string fillColor) =>
            "<XmlTheme ThemeName=\"" + name + "\" ThemeVersion=\"2.0\"><BuilderRegistrations><XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\">" +
            "<StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup BasedOn=\"" + fillKey + "\"><Selectors><XmlTypeSelector ElementType=\"Telerik.WinControls.UI.RadButtonElement\" /></Selectors>" +
            "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.ForeColor\" Value=\"" + foreColor + "\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet>" +
            "</XmlStyleBuilderRegistration></BuilderRegistrations>" +
            "<StyleRepository><RepositoryItems><XmlRepositoryItem Key=\"" + fillKey + "\" DisplayName=\"Fill\" ItemType=\"Gradient\"><Settings>" +
            "<XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.BackColor\" Value=\"" + fillColor + "\" /></Settings></XmlRepositoryItem></RepositoryItems></StyleRepository></XmlTheme>";

        /// <summary>
        /// A session whose designer theme holds no repository items: the registered themes are
        /// process-wide, so items an earlier session loaded would still be there.
        /// </summary>
        private static DesignerSession NewSession()
        {
            DesignerSession s = new DesignerSession();
            s.App.ViewModel.Repository.Clear();
            return s;
        }

        private static string Write(string folder, string fileName, string text)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>The button's settings in the designer, as "ForeColor=Red;...".</summary>
        private static string ButtonSettings(DesignerSession s)
        {
            VsbControlMetadata button = s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton");
            return string.Join(";", button.Registrations.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings).Select(p => p.Name + "=" + ((System.Drawing.Color)p.Value).Name));
        }

        /// <summary>The repository as "Key:BackColor;...".</summary>
        private static string Repository(DesignerSession s) =>
            string.Join(";", s.App.ViewModel.Repository.Select(r => r.Key + ":" + string.Join(",", r.Settings.Select(p => ((System.Drawing.Color)p.Value).Name))));

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).OfType<T>().First(match);

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>Fills in the Save As dialog (folder, package or XML) and presses its OK button.</summary>
        private static void AnswerSaveAs(string folder, string name, bool package)
        {
            DesignerSession.Answer<SaveThemeDialog>(d =>
            {
                d.ThemeSaveFolder = folder;
                d.ThemeSaveName = name;
                Find<CheckBox>(d, c => c.Text.Contains(".tssp")).Checked = package;
                ((IButtonControl)d.AcceptButton).PerformClick();
                return d.DialogResult;
            });
        }

        /// <summary>Accepts the folder dialog, which opens at the folder it was given.</summary>
        private static void AnswerFolderDialog()
        {
            DesignerSession.Answer<Form>(f =>
            {
                Find<Button>(f, b => b.Text == "OK").PerformClick();
                return f.DialogResult;
            });
        }

        /// <summary>Picks a recent entry from its File menu list, as a click on it does.</summary>
        private static void ClickRecent(DesignerSession s, CommandID list, string path)
        {
            RecentItemCommand command = (RecentItemCommand)s.App.CommandManager.GetCommand(list);
            command.CanExecute(s.App.StorageManager.GetRecentItemsFilePaths(list));
            RadMenuItem menu = (RadMenuItem)typeof(RecentItemCommand).GetField("mainItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            menu.Items.Cast<RadMenuItem>().First(i => (string)i.Tag == path).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void OpenLoadsFilesFolderPackageAndRecentEntriesAndAsksWhichRepositoryItemToKeep()
        {
            using (DesignerSession s = NewSession())
            {
                string a = Write(s.Folder, "A.xml", Theme("A", "Red", "Fill1", "Blue"));
                string b = Write(s.Folder, "B.xml", Theme("A", "Green", "Fill1", "Yellow"));

                // Two files with the same repository key: the conflict window asks; the user lets the later file's item replace the first.
                DesignerSession.AnswerFileDialog(a, b);
                DesignerSession.Answer<ResolveRepositoryItemConflictsForm>(f =>
                {
                    Find<RadRadioButton>(f, r => r.Name == "radioOverrideDestinationConflicting").ToggleState = ToggleState.On;
                    Find<RadRadioButton>(f, r => r.Name == "radioSkipConflictingItems").ToggleState = ToggleState.Off;
                    Find<RadButton>(f, r => r.Name == "btnResolve").PerformClick();
                    return f.DialogResult;
                });
                Assert.True(s.Run(CommandID.Open));
                Assert.Equal("Visual Style Builder - A", s.View.Text);
                Assert.Equal("ForeColor=Red;ForeColor=Green", ButtonSettings(s));
                Assert.Equal("Fill1:Yellow", Repository(s));

                // A folder: its XML files.
                s.Run(CommandID.Unload);
                string folder = Path.Combine(s.Folder, "dir");
                Write(folder, "C.xml", Theme("C", "Olive", "Fill2", "Navy"));
                s.App.StorageManager.LastFolder = folder;
                AnswerFolderDialog();
                Assert.True(s.Run(CommandID.OpenDirectory));
                Assert.Equal("Visual Style Builder - C", s.View.Text);
                Assert.Equal("ForeColor=Olive", ButtonSettings(s));
                Assert.Equal("Fill2:Navy", Repository(s));
            }
        }

        [Fact]
        public void SaveAsWritesAPackageOrThemeAndRepositoryFilesIntoTheChosenFolderAndSaveRewritesThem()
        {
            using (DesignerSession s = NewSession())
            {
                string a = Write(Path.Combine(s.Folder, "in"), "A.xml", Theme("A", "Red", "Fill1", "Blue"));
                DesignerSession.AnswerFileDialog(a);
                s.Run(CommandID.Open);

                string packageFolder = Path.Combine(s.Folder, "package");
                Directory.CreateDirectory(packageFolder);
                AnswerSaveAs(packageFolder, "Mine", true);
                Assert.True(s.Run(CommandID.SaveAs));
                Theme package = new TSSPThemeReader(true).Read(Path.Combine(packageFolder, "Mine.tssp"));
                Assert.Equal("Fill1", string.Join(",", package.Repositories.Select(r => r.Key)));
                Assert.Equal("ForeColor=Red", string.Join(";", package.StyleGroups.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings).Select(p => p.Name + "=" + ((System.Drawing.Color)p.Value).Name)));

                // XML files go into the folder chosen now, not the one the theme came from.
                string xmlFolder = Path.Combine(s.Folder, "xml");
                Directory.CreateDirectory(xmlFolder);
                AnswerSaveAs(xmlFolder, "Mine", false);
                Assert.True(s.Run(CommandID.SaveAs));
                Assert.Equal(new[] { "Mine_RadButton.xml", "Mine_Repository.xml" }, Directory.GetFiles(xmlFolder).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "A.xml" }, Directory.GetFiles(Path.Combine(s.Folder, "in")).Select(Path.GetFileName));
                Assert.Contains("Key=\"Fill1\"", File.ReadAllText(Path.Combine(xmlFolder, "Mine_Repository.xml")));

                // An edit, then Save: no dialog, the same files again.
                Assert.False(s.App.CommandManager.GetCommand(CommandID.Save).CanExecute(null));
                s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton").Registrations.SelectMany(g => g.PropertySettingGroups).First().PropertySettings[0].Value = System.Drawing.Color.Lime;
                s.App.StorageManager.ThemeModified = true;
                Assert.True(s.Run(CommandID.Save));
                Assert.Contains("Lime", File.ReadAllText(Path.Combine(xmlFolder, "Mine_RadButton.xml")));
                Assert.False(s.App.StorageManager.ThemeModified);
            }
        }
    }
}
