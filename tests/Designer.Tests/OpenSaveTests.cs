/*
 * Tests that drive the designer through its real windows and commands to open themes (several
 * files, a folder, a package, a drop, the command line and the recent lists), to save them, to ask
 * about unsaved changes and to unload them. Each test builds small XML themes with Theme and
 * writes them with Write or Package. It queues the answer to each dialog with Answer,
 * AnswerFileDialog or AnswerMessageBox before running the command or clicking the menu that shows
 * that dialog. It then checks the result through the window title and through ButtonSettings and
 * Repository, which flatten the view model into short strings. Private fields of the main form and
 * of the commands are reached by reflection where no public path exists. RunProgram runs the
 * program's own Main and uses a polling timer to read the window and close it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Serialization;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;
using static Designer.Tests.DesignerSession;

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

        /// <summary>
        /// Creates the folder first, so nested folders such as "in" or "dir" need not exist yet.
        /// Overwrites any file of the same name and returns the full path, which later asserts
        /// compare against the recent lists.
        /// </summary>
        private static string Write(string folder, string fileName, string text)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, fileName);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A .tssp package holding the theme.</summary>
        private static string Package(string folder, string name, string theme)
        {
            // The package file is always named after the theme name given, so Package(folder, "P",
            // …) gives folder\P.tssp.
            string path = Path.Combine(folder, name + ".tssp");
            RadThemePackage package = new RadThemePackage { ThemeName = name };
            // The XML text is parsed into an XmlTheme before it is wrapped as the package's single
            // archive stream.
            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new StringReader(theme)))
            {
                package.Streams.Add(new RadXmlThemeArchiveStream(XmlTheme.LoadFromReader(reader)));
            }

            package.Compress(path);
            // The path returned here is what the file dialog, the drop and the command line are
            // given.
            return path;
        }

        /// <summary>The button's settings in the designer, as "ForeColor=Red;...".</summary>
        private static string ButtonSettings(DesignerSession s)
        {
            // First throws if the metadata list has no RadButton entry, so a failure here means
            // the list was not built.
            VsbControlMetadata button = s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton");
            // Flattens every setting of every group of every registration, in order, into
            // Name=ColorName. Each value is cast to Color, so a setting of another type would
            // throw. With files A (Red) and B (Green) open together this gives
            // "ForeColor=Red;ForeColor=Green". After an unload it gives "".
            return string.Join(";", button.Registrations.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings).Select(p => p.Name + "=" + ((System.Drawing.Color)p.Value).Name));
        }

        /// <summary>The repository as "Key:BackColor;...".</summary>
        private static string Repository(DesignerSession s) =>
            string.Join(";", s.App.ViewModel.Repository.Select(r => r.Key + ":" + string.Join(",", r.Settings.Select(p => ((System.Drawing.Color)p.Value).Name))));

        /// <summary>
        /// Searches every descendant of the parent, not just its direct children. First throws when
        /// nothing matches, so a renamed control makes the test fail at this point.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control =>
            Descendants(parent).OfType<T>().First(match);

        /// <summary>Fills in the Save As dialog (folder, package or XML) and presses its OK button.</summary>
        private static void AnswerSaveAs(string folder, string name, bool package)
        {
            // Sets the folder and name on the dialog directly and ticks or clears the checkbox
            // whose text mentions .tssp, which picks package or XML output. The dialog then closes
            // through its own accept button. The DialogResult that button set is returned, so the
            // command sees the same outcome as a real click.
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
            // Answers the next dialog as a plain Form and presses the button whose text is "OK".
            // The caller sets StorageManager.LastFolder beforehand, so accepting picks that
            // folder.
            DesignerSession.Answer<Form>(f =>
            {
                Find<Button>(f, b => b.Text == "OK").PerformClick();
                return f.DialogResult;
            });
        }

        /// <summary>Clicks the command's entry in the main window's File menu.</summary>
        private static void ClickFileMenu(DesignerSession s, CommandID id)
        {
            // The main menu is a private field of VsbMainForm. Items[0] is taken as the File menu,
            // and the entry is matched by the command's own Text, so the test follows the
            // command's caption.
            RadMenu menu = (RadMenu)typeof(VsbMainForm).GetField("vsbMainMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.View);
            ((RadMenuItem)menu.Items[0]).Items.OfType<RadMenuItem>().First(i => i.Text == s.App.CommandManager.GetCommand(id).Text).PerformClick();
            // Lets the messages queued by the click be handled before the caller asserts.
            Application.DoEvents();
        }

        /// <summary>Picks a recent entry from its File menu list, as a click on it does.</summary>
        private static void ClickRecent(DesignerSession s, CommandID list, string path)
        {
            // The list's stored paths are passed to CanExecute before the command's private
            // mainItem is read. The entry to click is then chosen by its Tag, which holds the full
            // path.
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
                // Both files share the repository key Fill1 with different colours (Blue, Yellow),
                // and both use the theme name A, so opening them together leads to a key conflict.
                string a = Write(s.Folder, "A.xml", Theme("A", "Red", "Fill1", "Blue"));
                string b = Write(s.Folder, "B.xml", Theme("A", "Green", "Fill1", "Yellow"));

                // Two files with the same repository key: the conflict window asks; the user lets the later file's item replace the first.
                DesignerSession.AnswerFileDialog(a, b);
                // Choosing the radio button named radioOverrideDestinationConflicting and then
                // Resolve keeps the later file's Fill1. That is why the repository check below
                // expects Yellow, not Blue.
                DesignerSession.Answer<ResolveRepositoryItemConflictsForm>(f =>
                {
                    Find<RadRadioButton>(f, r => r.Name == "radioOverrideDestinationConflicting").ToggleState = ToggleState.On;
                    Find<RadButton>(f, r => r.Name == "btnResolve").PerformClick();
                    return f.DialogResult;
                });
                Assert.True(s.Run(CommandID.Open));
                Assert.Equal("Visual Style Builder - A", s.View.Text);
                // Opening both files keeps the style groups of both, in file order, while the
                // repository holds one merged item.
                Assert.Equal("ForeColor=Red;ForeColor=Green", ButtonSettings(s));
                Assert.Equal("Fill1:Yellow", Repository(s));

                // A folder: its XML files.
                s.Run(CommandID.Unload);
                // The folder holds a single XML theme, so opening the folder should load only C.
                string folder = Path.Combine(s.Folder, "dir");
                Write(folder, "C.xml", Theme("C", "Olive", "Fill2", "Navy"));
                s.App.StorageManager.LastFolder = folder;
                AnswerFolderDialog();
                Assert.True(s.Run(CommandID.OpenDirectory));
                Assert.Equal("Visual Style Builder - C", s.View.Text);
                Assert.Equal("ForeColor=Olive", ButtonSettings(s));
                Assert.Equal("Fill2:Navy", Repository(s));

                // A package, from the Open Package dialog and dropped onto the main window.
                s.Run(CommandID.Unload);
                // The package is built from a theme named P, with its own key Fill3, so its title
                // and repository cannot be mistaken for the earlier themes.
                string package = Package(s.Folder, "P", Theme("P", "Purple", "Fill3", "Teal"));
                DesignerSession.AnswerFileDialog(package);
                Assert.True(s.Run(CommandID.OpenPackage));
                Assert.Equal("Visual Style Builder - P", s.View.Text);
                Assert.Equal("ForeColor=Purple", ButtonSettings(s));
                Assert.Equal("Fill3:Teal", Repository(s));
                s.Run(CommandID.Unload);
                // A FileDrop payload with the package path and Copy as both allowed and chosen
                // effect, as Explorer would supply.
                DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { package }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                // OnDragDrop is protected on Form, so it is invoked by reflection on the main
                // window to run the window's drop handling without a real drag.
                typeof(Form).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(s.View, new object[] { drop });
                Assert.Equal("ForeColor=Purple", ButtonSettings(s));

                // The recent lists, one per way of opening: a click on an entry opens it again.
                Assert.Equal(new[] { b, a }, s.App.StorageManager.GetRecentItemsFilePaths(CommandID.RecentFiles));
                Assert.Equal(new[] { folder }, s.App.StorageManager.GetRecentItemsFilePaths(CommandID.RecentDirectories));
                Assert.Equal(new[] { package }, s.App.StorageManager.GetRecentItemsFilePaths(CommandID.RecentPackages));
                // Each click loads just the chosen entry: the earlier theme is replaced, so a
                // single ForeColor is left each time.
                ClickRecent(s, CommandID.RecentDirectories, folder);
                Assert.Equal("ForeColor=Olive", ButtonSettings(s));
                ClickRecent(s, CommandID.RecentFiles, a);
                Assert.Equal("ForeColor=Red", ButtonSettings(s));
                ClickRecent(s, CommandID.RecentPackages, package);
                Assert.Equal("ForeColor=Purple", ButtonSettings(s));
            }
        }

        [Fact]
        public void AMalformedThemeFileFailsToOpenAndTheNextThemeOpenedStillRestylesThePreview()
        {
            using (DesignerSession s = NewSession())
            {
                DesignerSession.AnswerFileDialog(Write(s.Folder, "A.xml", Theme("A", "Red", "Fill1", "Blue")));
                Assert.True(s.Run(CommandID.Open));
                // The control tree is a private field of the main form. Selecting the RadButton
                // node below makes its preview the selected display control.
                RadTreeView tree = (RadTreeView)typeof(VsbMainForm).GetField("controlStructureTreeView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.View);
                tree.SelectedNode = tree.Nodes.Cast<RadTreeNode>().First(n => n.Text == "RadButton");
                Application.DoEvents();
                // The preview instance is kept in a local variable, so the last assert checks this
                // same control after the failed load and the new one.
                RadButton preview = (RadButton)s.App.ViewSelection.SelectedControlMetadata.GetDisplayControl();
                Assert.Equal(System.Drawing.Color.Red, preview.ButtonElement.ForeColor);

                // The malformed file fails to load; the theme loaded next still restyles the shown preview.
                DesignerSession.AnswerFileDialog(Write(s.Folder, "Bad.xml", "<XmlTheme ThemeName=\"Bad\"><BuilderRegistrations>"));
                // The failure comes back out of Run as an exception rather than a false result.
                Assert.Throws<InvalidOperationException>(() => s.Run(CommandID.Open));

                DesignerSession.AnswerFileDialog(Write(s.Folder, "B.xml", Theme("B", "Green", "Fill2", "Yellow")));
                Assert.True(s.Run(CommandID.Open));
                // The preview obtained before the failed load now shows B's Green, so the failure
                // left the preview wired to theme changes.
                Assert.Equal(System.Drawing.Color.Green, preview.ButtonElement.ForeColor);
            }
        }

        [Fact]
        public void ScreenTipStylesRegisteredForItsElementTypeAreLoadedAndSavedAgain()
        {
            using (DesignerSession s = NewSession())
            {
                // The relation is of type ElementTypeDefault and has no ControlType, so the styles
                // are registered for the screen tip element itself rather than for a control.
                string tip = "<XmlTheme ThemeName=\"A\" ThemeVersion=\"2.0\"><BuilderRegistrations><XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\">" +
                    "<StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeDefault\" ElementType=\"Telerik.WinControls.UI.RadOffice2007ScreenTipElement\" /></StylesheetRelations>" +
                    "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup><Selectors><XmlTypeSelector ElementType=\"Telerik.WinControls.UI.RadOffice2007ScreenTipElement\" /></Selectors>" +
                    "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.BackColor\" Value=\"Yellow\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet>" +
                    "</XmlStyleBuilderRegistration></BuilderRegistrations></XmlTheme>";
                DesignerSession.AnswerFileDialog(Write(Path.Combine(s.Folder, "in"), "A.xml", tip));
                Assert.True(s.Run(CommandID.Open));
                VsbControlMetadata screenTip = s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadOffice2007ScreenTip");
                // The loaded registration must carry the BackColor setting through to the screen
                // tip's metadata entry.
                Assert.Contains(screenTip.Registrations.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings), p => p.Name == "BackColor");

                string xmlFolder = Path.Combine(s.Folder, "xml");
                Directory.CreateDirectory(xmlFolder);
                AnswerSaveAs(xmlFolder, "A", false);
                Assert.True(s.Run(CommandID.SaveAs));
                // All files in the folder are joined into one string, so the asserts hold
                // whichever file the registration was written to.
                string saved = string.Concat(Directory.GetFiles(xmlFolder).Select(File.ReadAllText));
                Assert.Contains("RegistrationType=\"ElementTypeDefault\" ElementType=\"Telerik.WinControls.UI.RadOffice2007ScreenTipElement\"", saved);
                Assert.Contains("Value=\"Yellow\"", saved);
            }
        }

        [Fact]
        public void OpeningAnotherThemeOverAnEditedOneAsksToSaveItAndThenReplacesIt()
        {
            using (DesignerSession s = NewSession())
            {
                // The theme is opened and then marked modified, so the next Open has to ask about
                // unsaved changes.
                OpenAndEdit(s, Write(s.Folder, "A.xml", Theme("A", "Red", "Fill1", "Blue")), System.Drawing.Color.Lime);
                string b = Write(s.Folder, "B.xml", Theme("B", "Green", "Fill2", "Yellow"));

                // Cancel in the save prompt (after the file dialog) keeps the loaded theme as it was.
                DesignerSession.AnswerFileDialog(b);
                Func<string> prompt = DesignerSession.AnswerMessageBox(DialogResult.Cancel, 2500);
                // Cancel in the prompt makes Open return false. prompt() then gives the text of
                // the message box that was answered.
                Assert.False(s.Run(CommandID.Open));
                Assert.Contains("unsaved changes", prompt());
                Assert.Equal("ForeColor=Lime", ButtonSettings(s));
                Assert.Equal("Fill1:Blue", Repository(s));

                // No: the edited theme is unloaded and the other one takes its place.
                DesignerSession.AnswerFileDialog(b);
                // No discards the edits. The prompt's text is not checked this time.
                DesignerSession.AnswerMessageBox(DialogResult.No, 2500);
                Assert.True(s.Run(CommandID.Open));
                // The title now comes from B's theme name, so the edited theme A is gone.
                Assert.Equal("Visual Style Builder - B", s.View.Text);
                Assert.Equal("ForeColor=Green", ButtonSettings(s));
                Assert.Equal("Fill2:Yellow", Repository(s));
            }
        }

        [Fact]
        public void SaveAsWritesAPackageOrThemeAndRepositoryFilesIntoTheChosenFolderAndSaveRewritesThem()
        {
            using (DesignerSession s = NewSession())
            {
                string a = Write(Path.Combine(s.Folder, "in"), "A.xml", Theme("A", "Red", "Fill1", "Blue"));
                DesignerSession.AnswerFileDialog(a);
                // The result of this Open is not checked; it only loads A so there is a theme to
                // save.
                s.Run(CommandID.Open);

                // Cancel in the dialog: nothing is written.
                DialogResult cancelled = DialogResult.None;
                // Presses the dialog's own Cancel button and records the result it set, but still
                // returns Cancel to the command whatever that button did.
                DesignerSession.Answer<SaveThemeDialog>(d =>
                {
                    ((IButtonControl)d.CancelButton).PerformClick();
                    cancelled = d.DialogResult;
                    return DialogResult.Cancel;
                });
                Assert.False(s.Run(CommandID.SaveAs));
                Assert.Equal(DialogResult.Cancel, cancelled);
                // Only A.xml is in the source folder, so the cancelled Save As wrote nothing
                // there.
                Assert.Single(Directory.GetFiles(Path.Combine(s.Folder, "in")));

                string packageFolder = Path.Combine(s.Folder, "package");
                Directory.CreateDirectory(packageFolder);
                AnswerSaveAs(packageFolder, "Mine", true);
                Assert.True(s.Run(CommandID.SaveAs));
                // The package is read back with TSSPThemeReader, so the asserts check what was
                // written to disk, not what is held in memory.
                Theme package = new TSSPThemeReader(true).Read(Path.Combine(packageFolder, "Mine.tssp"));
                Assert.Equal("Fill1", string.Join(",", package.Repositories.Select(r => r.Key)));
                Assert.Equal("ForeColor=Red", string.Join(";", package.StyleGroups.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings).Select(p => p.Name + "=" + ((System.Drawing.Color)p.Value).Name)));

                // XML files go into the folder chosen now, not the one the theme came from.
                string xmlFolder = Path.Combine(s.Folder, "xml");
                Directory.CreateDirectory(xmlFolder);
                AnswerSaveAs(xmlFolder, "Mine", false);
                Assert.True(s.Run(CommandID.SaveAs));
                // XML output is split into one file per styled control plus a repository file,
                // each prefixed with the save name. The names are sorted because GetFiles does not
                // promise any order.
                Assert.Equal(new[] { "Mine_RadButton.xml", "Mine_Repository.xml" }, Directory.GetFiles(xmlFolder).Select(Path.GetFileName).OrderBy(n => n));
                // The title follows the new save name, not the name of the file the theme came
                // from.
                Assert.Equal("Visual Style Builder - Mine", s.View.Text);
                Assert.Equal(new[] { "A.xml" }, Directory.GetFiles(Path.Combine(s.Folder, "in")).Select(Path.GetFileName));
                Assert.Contains("Key=\"Fill1\"", File.ReadAllText(Path.Combine(xmlFolder, "Mine_Repository.xml")));

                // An edit, then Save: no dialog, the same files again.
                Assert.False(s.App.CommandManager.GetCommand(CommandID.Save).CanExecute(null));
                // Changes the first setting of the button's first group directly in the model, and
                // then sets ThemeModified as an edit in the property grid would.
                s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton").Registrations.SelectMany(g => g.PropertySettingGroups).First().PropertySettings[0].Value = System.Drawing.Color.Lime;
                s.App.StorageManager.ThemeModified = true;
                // Save reuses the folder and name of the last Save As and shows no dialog, so no
                // answer is queued.
                Assert.True(s.Run(CommandID.Save));
                Assert.Contains("Lime", File.ReadAllText(Path.Combine(xmlFolder, "Mine_RadButton.xml")));
                // A successful Save clears the modified flag.
                Assert.False(s.App.StorageManager.ThemeModified);
            }
        }

        /// <summary>
        /// Starts the program's Main with the argument; once the main window shows, notes its title
        /// and the button's settings (or the text of a message box shown instead) and closes it.
        /// </summary>
        private static string RunProgram(string folder, string argument)
        {
            // Set before the instance is recreated, so the new instance is made with the test's
            // own config folder in place.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
            VSBApplication.RecreateInstance();
            // The repository is cleared for the same reason as in NewSession: items from earlier
            // sessions stay in the process-wide themes.
            VSBApplication.Instance.ViewModel.Repository.Clear();
            string seen = null;
            // A Windows Forms timer ticks on the thread running Main's message loop, so it can
            // read and close the program's forms from inside that loop.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Any visible modal form is treated as a message box. Its private string fields
                // are joined as its text, and setting DialogResult to OK closes it.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (box != null)
                {
                    seen = "message: " + string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    box.DialogResult = DialogResult.OK;
                    // Returns here so the main window is not read in the same tick as a message
                    // box.
                    return;
                }

                VsbMainForm view = VSBApplication.Instance.View;
                if (view.Visible)
                {
                    // The timer is disposed as soon as the window shows, so it does not fire again
                    // during the close.
                    timer.Dispose();
                    VsbControlMetadata button = VSBApplication.Instance.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton");
                    // If a message box came first, its text is kept instead of the title and
                    // settings.
                    seen = seen ?? view.Text + " " + string.Join(";", button.Registrations.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings).Select(p => p.Name + "=" + ((System.Drawing.Color)p.Value).Name));
                    view.Close();
                }
            };
            timer.Start();
            // Loads the designer assembly by name and gets its non-public Program type, because
            // its Main is not reachable directly.
            Type program = Assembly.Load("Telerik.WinControls.Themes.Design").GetType("Telerik.WinControls.Themes.Design.Program");
            try
            {
                // Main is static and non-public and takes the usual string array, here with the
                // single command-line argument.
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { argument } });
            }
            finally
            {
                // Main hooks the process-wide exception and exit events; later tests run without them.
                Application.ThreadException -= (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler), program.GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic));
                // CreateDelegate over the same static method yields a delegate equal to the one
                // Main added, so the -= finds it and removes it.
                Application.ApplicationExit -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), program.GetMethod("Application_ApplicationExit", BindingFlags.Static | BindingFlags.NonPublic));
            }

            // Stays null if Main returned before any box or window was seen.
            return seen;
        }

        [Fact]
        public void ProgramOpensAPackageOrAnXmlThemeGivenOnTheCommandLine()
        {
            // A fresh temporary folder is used, because this test runs the program itself rather
            // than a DesignerSession.
            string folder = Path.Combine(Path.GetTempPath(), "DesignerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string package = Package(folder, "P", Theme("P", "Purple", "Fill3", "Teal"));
            // The expected string is the title, a space and the button settings, as RunProgram
            // records them.
            Assert.Equal("Visual Style Builder - P ForeColor=Purple", RunProgram(folder, package));
            string xml = Write(folder, "A.xml", Theme("A", "Red", "Fill1", "Blue"));
            Assert.Equal("Visual Style Builder - A ForeColor=Red", RunProgram(folder, xml));
        }

        /// <summary>Opens the theme file and edits the button's first setting, as an edit in the property grid does.</summary>
        private static void OpenAndEdit(DesignerSession s, string file, System.Drawing.Color color)
        {
            DesignerSession.AnswerFileDialog(file);
            s.Run(CommandID.Open);
            // Replaces the first setting of the button's first group. In these themes that is the
            // ForeColor, so ButtonSettings then shows the new colour.
            s.App.ViewModel.ControlMetadataList.First(m => m.DisplayText == "RadButton").Registrations.SelectMany(g => g.PropertySettingGroups).First().PropertySettings[0].Value = color;
            s.App.StorageManager.ThemeModified = true;
        }

        [Fact]
        public void UnsavedChangesAreAskedForOnCloseAndUnload()
        {
            using (DesignerSession s = NewSession())
            {
                string folder = Path.Combine(s.Folder, "in");
                OpenAndEdit(s, Write(folder, "A.xml", Theme("A", "Red", "Fill1", "Blue")), System.Drawing.Color.Lime);

                // Closing: Cancel keeps the window and the theme.
                Func<string> prompt = DesignerSession.AnswerMessageBox(DialogResult.Cancel);
                // Closing the window raises the unsaved-changes prompt, and DoEvents lets the
                // close and the prompt run before the asserts.
                s.View.Close();
                Application.DoEvents();
                Assert.Contains("unsaved changes", prompt());
                // Cancel stops the close, so the form is not disposed and the edit is still in
                // place.
                Assert.False(s.View.IsDisposed);
                Assert.Equal("ForeColor=Lime", ButtonSettings(s));

                // File > Unload asks first: Yes saves into the theme's folder, then the theme goes.
                prompt = DesignerSession.AnswerMessageBox(DialogResult.Yes);
                // Yes saves under the loaded theme's name into its own folder, so A.xml's button
                // styles go to A_RadButton.xml before the unload.
                ClickFileMenu(s, CommandID.Unload);
                Assert.Contains("unsaved changes", prompt());
                Assert.Contains("Lime", File.ReadAllText(Path.Combine(folder, "A_RadButton.xml")));
                Assert.Equal("Visual Style Builder", s.View.Text);
                // After unload both flattened strings are empty and the title has no theme name.
                Assert.Equal("", ButtonSettings(s));
                Assert.Equal("", Repository(s));

                // Closing: No closes without saving.
                OpenAndEdit(s, Path.Combine(folder, "A_RadButton.xml"), System.Drawing.Color.Gold);
                DesignerSession.AnswerMessageBox(DialogResult.No);
                s.View.Close();
                Application.DoEvents();
                // No lets the close finish, so the window is disposed and the file keeps the Lime
                // written earlier.
                Assert.True(s.View.IsDisposed);
                Assert.DoesNotContain("Gold", File.ReadAllText(Path.Combine(folder, "A_RadButton.xml")));
            }
        }

        [Fact]
        public void UnloadAskingFirstDropsTheChangesWhenPromptingIsOffAndKeepsRecoveryDataWhenCancelled()
        {
            using (DesignerSession s = NewSession())
            {
                string file = Write(s.Folder, "A.xml", Theme("A", "Red", "Fill1", "Blue"));
                OpenAndEdit(s, file, System.Drawing.Color.Lime);
                // Writes the recovery data right away instead of waiting for the timer, so the
                // folder is known to have files.
                s.Run(CommandID.SaveAutoRecoveryData);
                string recovery = s.App.StorageManager.AutoRecoverDataFolder;
                Assert.NotEmpty(Directory.GetFiles(recovery));
                DesignerSession.AnswerMessageBox(DialogResult.Cancel);
                // Cancel makes the unload return false; the recovery files and the edits both
                // stay.
                Assert.False(s.Run(CommandID.Unload, true));
                Assert.NotEmpty(Directory.GetFiles(recovery));
                Assert.Equal("ForeColor=Lime", ButtonSettings(s));

                // With PromptForSave off, no message box is queued: the unload goes ahead and the
                // edits are dropped.
                s.App.Settings.PromptForSave = false;
                Assert.True(s.Run(CommandID.Unload, true));
                Assert.Equal("", ButtonSettings(s));
            }
        }
    }
}
