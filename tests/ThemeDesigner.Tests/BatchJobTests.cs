/*
 * Checks ThemeBatchRunner.Execute one batch job at a time on folders that ThemeFolder builds from
 * XML themes. Each test writes input themes, runs the batch with a ThemeBatchOptions, and asserts
 * first on the ThemeBatchRunResult totals and per-file or per-package results. It then checks the
 * theme files and .tssp packages on disk, loading them back. Serialize renders a theme as indented
 * XML text, so a saved copy and a packed copy can be compared as strings.
 */
using System;
using System.IO;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Serialization;
using VisualStyleBuilder.Design;
using Xunit;

namespace ThemeDesigner.Tests
{
    /// <summary>One test per job of the batch mode, run through ThemeBatchRunner.Execute as Program runs it.</summary>
    public class BatchJobTests
    {
        /// <summary>
        /// Each call creates a new runner, so no runner state carries from one run to the next
        /// within a test.
        /// </summary>
        private static ThemeBatchRunResult Run(ThemeBatchOptions options) => new ThemeBatchRunner().Execute(options);

        [Fact]
        public void Job1_DiscoversTopLevelOrRecursively_LoadsAndReportsFailedFiles()
        {
            using (ThemeFolder folder = new ThemeFolder("A.xml", "sub/B.xml", "Broken.xml"))
            {
                // readme.txt is not counted as discovered below. Without Recursive, sub/B.xml is
                // not counted either, leaving A.xml and Broken.xml.
                folder.Write("readme.txt", "not a theme");

                // A dry run still discovers and loads every file, so the load failure is reported
                // here.
                ThemeBatchRunResult top = Run(new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = folder.Output, DryRun = true });
                Assert.Equal(2, top.TotalFilesDiscovered);
                Assert.Equal(1, top.TotalThemesLoaded);
                ThemeBatchFileResult failed = Assert.Single(top.FileResults, r => !r.IsSuccess);
                Assert.EndsWith("Broken.xml", failed.SourceFilePath);
                Assert.False(string.IsNullOrEmpty(failed.ErrorMessage));

                ThemeBatchRunResult all = Run(new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = folder.Output, DryRun = true, Recursive = true });
                Assert.Equal(3, all.TotalFilesDiscovered);
                Assert.Equal(2, all.TotalThemesLoaded);
                Assert.Contains(all.FileResults, r => r.IsSuccess && r.Theme.ThemeName == "B");
            }
        }

        [Fact]
        public void Job2_PrefixThenReplacementsThenAutomaticFluentMerge()
        {
            using (ThemeFolder folder = new ThemeFolder("A.xml", "Fluent.xml"))
            {
                ThemeBatchOptions options = new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = folder.Output, ThemeNamePrefix = "My" };
                options.PropertyReplacements.Add(new ThemePropertyReplacement { OldValue = "ForeColor", NewValue = "TextColor" });
                options.PropertyReplacements.Add(new ThemePropertyReplacement { OldValue = "Padding", NewValue = "Margin" });
                // The options have no reference theme set; the merge from Fluent.xml happens on
                // its own.
                ThemeBatchRunResult result = Run(options);

                Assert.All(result.FileResults, r => Assert.True(r.IsSuccess));
                XmlTheme a = ThemeFolder.Load(Path.Combine(folder.Output, "A.xml"));
                Assert.Equal("MyA", a.ThemeName);

                // The replacement ran on A's own setting before the merge added the reference's missing ones.
                XmlPropertySettingGroup buttonGroup = ThemeFolder.Sheet(a, "Telerik.WinControls.UI.RadButton").PropertySettingGroups[0];
                Assert.Equal("Red", buttonGroup.PropertySettings.Single(s => s.Property == "Telerik.WinControls.VisualElement.TextColor").Value);
                Assert.Equal("White", buttonGroup.PropertySettings.Single(s => s.Property == "Telerik.WinControls.VisualElement.BackColor").Value);
                // What the merge adds comes from the reference as it was read.
                XmlPropertySettingGroup labelGroup = ThemeFolder.Sheet(a, "Telerik.WinControls.UI.RadLabel").PropertySettingGroups[0];
                Assert.Equal("Telerik.WinControls.VisualElement.ForeColor", Assert.Single(labelGroup.PropertySettings).Property);

                // The reference file itself is renamed and replaced, but nothing is merged into it.
                ThemeBatchFileResult fluent = result.FileResults.Single(r => r.Theme.ThemeName == "MyFluent");
                // The reference file's count is five.
                Assert.Equal(1 + 4, fluent.TransformationCount);
                // The reference keeps only its own two builder registrations.
                Assert.Equal(2, fluent.Theme.BuilderRegistrations.Length);
            }
        }

        [Fact]
        public void Job3_SavesKeepingRelativePaths_SkipsExistingUnlessOverwrite_DryRunWritesNothing()
        {
            using (ThemeFolder folder = new ThemeFolder("A.xml", "sub/B.xml"))
            {
                // A relative input path still maps each theme to the same relative place under
                // Output, so sub/B.xml lands in Output/sub.
                ThemeBatchOptions options = new ThemeBatchOptions { InputDirectory = folder.RelativeInput, OutputDirectory = folder.Output, Recursive = true };
                ThemeBatchRunResult first = Run(options);
                Assert.Equal(2, first.TotalThemesSaved);
                string savedA = Path.Combine(folder.Output, "A.xml");
                Assert.True(File.Exists(Path.Combine(folder.Output, "sub", "B.xml")));

                // The saved file keeps what the stand-in does not know and the builder type no assembly defines.
                string text = File.ReadAllText(savedA);
                Assert.Contains("Author=\"hand-made\"", text);
                Assert.Contains("<Notes kept=\"yes\">", text);
                Assert.Equal("Telerik.WinControls.DefaultStyleBuilder", ThemeFolder.Load(savedA).BuilderRegistrations[0].BuilderType.FullName);

                // The saved A is edited so the next run can show whether an existing output is
                // left alone or replaced.
                File.WriteAllText(savedA, text.Replace("ThemeName=\"A\"", "ThemeName=\"Edited\""));
                ThemeBatchRunResult second = Run(options);
                Assert.Equal(0, second.TotalThemesSaved);
                Assert.All(second.FileResults, r => Assert.True(r.IsSkipped));
                Assert.Equal("Edited", ThemeFolder.Load(savedA).ThemeName);

                options.OverwriteExistingFiles = true;
                // With OverwriteExistingFiles set, both outputs are written again and the edit is
                // lost.
                Assert.Equal(2, Run(options).TotalThemesSaved);
                Assert.Equal("A", ThemeFolder.Load(savedA).ThemeName);

                string dryOutput = Path.Combine(folder.Root, "dry");
                // Only the top-level A.xml is found without Recursive, so there is a single
                // result. Its output path is computed, but the dry run creates neither the folder
                // nor the packages.
                ThemeBatchRunResult dry = Run(new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = dryOutput, DryRun = true, ExportPackages = true });
                Assert.All(dry.FileResults, r => Assert.True(r.IsSkipped));
                Assert.Equal(Path.Combine(dryOutput, "A.xml"), dry.FileResults.Single().OutputFilePath);
                Assert.False(Directory.Exists(dryOutput));
            }
        }

        [Fact]
        public void Job4_ExportsOnePackagePerThemeName_ReadableBackIntoTheSameTheme()
        {
            using (ThemeFolder folder = new ThemeFolder("A.xml"))
            {
                folder.Write("Dark1.xml", "<XmlTheme ThemeName=\"Dark\" />");
                // "Dark" and "dark" differ only in case and end up in one package with two
                // streams, so only two packages are exported, one for A and one for the dark
                // themes.
                folder.Write("Dark2.xml", "<XmlTheme ThemeName=\"dark\" />");
                string packages = Path.Combine(folder.Root, "packages");
                ThemeBatchRunResult result = Run(new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = folder.Output, PackageOutputDirectory = packages, ExportPackages = true });

                Assert.Equal(2, result.TotalPackagesExported);
                Assert.Equal(2, Directory.GetFiles(packages, "*.tssp").Length);

                // The name is matched ignoring case because the test does not fix which spelling
                // names the package.
                string darkPath = result.PackageResults.Single(p => string.Equals(p.ThemeName, "dark", StringComparison.OrdinalIgnoreCase)).PackagePath;
                using (FileStream stream = File.OpenRead(darkPath))
                {
                    RadThemePackage dark = (RadThemePackage)RadArchivePackage.Decompress(stream, typeof(RadThemePackage));
                    Assert.Equal(2, dark.Streams.Count);
                }

                XmlTheme original = ThemeFolder.Load(Path.Combine(folder.Output, "A.xml"));
                using (FileStream stream = File.OpenRead(Path.Combine(packages, "A.tssp")))
                {
                    RadThemePackage package = (RadThemePackage)RadArchivePackage.Decompress(stream, typeof(RadThemePackage));
                    Assert.Equal("A", package.ThemeName);
                    XmlTheme packed = ((RadXmlThemeArchiveStream)Assert.Single(package.Streams)).Theme;
                    // Comparing the serialized text shows that packing leaves the saved theme
                    // unchanged.
                    Assert.Equal(Serialize(original), Serialize(packed));
                }

                // TSSPThemeReader turns the package into a runtime Theme, where the ForeColor
                // setting comes back as the ForeColorProperty object and a Color value.
                Theme theme = new TSSPThemeReader(true).Read(Path.Combine(packages, "A.tssp"));
                Assert.Equal("A", theme.Name);
                PropertySetting foreColor = Assert.Single(Assert.Single(theme.StyleGroups).PropertySettingGroups).PropertySettings.Single();
                Assert.Equal(VisualElement.ForeColorProperty, foreColor.Property);
                Assert.Equal(System.Drawing.Color.Red, foreColor.Value);
            }
        }

        [Fact]
        public void Job5_ResultCountsFailedFilesAndUnskippedPackageErrors()
        {
            using (ThemeFolder folder = new ThemeFolder("A.xml", "Broken.xml"))
            {
                // A folder where the package file would go makes its export fail.
                Directory.CreateDirectory(Path.Combine(folder.Output, "A.tssp"));
                // With the prefix "A", theme A reports no transformations.
                ThemeBatchRunResult result = Run(new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = folder.Output, ExportPackages = true, ThemeNamePrefix = "A" });

                Assert.Equal(2, result.TotalFilesDiscovered);
                Assert.Equal(1, result.TotalThemesLoaded);
                // The theme is still saved even though its package export fails, and the failed
                // package is not counted among the exports.
                Assert.Equal(1, result.TotalThemesSaved);
                Assert.Equal(0, result.TotalTransformationsApplied);
                Assert.Equal(0, result.TotalPackagesExported);
                Assert.Single(result.FileResults, r => !r.IsSuccess);
                ThemeBatchPackageResult package = Assert.Single(result.PackageResults);
                Assert.False(package.IsSuccess);
                Assert.False(package.IsSkipped);
                Assert.False(string.IsNullOrEmpty(package.ErrorMessage));
            }
        }

        internal static string Serialize(XmlTheme theme)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // The XmlWriter writes into the StringBuilder and is disposed before ToString, so all
            // buffered output is flushed into the text first.
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(text, new System.Xml.XmlWriterSettings { Indent = true }))
            {
                theme.SaveToWriter(writer);
            }

            return text.ToString();
        }
    }
}
