/*
 * Checks both ways the program starts. Batch mode runs the program's Main by reflection with
 * command-line arguments and reads back the exit code, the console summary and the written files.
 * The designer start builds the main window through DesignerSession, checks its panels and element
 * editing, then closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;
using static Designer.Tests.DesignerSession;

namespace Designer.Tests
{
    /// <summary>The program's two starts: the batch jobs from Main, and the designer window.</summary>
    public class StartTests
    {
        /// <summary>
        /// A theme with one RadButton stylesheet whose type selector sets RadButtonElement's
        /// ForeColor to Red.
        /// </summary>
        private const string Theme =
            "<XmlTheme ThemeName=\"A\" ThemeVersion=\"2.0\"><BuilderRegistrations><XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\">" +
            "<StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup><Selectors><XmlTypeSelector ElementType=\"Telerik.WinControls.UI.RadButtonElement\" /></Selectors>" +
            "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.ForeColor\" Value=\"Red\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet>" +
            "</XmlStyleBuilderRegistration></BuilderRegistrations></XmlTheme>";

        private static int RunMain(params string[] args)
        {
            // Main is found whether public or not. Only Environment.ExitCode is read back; a value
            // Main returns is ignored. Setting ExitCode to -1 first means a Main that never sets
            // it reads as a failure.
            Assembly program = Assembly.Load("Telerik.WinControls.Themes.Design");
            MethodInfo main = program.GetType("Telerik.WinControls.Themes.Design.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            Environment.ExitCode = -1;
            main.Invoke(null, new object[] { args });
            return Environment.ExitCode;
        }

        [Fact]
        public void BatchModeRunsFromMainAndWritesTheTransformedThemes()
        {
            // A fresh folder under temp for each run, so earlier output cannot satisfy the checks.
            string root = Path.Combine(Path.GetTempPath(), "DesignerTests", Guid.NewGuid().ToString("N"));
            string input = Path.Combine(root, "in");
            string output = Path.Combine(root, "out");
            Directory.CreateDirectory(input);
            File.WriteAllText(Path.Combine(input, "A.xml"), Theme);
            TextWriter console = Console.Out;
            StringWriter summary = new StringWriter();
            // Console output is captured for the summary and restored in finally, even if Main
            // throws.
            Console.SetOut(summary);
            int exitCode;
            try
            {
                exitCode = RunMain("--batch-themes", "--input", input, "--output", output, "--theme-prefix", "My", "--export-packages");
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(0, exitCode);
            Assert.Contains("Saved themes: 1", summary.ToString());
            // XmlResolver is null, so reading the output resolves nothing external.
            using (XmlTextReader reader = new XmlTextReader(Path.Combine(output, "A.xml")) { XmlResolver = null })
            {
                // The "My" prefix applies to the theme name: "My" + "A" gives "MyA".
                Assert.Equal("MyA", XmlTheme.LoadFromReader(reader).ThemeName);
            }

            // --export-packages writes a package named after the prefixed theme.
            Assert.True(File.Exists(Path.Combine(output, "MyA.tssp")));
        }

        [Fact]
        public void DesignerMainWindowOpensWithItsPanelsAndCloses()
        {
            // The designer keeps its settings, recent lists and recovery data under the user's
            // configuration folder; the session gives it a folder of its own.
            DesignerSession session = new DesignerSession();
            VsbMainForm view = session.View;

            Assert.NotEmpty(VSBApplication.Instance.ViewModel.ControlMetadataList);
            Assert.NotNull(view.RepositoryView);
            Assert.NotNull(view.ItemStatesView);
            Assert.NotNull(view.DesignView);
            Assert.NotNull(view.PreviewView);

            // Expanding an element's row shows its property grid, over the element itself.
            RadGridView elementList = Descendants(view).OfType<RadGridView>().First(g => (g.DataSource as DataTable)?.TableName == "ElementList");
            elementList.Rows[0].IsExpanded = true;
            // Single asserts that expanding the row hosts exactly one PropertyGrid.
            PropertyGrid propertyGrid = elementList.GridControl.Controls.OfType<PropertyGrid>().Single();
            // Its items edit the element through the designer's descriptors.
            Assert.IsType<EditableObjectPropertyDescriptor>(propertyGrid.SelectedGridItem.PropertyDescriptor);

            // DoEvents lets the close be processed, and the check is that closing disposes the
            // form.
            view.Close();
            Application.DoEvents();
            Assert.True(view.IsDisposed);
        }
    }
}
