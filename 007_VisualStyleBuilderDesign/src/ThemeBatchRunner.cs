/*
 * Runs a batch over theme XML files found in an input directory. It discovers the files, resolves
 * and loads an optional reference theme, then builds the rule list. Each file is loaded, passed
 * through every rule in order, and saved under an output directory that mirrors the input folder
 * structure. Optionally, the transformed themes are packed into one package per theme name.
 * Per-file load or save failures are recorded in the result and the batch continues. A missing
 * input directory, a missing explicit reference file or an unloadable reference theme throw
 * instead. Dry-run still loads and transforms but writes nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.Serialization;

namespace VisualStyleBuilder.Design
{
    public class ThemeBatchRunner
    {
        /// <summary>
        /// Rules given at construction. When the list is non-empty, it replaces the rules derived
        /// from the options for every run.
        /// </summary>
        private readonly IList<IThemeBatchTransformationRule> rules;

        public ThemeBatchRunner()
            : this(new List<IThemeBatchTransformationRule>())
        {
        }

        public ThemeBatchRunner(IList<IThemeBatchTransformationRule> rules)
        {
            this.rules = rules;
        }

        public ThemeBatchRunResult Execute(ThemeBatchOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            ThemeBatchRunResult result = new ThemeBatchRunResult();
            // Throws for a missing or blank input directory before any theme is loaded.
            List<String> xmlFiles = this.DiscoverXmlFiles(options);
            result.TotalFilesDiscovered = xmlFiles.Count;

            Telerik.WinControls.XmlTheme referenceTheme;
            string referenceThemeFilePath;
            // Without an explicit path, the reference is picked from the same discovered file
            // list. That file is therefore both the reference and one of the batch files.
            this.TryLoadReferenceTheme(options, xmlFiles, out referenceTheme, out referenceThemeFilePath);

            // Use static rules if they are set, otherwise create rules from options
            IList<IThemeBatchTransformationRule> activeRules = this.GetRules(options, referenceTheme);

            foreach (String filePath in xmlFiles)
            {
                // LoadTheme catches its own exceptions. A failed file is recorded and skipped
                // without affecting the others.
                ThemeBatchFileResult fileResult = this.LoadTheme(filePath);
                result.FileResults.Add(fileResult);

                if (!fileResult.IsSuccess)
                {
                    continue;
                }

                // The reference path is passed so the context can flag the file that is the
                // reference itself.
                int fileTransformationCount = this.ApplyRules(fileResult.Theme, fileResult.SourceFilePath, referenceThemeFilePath, activeRules);
                fileResult.TransformationCount = fileTransformationCount;
                result.TotalTransformationsApplied += fileTransformationCount;

                this.SaveTheme(options, fileResult);
                // SaveTheme may mark the file failed or skipped. Dry-run and existing-file skips
                // are not counted as saved.
                if (fileResult.IsSuccess && !fileResult.IsSkipped)
                {
                    result.TotalThemesSaved++;
                }

                // Counts every file that loaded, whether or not the save then succeeded or was
                // skipped.
                result.TotalThemesLoaded++;
            }

            if (options.ExportPackages)
            {
                // Packages are built from the in-memory themes. Files skipped on save are
                // included, but files whose save failed are left out because SaveTheme sets
                // IsSuccess to false.
                this.ExportPackages(options, result);
            }

            return result;
        }

        private IList<IThemeBatchTransformationRule> GetRules(ThemeBatchOptions options, Telerik.WinControls.XmlTheme referenceTheme)
        {
            // If rules were passed to constructor, use them
            if (this.rules.Count > 0)
            {
                // Constructor rules are used as they are. The options' prefix, replacements and
                // the loaded reference theme then have no effect on the rules.
                return this.rules;
            }

            List<IThemeBatchTransformationRule> activeRules = new List<IThemeBatchTransformationRule>();

            // Theme name prefix rule
            if (!string.IsNullOrEmpty(options.ThemeNamePrefix))
            {
                activeRules.Add(new ThemeNamePrefixRule(options.ThemeNamePrefix));
            }

            // Property replacement rules
            foreach (ThemePropertyReplacement replacement in options.PropertyReplacements)
            {
                activeRules.Add(new PropertyNameReplacementRule(replacement));
            }

            // The reference rule is added last, so it runs after renaming. Parts it copies in are
            // not passed through the prefix or replacement rules.
            if (referenceTheme != null)
            {
                activeRules.Add(new MissingPartsFromReferenceThemeRule(referenceTheme));
            }

            return activeRules;
        }

        private int ApplyRules(Telerik.WinControls.XmlTheme theme, string sourceFilePath, string referenceThemeFilePath, IList<IThemeBatchTransformationRule> transformationRules)
        {
            int transformationCount = 0;
            ThemeBatchTransformationContext context = new ThemeBatchTransformationContext();
            context.SourceFilePath = sourceFilePath;
            // Path comparison, not object identity: the reference and the batch file are separate
            // loaded instances of the same file.
            context.IsReferenceThemeFile = this.IsSamePath(sourceFilePath, referenceThemeFilePath);

            foreach (IThemeBatchTransformationRule rule in transformationRules)
            {
                // All rules mutate the same theme object, so each rule sees the changes made by
                // the rules before it.
                transformationCount += rule.Apply(theme, context);
            }
            return transformationCount;
        }

        private void TryLoadReferenceTheme(ThemeBatchOptions options, List<String> xmlFiles, out Telerik.WinControls.XmlTheme referenceTheme, out string referenceThemeFilePath)
        {
            referenceTheme = null;
            referenceThemeFilePath = this.ResolveReferenceThemeFilePath(options, xmlFiles);

            // No reference file found means no merge rule is created.
            if (string.IsNullOrWhiteSpace(referenceThemeFilePath))
            {
                return;
            }

            ThemeBatchFileResult referenceLoadResult = this.LoadTheme(referenceThemeFilePath);
            if (!referenceLoadResult.IsSuccess)
            {
                // Unlike ordinary batch files, a reference that fails to load aborts the whole
                // run.
                throw new InvalidOperationException("Failed to load reference theme file: " + referenceThemeFilePath + ". " + referenceLoadResult.ErrorMessage);
            }

            referenceTheme = referenceLoadResult.Theme;
        }

        private string ResolveReferenceThemeFilePath(ThemeBatchOptions options, List<String> xmlFiles)
        {
            // An explicit path wins and must exist. It need not lie inside the input directory.
            if (!string.IsNullOrWhiteSpace(options.ReferenceThemeFilePath))
            {
                if (!File.Exists(options.ReferenceThemeFilePath))
                {
                    throw new FileNotFoundException("Reference theme file does not exist.", options.ReferenceThemeFilePath);
                }

                return Path.GetFullPath(options.ReferenceThemeFilePath);
            }

            // First choice is a file named exactly Fluent.xml, ignoring case, anywhere in the
            // discovered list.
            foreach (string filePath in xmlFiles)
            {
                if (string.Equals(Path.GetFileName(filePath), "Fluent.xml", StringComparison.OrdinalIgnoreCase))
                {
                    return Path.GetFullPath(filePath);
                }
            }

            // Fallback is the first name containing "fluent" but not "dark". For example,
            // FluentLight.xml is chosen and FluentDark.xml is passed over. Which file comes first
            // depends on the order Directory.GetFiles returns.
            foreach (string filePath in xmlFiles)
            {
                string fileName = Path.GetFileNameWithoutExtension(filePath);
                if (fileName != null && fileName.IndexOf("fluent", StringComparison.OrdinalIgnoreCase) >= 0 && fileName.IndexOf("dark", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return Path.GetFullPath(filePath);
                }
            }

            return null;
        }

        private bool IsSamePath(string firstPath, string secondPath)
        {
            if (string.IsNullOrWhiteSpace(firstPath) || string.IsNullOrWhiteSpace(secondPath))
            {
                return false;
            }

            // Full paths with trailing separators trimmed are compared ignoring case. A relative
            // and an absolute form of the same file therefore match.
            string firstFullPath = Path.GetFullPath(firstPath).TrimEnd(Path.DirectorySeparatorChar);
            string secondFullPath = Path.GetFullPath(secondPath).TrimEnd(Path.DirectorySeparatorChar);

            return string.Equals(firstFullPath, secondFullPath, StringComparison.OrdinalIgnoreCase);
        }

        private List<String> DiscoverXmlFiles(ThemeBatchOptions options)
        {
            if (string.IsNullOrWhiteSpace(options.InputDirectory))
            {
                throw new ArgumentException("InputDirectory is required.", nameof(options));
            }

            if (!Directory.Exists(options.InputDirectory))
            {
                throw new DirectoryNotFoundException("Input directory does not exist: " + options.InputDirectory);
            }

            SearchOption searchOption = options.Recursive
               ? SearchOption.AllDirectories
               : SearchOption.TopDirectoryOnly;

            // With Recursive set, subfolders are searched as well, and their relative paths are
            // kept in the output layout.
            return new List<string>(Directory.GetFiles(options.InputDirectory, "*.xml", searchOption));
        }

        private ThemeBatchFileResult LoadTheme(string filePath)
        {
            ThemeBatchFileResult result = new ThemeBatchFileResult();
            result.SourceFilePath = filePath;

            StreamReader inputStream = null;
            XmlTextReader inputReader = null;

            try
            {
                inputStream = new StreamReader(filePath);
                inputReader = new XmlTextReader(inputStream);
                // A null XmlResolver stops the reader from resolving external resources referenced
                // by the XML.
                inputReader.XmlResolver = null;
                result.Theme = Telerik.WinControls.XmlTheme.LoadFromReader(inputReader);
                result.IsSuccess = true;
            }
            catch (Exception exception)
            {
                result.IsSuccess = false;
                // Only the exception message is kept. Theme stays null on failure.
                result.ErrorMessage = exception.Message;
            }
            finally
            {
                if (inputReader != null)
                {
                    // The reader is closed before the stream it wraps.
                    inputReader.Close();
                }

                if (inputStream != null)
                {
                    inputStream.Close();
                }
            }

            return result;
        }

        private void SaveTheme(ThemeBatchOptions options, ThemeBatchFileResult fileResult)
        {
            string outputDirectory = this.GetOutputDirectory(options);
            // The output path is filled in even in dry-run, so the result shows where the file
            // would have gone.
            fileResult.OutputFilePath = this.GetOutputFilePath(options.InputDirectory, fileResult.SourceFilePath, outputDirectory);

            if (options.DryRun)
            {
                fileResult.IsSkipped = true;
                fileResult.ErrorMessage = "Skipped write because dry-run mode is enabled.";
                return;
            }

            string targetDirectory = Path.GetDirectoryName(fileResult.OutputFilePath);
            // Creates any nested folders that mirror subfolders of the input.
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            // An existing target file is left alone unless overwriting is enabled. The file is
            // then marked skipped, not failed.
            if (File.Exists(fileResult.OutputFilePath) && !options.OverwriteExistingFiles)
            {
                fileResult.IsSkipped = true;
                fileResult.ErrorMessage = "Skipped write because target file already exists and overwrite is disabled.";
                return;
            }

            XmlWriter writer = null;

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // Output is always written indented and in UTF-8, whatever the source file used.
                settings.Encoding = Encoding.UTF8;

                writer = XmlWriter.Create(fileResult.OutputFilePath, settings);
                fileResult.Theme.SaveToWriter(writer);
            }
            catch (Exception exception)
            {
                // A write failure marks the file as failed. It is then not counted as saved and is
                // excluded from package export.
                fileResult.IsSuccess = false;
                fileResult.ErrorMessage = exception.Message;
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        private string GetOutputDirectory(ThemeBatchOptions options)
        {
            if (!string.IsNullOrWhiteSpace(options.OutputDirectory))
            {
                return options.OutputDirectory;
            }

            // The default output is a ProcessedThemes folder inside the input directory.
            return Path.Combine(options.InputDirectory, "ProcessedThemes");
        }

        private string GetOutputFilePath(string rootInputDirectory, string sourceFilePath, string outputDirectory)
        {
            // For example, input C:\Themes and source C:\Themes\Sub\A.xml give Sub\A.xml, which is
            // saved as <output>\Sub\A.xml.
            string relativePath = this.GetRelativePath(rootInputDirectory, sourceFilePath);
            return Path.Combine(outputDirectory, relativePath);
        }

        private string GetRelativePath(string basePath, string path)
        {
            // Without a trailing separator the Uri treats the last folder as a file, and the
            // relative path would then include that folder's name.
            // Uri takes only absolute paths, so a relative --input is made full first.
            Uri baseUri = new Uri(this.EnsureTrailingDirectorySeparator(Path.GetFullPath(basePath)));
            Uri fileUri = new Uri(Path.GetFullPath(path));

            // MakeRelativeUri escapes characters such as spaces as %20. Unescaping restores them,
            // and the URI slashes become platform separators.
            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(fileUri).ToString())
                .Replace('/', Path.DirectorySeparatorChar);
        }

        private string EnsureTrailingDirectorySeparator(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            // Only a missing final separator is appended. A path that already ends with one is
            // returned unchanged.
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                return path + Path.DirectorySeparatorChar;
            }

            return path;
        }

        private void ExportPackages(ThemeBatchOptions options, ThemeBatchRunResult result)
        {
            // In dry-run no package is written and no package result is recorded.
            if (options.DryRun)
            {
                return;
            }

            // Grouping ignores case, so themes named Fluent and fluent go into one package named
            // after the first one seen.
            Dictionary<string, System.Collections.Generic.List<Telerik.WinControls.XmlTheme>> themeGroups = new Dictionary<string, System.Collections.Generic.List<Telerik.WinControls.XmlTheme>>(StringComparer.OrdinalIgnoreCase);

            foreach (ThemeBatchFileResult fileResult in result.FileResults)
            {
                if (fileResult.IsSuccess && fileResult.Theme != null)
                {
                    // The cleaned name serves both as the group key and as the package file name.
                    string themeName = this.NormalizeThemeName(fileResult.Theme.ThemeName);

                    System.Collections.Generic.List<Telerik.WinControls.XmlTheme> themesInGroup;
                    if (!themeGroups.TryGetValue(themeName, out themesInGroup))
                    {
                        themesInGroup = new System.Collections.Generic.List<Telerik.WinControls.XmlTheme>();
                        themeGroups[themeName] = themesInGroup;
                    }

                    themesInGroup.Add(fileResult.Theme);
                }
            }

            string packageOutputDirectory = this.GetPackageOutputDirectory(options);
            if (!Directory.Exists(packageOutputDirectory))
            {
                Directory.CreateDirectory(packageOutputDirectory);
            }

            foreach (KeyValuePair<string, System.Collections.Generic.List<Telerik.WinControls.XmlTheme>> pair in themeGroups)
            {
                ThemeBatchPackageResult packageResult = this.CreatePackage(options, pair.Key, pair.Value, packageOutputDirectory);
                result.PackageResults.Add(packageResult);

                // Only packages actually written are counted. Skipped or failed ones appear only
                // in PackageResults.
                if (packageResult.IsSuccess && !packageResult.IsSkipped)
                {
                    result.TotalPackagesExported++;
                }
            }
        }

        private ThemeBatchPackageResult CreatePackage(ThemeBatchOptions options, string themeName, System.Collections.Generic.List<Telerik.WinControls.XmlTheme> themes, string packageOutputDirectory)
        {
            ThemeBatchPackageResult result = new ThemeBatchPackageResult();
            result.ThemeName = themeName;
            // Each group produces one .tssp file named after the theme.
            result.PackagePath = Path.Combine(packageOutputDirectory, themeName + ".tssp");

            // An existing package is kept unless overwriting is enabled.
            if (File.Exists(result.PackagePath) && !options.OverwriteExistingFiles)
            {
                result.IsSkipped = true;
                result.ErrorMessage = "Skipped package export because target file already exists and overwrite is disabled.";
                return result;
            }

            Telerik.WinControls.Serialization.RadThemePackage package = new Telerik.WinControls.Serialization.RadThemePackage();
            package.ThemeName = themeName;

            foreach (Telerik.WinControls.XmlTheme theme in themes)
            {
                package.Streams.Add(new RadXmlThemeArchiveStream(theme));
            }

            package.throwException = true;

            try
            {
                // Compress can fail either by returning false or by throwing. Both paths end as a
                // failed result with a message.
                if (!package.Compress(result.PackagePath))
                {
                    result.IsSuccess = false;
                    result.ErrorMessage = "Failed to compress package.";
                    return result;
                }

                result.IsSuccess = true;
                return result;
            }
            catch (Exception exception)
            {
                result.IsSuccess = false;
                result.ErrorMessage = exception.Message;
                return result;
            }
        }

        private string NormalizeThemeName(string themeName)
        {
            if (string.IsNullOrWhiteSpace(themeName))
            {
                // Null or blank names all share the UnnamedTheme package.
                return "UnnamedTheme";
            }

            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                // Each character not allowed in file names becomes an underscore. For example,
                // "My/Theme" becomes "My_Theme".
                themeName = themeName.Replace(invalidChar, '_');
            }

            return themeName;
        }

        private string GetPackageOutputDirectory(ThemeBatchOptions options)
        {
            if (!string.IsNullOrWhiteSpace(options.PackageOutputDirectory))
            {
                return options.PackageOutputDirectory;
            }

            // Without a package directory, packages go into the theme output directory, which
            // itself defaults to ProcessedThemes.
            return this.GetOutputDirectory(options);
        }
    }
}
