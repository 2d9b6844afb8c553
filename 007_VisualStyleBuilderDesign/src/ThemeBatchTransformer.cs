using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using TelerikCommon;
using TelerikRepos = VisualStyleBuilder.Design.RepositoryItems.Telerik;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents additional transformation context for a theme source file.
    /// </summary>
    public class ThemeBatchTransformationContext
    {
        /// <summary>
        /// Gets or sets the path of the theme XML source file.
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// Gets or sets whether the current theme source file is the selected reference theme file.
        /// </summary>
        public bool IsReferenceThemeFile { get; set; }
    }

    /// <summary>
    /// Represents configurable options for batch theme transformation.
    /// </summary>
    public class ThemeBatchOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThemeBatchOptions"/> class.
        /// </summary>
        public ThemeBatchOptions()
        {
            // The list is created here and the setter is private, so callers add rules to this
            // instance and never find it null; an empty list means no replacements.
            this.PropertyReplacements = new List<ThemePropertyReplacement>();
        }

        /// <summary>
        /// Gets or sets the input directory that contains source theme files.
        /// </summary>
        public string InputDirectory { get; set; }

        /// <summary>
        /// Gets or sets the output directory where transformed themes or packages will be saved.
        /// </summary>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// Gets or sets an optional package output directory.
        /// </summary>
        public string PackageOutputDirectory { get; set; }

        /// <summary>
        /// Gets or sets whether the input directory should be scanned recursively.
        /// </summary>
        public bool Recursive { get; set; }

        /// <summary>
        /// Gets or sets whether transformed themes should be exported as packages.
        /// </summary>
        public bool ExportPackages { get; set; }

        /// <summary>
        /// Gets or sets whether file writes should be skipped.
        /// </summary>
        public bool DryRun { get; set; }

        /// <summary>
        /// Gets or sets whether existing output files should be overwritten.
        /// </summary>
        public bool OverwriteExistingFiles { get; set; }

        /// <summary>
        /// Gets or sets an optional prefix that will be applied to produced theme names.
        /// </summary>
        public string ThemeNamePrefix { get; set; }

        /// <summary>
        /// Gets or sets the selected reference theme XML file path.
        /// </summary>
        public string ReferenceThemeFilePath { get; set; }

        /// <summary>
        /// Gets the property replacement rules.
        /// </summary>
        public IList<ThemePropertyReplacement> PropertyReplacements { get; private set; }
    }

    /// <summary>
    /// Describes a single property path replacement rule.
    /// </summary>
    public class ThemePropertyReplacement
    {
        /// <summary>
        /// Gets or sets the property path that should be replaced.
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// Gets or sets the replacement property path.
        /// </summary>
        public string NewValue { get; set; }
    }

    /// <summary>
    /// Represents the aggregate result of a batch theme transformation run.
    /// </summary>
    public class ThemeBatchRunResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThemeBatchRunResult"/> class.
        /// </summary>
        public ThemeBatchRunResult()
        {
            // Both result lists start empty and cannot be replaced from outside, so a run that
            // discovers no files still reports empty lists rather than null.
            this.FileResults = new List<ThemeBatchFileResult>();
            // Package results are kept apart from file results because one file result does not
            // have to map to one package.
            this.PackageResults = new List<ThemeBatchPackageResult>();
        }

        /// <summary>
        /// Gets the per-file processing results.
        /// </summary>
        public IList<ThemeBatchFileResult> FileResults { get; private set; }

        /// <summary>
        /// Gets the package export results.
        /// </summary>
        public IList<ThemeBatchPackageResult> PackageResults { get; private set; }

        /// <summary>
        /// Gets or sets the total number of discovered files.
        /// </summary>
        public int TotalFilesDiscovered { get; set; }

        /// <summary>
        /// Gets or sets the total number of successfully loaded themes.
        /// </summary>
        public int TotalThemesLoaded { get; set; }

        /// <summary>
        /// Gets or sets the total number of saved theme XML files.
        /// </summary>
        public int TotalThemesSaved { get; set; }

        /// <summary>
        /// Gets or sets the total number of exported VisualStyleBuilder packages.
        /// </summary>
        public int TotalPackagesExported { get; set; }

        /// <summary>
        /// Gets or sets the total number of transformations applied.
        /// </summary>
        public int TotalTransformationsApplied { get; set; }
    }

    /// <summary>
    /// Represents the result of processing a single source theme file.
    /// </summary>
    public class ThemeBatchFileResult
    {
        /// <summary>
        /// Gets or sets the source file path.
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// Gets or sets the output file path.
        /// </summary>
        public string OutputFilePath { get; set; }

        /// <summary>
        /// Gets or sets whether processing completed successfully.
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Gets or sets whether processing was skipped.
        /// </summary>
        public bool IsSkipped { get; set; }

        /// <summary>
        /// Gets or sets the number of applied transformations.
        /// </summary>
        public int TransformationCount { get; set; }

        /// <summary>
        /// Gets or sets an optional error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the transformed in-memory theme instance.
        /// </summary>
        public XmlTheme Theme { get; set; }
    }

    /// <summary>
    /// Represents the result of exporting a theme package.
    /// </summary>
    public class ThemeBatchPackageResult
    {
        /// <summary>
        /// Gets or sets the package theme name.
        /// </summary>
        public string ThemeName { get; set; }

        /// <summary>
        /// Gets or sets the produced package path.
        /// </summary>
        public string PackagePath { get; set; }

        /// <summary>
        /// Gets or sets whether package export completed successfully.
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Gets or sets whether package export was skipped.
        /// </summary>
        public bool IsSkipped { get; set; }

        /// <summary>
        /// Gets or sets an optional error message.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
