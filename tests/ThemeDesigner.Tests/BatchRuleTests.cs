/*
 * Tests the batch rules on hand-made theme XML files from the Data folder. They cover the merge of
 * missing parts from a reference theme, the theme-name prefix and property-name replacement rules,
 * and how the runner chooses a reference theme and names its packages. Each rule's Apply returns
 * the number of changes it made, and the tests assert that count. A second Apply that returns zero
 * therefore shows that nothing was left to change. Runner tests work inside a temporary
 * ThemeFolder, which is deleted on dispose.
 */
using System;
using System.IO;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Styles;
using VisualStyleBuilder.Design;
using Xunit;

namespace ThemeDesigner.Tests
{
    /// <summary>The rules the batch jobs rest on: merge keys, never overwriting, reference choice, names.</summary>
    public class BatchRuleTests
    {
        /// <summary>
        /// Each call parses the file again, so a test can change its copy without affecting other
        /// tests. The path is resolved from the test assembly's base directory, so the Data files
        /// must sit next to the built tests.
        /// </summary>
        private static XmlTheme Data(string file) => ThemeFolder.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", file));

        [Fact]
        public void Merge_AddsOnlyWhatIsMissing_NeverOverwrites_AndMatchesRegistrationsWhateverTheRelationOrder()
        {
            XmlTheme target = Data("A.xml");
            MissingPartsFromReferenceThemeRule rule = new MissingPartsFromReferenceThemeRule(Data("Fluent.xml"));

            // BackColor in the matched group, the MouseOver group, the RadLabel registration,
            // Padding in the matched repository item and the Accent item.
            Assert.Equal(5, rule.Apply(target, new ThemeBatchTransformationContext()));
            // Only the RadLabel registration is added beside the target's own, and RadButton is
            // matched whatever order its stylesheet relations come in.
            Assert.Equal(2, target.BuilderRegistrations.Length);

            XmlStyleSheet button = ThemeFolder.Sheet(target, "Telerik.WinControls.UI.RadButton");
            // The target's RadButton sheet ends up with two groups: the matched group, which
            // gained BackColor, and the added MouseOver group.
            Assert.Equal(2, button.PropertySettingGroups.Count);
            // The existing ForeColor keeps the target's value after the merge, because merging
            // only adds settings and never replaces them.
            Assert.Equal("Red", button.PropertySettingGroups[0].PropertySettings.Single(s => s.GetPropertyName() == "ForeColor").Value);
            XmlRepositoryItem border = target.StyleRepository.RepositoryItems.Single(i => i.Key == "ButtonBorder");
            Assert.Equal("Red", border.Settings.Single(s => s.GetPropertyName() == "ForeColor").Value);
            // The ButtonBorder item keeps its Red ForeColor and gains only Padding, which makes
            // two settings.
            Assert.Equal(2, border.Count);
            Assert.Contains(target.StyleRepository.RepositoryItems, i => i.Key == "Accent");

            // A second pass finds nothing missing; the reference file is never merged into itself.
            Assert.Equal(0, rule.Apply(target, null));
            // B.xml is not compared at all when the context marks it as the reference file.
            Assert.Equal(0, rule.Apply(Data("sub/B.xml"), new ThemeBatchTransformationContext { IsReferenceThemeFile = true }));
        }

        [Fact]
        public void Merge_GivesATargetWithNoRepositoryTheReferenceItems()
        {
            // With no repository at all, the merge has to create one before it can add items.
            XmlTheme target = new XmlTheme { ThemeName = "Bare", ThemeVersion = "2.0", StyleRepository = null };

            // Both registrations and both repository items of the reference.
            Assert.Equal(4, new MissingPartsFromReferenceThemeRule(Data("Fluent.xml")).Apply(target, new ThemeBatchTransformationContext()));
            // The added items keep the order they have in the reference.
            Assert.Equal(new[] { "ButtonBorder", "Accent" }, target.StyleRepository.RepositoryItems.Select(i => i.Key));
        }

        [Fact]
        public void Merge_GroupKeyTakesConditionsAndChildSelectors()
        {
            XmlTheme reference = Data("Conditions.xml");
            XmlTheme same = Data("Conditions.xml");
            // Two loads of the same file match completely, so nothing is added.
            Assert.Equal(0, new MissingPartsFromReferenceThemeRule(reference).Apply(same, null));

            XmlSelectorBase selector = (XmlSelectorBase)ThemeFolder.Sheet(reference, "Telerik.WinControls.UI.RadButton").PropertySettingGroups[0].Selectors[0];
            // This expression text takes part in the group key, so two groups match only if their
            // conditions build the same string.
            Assert.Equal("(IsMouseOver = True) or (not (Enabled = True))", selector.Condition.BuildExpressionString());

            XmlTheme otherCondition = Data("Conditions.xml");
            XmlSelectorBase otherSelector = (XmlSelectorBase)ThemeFolder.Sheet(otherCondition, "Telerik.WinControls.UI.RadButton").PropertySettingGroups[0].Selectors[0];
            ((XmlComplexCondition)otherSelector.Condition).BinaryOperator = BinaryOperator.AndOperator;
            // Changing "or" to "and" is enough to make the reference group count as missing, so it
            // is added once.
            Assert.Equal(1, new MissingPartsFromReferenceThemeRule(reference).Apply(otherCondition, null));

            XmlTheme withChild = Data("Conditions.xml");
            XmlSelectorBase childSelector = (XmlSelectorBase)ThemeFolder.Sheet(withChild, "Telerik.WinControls.UI.RadButton").PropertySettingGroups[0].Selectors[0];
            childSelector.ChildSelector = new XmlVisualStateSelector("MouseOver");
            // A child selector also changes the key, so the reference group is added beside the
            // changed one.
            Assert.Equal(1, new MissingPartsFromReferenceThemeRule(reference).Apply(withChild, null));
            Assert.Equal(2, ThemeFolder.Sheet(withChild, "Telerik.WinControls.UI.RadButton").PropertySettingGroups.Count);
        }

        [Fact]
        public void PrefixIsIdempotent_ReplacementIsCaseSensitiveOverNamesOnly()
        {
            XmlTheme theme = Data("Fluent.xml");
            ThemeNamePrefixRule prefix = new ThemeNamePrefixRule("My");
            Assert.Equal(1, prefix.Apply(theme, null));
            // Applying the prefix again leaves "MyFluent" as it is rather than producing
            // "MyMyFluent".
            Assert.Equal(0, prefix.Apply(theme, null));
            Assert.Equal("MyFluent", theme.ThemeName);

            // Matching is case sensitive, so "forecolor" finds nothing to rename.
            Assert.Equal(0, new PropertyNameReplacementRule(new ThemePropertyReplacement { OldValue = "forecolor", NewValue = "X" }).Apply(theme, null));
            // An empty OldValue renames nothing.
            Assert.Equal(0, new PropertyNameReplacementRule(new ThemePropertyReplacement { OldValue = "", NewValue = "X" }).Apply(theme, null));
            // Both BackColor settings of the style sheet and the Accent item; values stay as they were.
            Assert.Equal(3, new PropertyNameReplacementRule(new ThemePropertyReplacement { OldValue = "Back", NewValue = "Fill" }).Apply(theme, null));
            Assert.Equal("0, 120, 212", theme.StyleRepository.RepositoryItems.Single(i => i.Key == "Accent")[0].Value);
            // The class part of the full property name is left untouched; only the property's own
            // name changes.
            Assert.Equal("Telerik.WinControls.VisualElement.FillColor", theme.StyleRepository.RepositoryItems.Single(i => i.Key == "Accent")[0].Property);
        }

        [Fact]
        public void ReferenceTheme_ExplicitFileWins_AutomaticSkipsDark_UnloadableStopsTheRun()
        {
            using (ThemeFolder folder = new ThemeFolder("A.xml"))
            {
                // A dark copy is the only reference candidate here, and automatic selection passes
                // over it, so the dry run below applies nothing.
                folder.Copy("Fluent.xml", "FluentDark.xml");
                ThemeBatchRunResult noReference = new ThemeBatchRunner().Execute(new ThemeBatchOptions { InputDirectory = folder.Input, DryRun = true });
                Assert.Equal(0, noReference.TotalTransformationsApplied);

                string explicitReference = Path.Combine(folder.Root, "Base.xml");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Fluent.xml"), explicitReference);
                // An explicit file outside the input folder is used even though no candidate was
                // chosen automatically, and A again gets five additions.
                ThemeBatchRunResult merged = new ThemeBatchRunner().Execute(new ThemeBatchOptions { InputDirectory = folder.Input, DryRun = true, ReferenceThemeFilePath = explicitReference });
                Assert.Equal(5, merged.FileResults.Single(r => r.Theme.ThemeName == "A").TransformationCount);

                string broken = Path.Combine(folder.Root, "Broken.xml");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Broken.xml"), broken);
                // A reference that cannot be loaded throws instead of the run carrying on without
                // a reference.
                Assert.Throws<InvalidOperationException>(() => new ThemeBatchRunner().Execute(new ThemeBatchOptions { InputDirectory = folder.Input, ReferenceThemeFilePath = broken }));
                Assert.Throws<FileNotFoundException>(() => new ThemeBatchRunner().Execute(new ThemeBatchOptions { InputDirectory = folder.Input, ReferenceThemeFilePath = broken + ".missing" }));
                // Both failing runs stop before anything is written. The earlier runs were dry
                // runs, so no ProcessedThemes folder exists.
                Assert.False(Directory.Exists(Path.Combine(folder.Input, "ProcessedThemes")));
            }
        }

        [Fact]
        public void PackageNames_AreNormalised()
        {
            using (ThemeFolder folder = new ThemeFolder())
            {
                // The slash in the theme name becomes an underscore, giving A_B.tssp.
                folder.Write("Slash.xml", "<XmlTheme ThemeName=\"A/B\" />");
                // A name made only of whitespace falls back to UnnamedTheme.tssp.
                folder.Write("Empty.xml", "<XmlTheme ThemeName=\" \" />");
                string packages = Path.Combine(folder.Root, "packages");
                ThemeBatchRunResult result = new ThemeBatchRunner().Execute(new ThemeBatchOptions { InputDirectory = folder.Input, OutputDirectory = folder.Output, PackageOutputDirectory = packages, ExportPackages = true });

                Assert.Equal(2, result.TotalPackagesExported);
                Assert.True(File.Exists(Path.Combine(packages, "A_B.tssp")));
                Assert.True(File.Exists(Path.Combine(packages, "UnnamedTheme.tssp")));
            }
        }
    }
}
