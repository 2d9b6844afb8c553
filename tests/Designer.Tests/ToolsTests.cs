/*
 * Drives a DesignerSession through File and Tools commands and checks their effects on disk, on
 * open forms and in running processes. s.Run blocks while a command shows a modal dialog, so each
 * answer is set up before the command runs. Answers come either from the DesignerSession.Answer
 * helpers or from WinForms timers that poll Application.OpenForms for the last visible modal form.
 * Packages written by the commands are read back with TSSPThemeReader to check their content. The
 * preview test finds the viewer by reading /proc command lines, and the internal-export test
 * builds a throwaway checkout beside the test binaries and deletes it afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.RadControlSpy;
using VisualStyleBuilder.Design;
using Xunit;
using static Designer.Tests.DesignerSession;

namespace Designer.Tests
{
    /// <summary>
    /// The File and Tools jobs beside editing: export of the built-in themes, preview in the
    /// ThemeViewer, the control spy, the online help and the About box.
    /// </summary>
    public class ToolsTests
    {
        /// <summary>
        /// A minimal XML theme named Sky with one style sheet for RadButton that sets the button
        /// element's ForeColor to Red; the preview test loads it and then looks for that Red
        /// setting in the written package.
        /// </summary>
        private const string Theme =
            "<XmlTheme ThemeName=\"Sky\" ThemeVersion=\"2.0\"><BuilderRegistrations><XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\">" +
            "<StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup><Selectors><XmlTypeSelector ElementType=\"Telerik.WinControls.UI.RadButtonElement\" /></Selectors>" +
            "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.ForeColor\" Value=\"Red\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet>" +
            "</XmlStyleBuilderRegistration></BuilderRegistrations></XmlTheme>";

        /// <summary>
        /// The preview command writes its package to this path in the temp folder. The tests delete
        /// it first, so it exists afterwards only if the command wrote it.
        /// </summary>
        private static readonly string PreviewPackage = Path.Combine(Path.GetTempPath(), "MyTheme.tssp");

        [Fact]
        public void ExportBuiltInThemesWritesEveryPackageIntoTheChosenFolder()
        {
            using (DesignerSession s = new DesignerSession())
            {
                // The folder dialog opens at the folder the settings remember; the user takes it.
                string folder = Path.Combine(s.Folder, "Packages");
                Directory.CreateDirectory(folder);
                s.App.Settings.ExportPackagesFolder = folder;
                // Registered before Run because Run shows the folder dialog modally and does not
                // return until it closes. Clicking the AcceptButton and returning the form's
                // DialogResult takes the preselected folder.
                DesignerSession.Answer<Form>(form =>
                {
                    ((Button)form.AcceptButton).PerformClick();
                    return form.DialogResult;
                });

                Assert.True(s.Run(CommandID.ExportPackages));

                // Names are sorted only to give a stable order; the checks below use the count and
                // membership.
                string[] names = Directory.GetFiles(folder, "*.tssp").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
                // The expected number of exported built-in theme packages; it changes whenever
                // that set of themes changes.
                Assert.Equal(13, names.Length);
                Assert.Contains("Fluent", names);
                Assert.Contains("Windows11CompactDark", names);
                // One package is read back to show the export wrote a readable theme with style
                // groups, not just an empty file.
                Theme fluent = new TSSPThemeReader(true).Read(Path.Combine(folder, "Fluent.tssp"));
                Assert.Equal("Fluent", fluent.Name);
                Assert.NotEmpty(fluent.StyleGroups);
                // The chosen folder is kept in the settings after the export.
                Assert.Equal(folder, s.App.Settings.ExportPackagesFolder);
            }
        }

        [Fact]
        public void PreviewWritesTheThemeAsPackageAndStartsTheViewerOnIt()
        {
            using (DesignerSession s = new DesignerSession())
            {
                string file = Path.Combine(s.Folder, "Sky.xml");
                File.WriteAllText(file, Theme);
                s.View.FileNameToOpen = file;
                Assert.True(s.Run(CommandID.OpenXmlFromFile));
                // Removes the old package and records the ThemeViewer processes already running,
                // so that only a package and a process produced by this command are picked up
                // below.
                File.Delete(PreviewPackage);
                int[] before = ViewerProcesses();

                Assert.True(s.Run(CommandID.PreviewInThemeViewer));

                // The package is named MyTheme even though the loaded theme is called Sky, and it
                // must carry the Red ForeColor from the XML.
                Theme theme = new TSSPThemeReader(true).Read(PreviewPackage);
                Assert.Equal("MyTheme", theme.Name);
                Assert.Contains(theme.StyleGroups.SelectMany(g => g.PropertySettingGroups).SelectMany(g => g.PropertySettings),
                    setting => setting.Name == "ForeColor" && Equals(setting.Value, Color.Red));

                // The viewer runs on (a package it cannot read ends it at once): it is closed here.
                Process viewer = null;
                // Polls up to 100 times at 50 ms, about five seconds, for a ThemeViewer process id
                // that was not in the earlier list. FirstOrDefault yields 0 while no new process
                // has appeared.
                for (int i = 0; i < 100 && viewer == null; i++)
                {
                    Thread.Sleep(50);
                    int id = ViewerProcesses().Except(before).FirstOrDefault();
                    viewer = id == 0 ? null : Process.GetProcessById(id);
                }

                Assert.NotNull(viewer);
                // /proc/<pid>/cmdline holds the arguments separated by NUL characters, so
                // splitting on '\0' gives one entry per argument. The temp folder and the file
                // name are expected as separate arguments.
                string[] arguments = File.ReadAllText("/proc/" + viewer.Id + "/cmdline").Split('\0');
                Assert.Contains(Path.GetTempPath(), arguments);
                Assert.Contains("MyTheme.tssp", arguments);
                // WaitForExit(2000) returning false means the viewer was still running after two
                // seconds, so it accepted the package. It is then killed so that no process
                // outlives the test.
                Assert.False(viewer.WaitForExit(2000));
                viewer.Kill();
            }
        }

        [Fact]
        public void PreviewWithNoThemeLoadedSaysSoAndStartsNoViewer()
        {
            using (DesignerSession s = new DesignerSession())
            {
                File.Delete(PreviewPackage);
                // Answers the next message box with OK and returns a getter for its text, which is
                // read after Run returns.
                Func<string> message = DesignerSession.AnswerMessageBox(DialogResult.OK);

                Assert.True(s.Run(CommandID.PreviewInThemeViewer));

                Assert.Contains("Theme is not loaded or modified.", message());
                // With no theme loaded, the command must not have written a package.
                Assert.False(File.Exists(PreviewPackage));
            }
        }

        [Fact]
        public void ShowSpyOpensTheSpyOnTheDesignerWindow()
        {
            using (DesignerSession s = new DesignerSession())
            {
                Assert.True(s.Run(CommandID.ShowSpy));

                // Single fails if the spy did not open, or opened more than once.
                RadControlSpyForm spy = Application.OpenForms.OfType<RadControlSpyForm>().Single();
                try
                {
                    Assert.True(spy.Visible);
                    TreeView tree = spy.Controls.OfType<TreeView>().Single();
                    // The designer window must appear in the spy's tree as a top-level node whose
                    // Tag is the session's View.
                    Assert.Contains(tree.Nodes.Cast<TreeNode>(), node => node.Tag == s.View);
                }
                finally
                {
                    // Closed in finally so that a failed assertion does not leave the spy form
                    // open for later tests.
                    spy.Close();
                }
            }
        }

        [Fact]
        public void OnlineDocumentationReportsAnAddressItCannotOpenAndGoesOn()
        {
            // Mono 6.8 opens no address through Process.Start ("Cannot find the specified file"):
            // F1 shows that error and the designer goes on. Where a browser does open, no box shows.
            using (DesignerSession s = new DesignerSession())
            {
                string text = null;
                // A WinForms timer ticks on the UI thread while Run pumps messages, so it can find
                // and close a modal box the command opens. When no such box is visible, a tick
                // does nothing.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
                answer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (box != null)
                    {
                        text = MessageBoxText(box);
                        // Setting DialogResult on a modal form closes it and hands control back to
                        // the code that showed it.
                        box.DialogResult = DialogResult.OK;
                    }
                };
                answer.Start();
                try
                {
                    Assert.True(s.Run(CommandID.OnlineDocumentation));
                }
                finally
                {
                    // Disposing stops the timer, so it cannot close dialogs that belong to later
                    // tests.
                    answer.Dispose();
                }

                // Passes when no box appeared (text stays null) or when the box carried the
                // expected error; the text doubles as the failure message.
                Assert.True(text == null || text.Contains("Cannot find the specified file"), text);
                // The designer window stays visible after the failed open.
                Assert.True(s.View.Visible);
            }
        }

        [Fact]
        public void AboutShowsTheProductAndCloses()
        {
            using (DesignerSession s = new DesignerSession())
            {
                string text = null;
                DesignerSession.Answer<AboutBoxDialog>(dialog =>
                {
                    // The texts of all labels anywhere inside the dialog are joined, so the
                    // product name is found in whichever label holds it.
                    text = string.Join(" ", Descendants(dialog).OfType<Label>().Select(l => l.Text));
                    return DialogResult.OK;
                });

                Assert.True(s.Run(CommandID.About));

                Assert.Contains("Visual Style Builder", text);
                // After the OK answer, no AboutBoxDialog is left among the open forms.
                Assert.Empty(Application.OpenForms.OfType<AboutBoxDialog>());
            }
        }

        [Fact]
        public void InternalExportsTurnAProjectPackageIntoXmlAndBack()
        {
            // The internal commands work on a checkout of the themes' source: WinForms.sln with
            // every theme project folder, looked for around the program's folder. Git is looked
            // for where Windows installs it, so no theme starts out as modified.
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ThemesCheckout");
            // This project folder holds the package and, after the first command, the exported XML
            // in a FluentXML subfolder.
            string project = Path.Combine(root, "RadControl");
            try
            {
                Directory.CreateDirectory(project);
                File.WriteAllText(Path.Combine(root, "WinForms.sln"), string.Empty);
                // Each name gets an empty RadControlsThemes.<name> folder beside the solution
                // file, making up the theme project folders the lookup expects. Only RadControl
                // holds a real package.
                foreach (string name in new[] { "Aqua", "Breeze", "Crystal", "CrystalDark", "Desert", "FluentDark", "HighContrastBlack", "Material", "MaterialBlueGrey", "MaterialPink",
                    "MaterialTeal", "Office2007Black", "Office2007Silver", "Office2010Black", "Office2010Blue", "Office2010Silver", "Office2013Dark", "Office2013Light", "Office2019",
                    "TelerikMetro", "TelerikMetroBlue", "TelerikMetroTouch", "VisualStudio2012Dark", "VisualStudio2012Light", "VisualStudio2022", "Windows7", "Windows8", "Windows11" })
                {
                    Directory.CreateDirectory(Path.Combine(root, "RadControlsThemes." + name));
                }

                // A real Fluent package is copied out of the embedded resources of the assembly
                // that defines RadControl.
                using (Stream resource = typeof(RadControl).Assembly.GetManifestResourceStream("Telerik.WinControls.Themes.Fluent.tssp"))
                using (FileStream package = File.Create(Path.Combine(project, "Fluent.tssp")))
                {
                    resource.CopyTo(package);
                }

                using (DesignerSession s = new DesignerSession())
                {
                    // The answerer is started before each command because Run blocks on the modal
                    // boxes. shown gathers the box texts and the chooser's first checked count in
                    // the order they appear.
                    System.Collections.Generic.List<string> shown = AnswerExportDialogs("Fluent");
                    Assert.True(s.Run(CommandID.ExportPackagesToXml));
                    Assert.Contains("All themes are now checked.", shown[0]);
                    // The chooser opened with 37 themes checked before the answerer left only
                    // Fluent checked.
                    Assert.Equal("checked: 37", shown[1]);
                    Assert.Contains("Exported 1 theme(s) to XML.", shown.Last());
                    string xml = File.ReadAllText(Path.Combine(project, "FluentXML", "Fluent_RadButton.xml"));
                    Assert.Contains("ThemeName=\"Fluent\"", xml);

                    // Deleting the package first means the later read can only succeed if
                    // ExportXmlToPackages rebuilt it from the XML.
                    File.Delete(Path.Combine(project, "Fluent.tssp"));
                    shown = AnswerExportDialogs("Fluent");
                    Assert.True(s.Run(CommandID.ExportXmlToPackages));
                    Assert.Contains("Exported 1 theme(s) to packages.", shown.Last());
                    Assert.Equal("Fluent", new TSSPThemeReader(true).Read(Path.Combine(project, "Fluent.tssp")).Name);
                }
            }
            finally
            {
                // The checkout is removed even when an assertion fails, so the next run starts
                // from an empty folder.
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// Answers every modal window the export commands show, until the summary: message boxes
        /// with OK (their texts are kept), the theme choice with only the given theme checked (the
        /// number checked at first is kept).
        /// </summary>
        private static System.Collections.Generic.List<string> AnswerExportDialogs(string theme)
        {
            // Filled by the timer while the command runs, and read by the caller after Run
            // returns.
            System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Each tick looks at the last visible modal form. When there is none, no dialog is
                // showing yet and the tick waits for the next one.
                Form form = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null)
                {
                    return;
                }

                CheckedListBox themes = Descendants(form).OfType<CheckedListBox>().FirstOrDefault();
                // The theme chooser is told apart from message boxes by its type and by holding a
                // CheckedListBox. Its checked count is recorded before any item is changed.
                if (form is SelectThemesToExportDialog && themes != null)
                {
                    shown.Add("checked: " + themes.CheckedItems.Count);
                    for (int i = 0; i < themes.Items.Count; i++)
                    {
                        // Checks exactly the items equal to theme and unchecks all the others.
                        themes.SetItemChecked(i, (string)themes.Items[i] == theme);
                    }
                }
                else
                {
                    string text = MessageBoxText(form);
                    shown.Add(text);
                    // A text containing Exported marks the summary box, the last one expected, so
                    // the timer is stopped after that box is answered.
                    if (text.Contains("Exported"))
                    {
                        timer.Dispose();
                    }
                }

                // Every found form, whether chooser or message box, is closed with OK.
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return shown;
        }

        /// <summary>
        /// Lists the ids of processes whose command line mentions ThemeViewer.exe by reading /proc.
        /// Only all-digit entries are processes. A process that ends between the listing and the
        /// read throws an IOException and is skipped.
        /// </summary>
        private static int[] ViewerProcesses()
        {
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)).Where(d =>
            {
                try
                {
                    return File.ReadAllText("/proc/" + d + "/cmdline").Contains("ThemeViewer.exe");
                }
                catch (IOException)
                {
                    return false;
                }
            }).Select(int.Parse).ToArray();
        }
    }
}
