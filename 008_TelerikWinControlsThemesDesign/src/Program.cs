/*
 * Starts the builder either as a one-shot command-line batch job over theme files or as the
 * interactive designer. Main first passes the arguments to TryRunThemeBatchMode. Only when
 * "--batch-themes" is absent does it set up WinForms, hook the exit and thread-exception handlers,
 * and open the main form, optionally pointing it at a file named by the first argument. In batch
 * mode the arguments are parsed into ThemeBatchOptions and run through ThemeBatchRunner. The
 * outcome is reported as a process exit code plus a console summary, while parse or runner
 * failures show a message box and set exit code 1.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VisualStyleBuilder.Design;

namespace Telerik.WinControls.Themes.Design
{
    /// <summary>
    /// Static class - contains the main entry point for VSB.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// VSB entry point.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Batch mode returns before any visual-style, handler or splash setup, so a batch run
            // never creates the main form.
            if (TryRunThemeBatchMode(args))
            {
                return;
            }

            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Unhandled exceptions on the UI thread go to a message box instead of ending the
            // process.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            string openingFileName = string.Empty;
            // Only the first argument is considered as a file to open; any further arguments are
            // ignored in interactive mode.
            if (args.Length != 0)
            {
                openingFileName = args[0];
            }

            // The splash stays up while VSBApplication.Instance builds the view, and is hidden
            // before the message loop starts.
            VSBApplication.ShowSplash();
            VsbMainForm view = VSBApplication.Instance.View;
            // A path that does not exist is ignored silently and the form opens without a file.
            if (!String.IsNullOrEmpty(openingFileName)
                && File.Exists(openingFileName))
            {
                view.FileNameToOpen = openingFileName;
            }

            VSBApplication.HideSplash();
            Application.Run(view);           
        }

        private static bool TryRunThemeBatchMode(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                return false;
            }

            // The flag may appear at any position and must match exactly, including case.
            if (Array.IndexOf(args, "--batch-themes") < 0)
            {
                return false;
            }

            ThemeBatchOptions options;
            string parseError;
            if (!TryParseThemeBatchOptions(args, out options, out parseError))
            {
                // The exit code is set before the message box, and true is still returned so Main
                // ends without starting the designer.
                Environment.ExitCode = 1;
                MessageBox.Show(parseError, "Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }

            try
            {
                // The exit code is derived from the per-file and per-package results, then the
                // totals are written to the console.
                ThemeBatchRunResult result = new ThemeBatchRunner().Execute(options);
                Environment.ExitCode = BuildExitCode(result);
                WriteSummary(result);
            }
            catch (Exception ex)
            {
                Environment.ExitCode = 1;
                // Only the exception message is shown; the exit code already marks the run as
                // failed.
                MessageBox.Show(ex.Message, "Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }

        private static bool TryParseThemeBatchOptions(string[] args, out ThemeBatchOptions options, out string error)
        {
            options = new ThemeBatchOptions();
            error = null;

            // Arguments are read left to right, and options that take a value consume the next
            // argument through TryReadValue. A repeated option overwrites its earlier value,
            // except --replace-property, which accumulates replacements in the order given. The
            // first unknown token ends parsing with an error.
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                switch (arg)
                {
                    // The mode flag itself is accepted here and otherwise ignored.
                    case "--batch-themes":
                        break;
                    case "--input":
                        string input;
                        if (!TryReadValue(args, ref i, out input, out error))
                        {
                            return false;
                        }

                        options.InputDirectory = input;
                        break;
                    case "--output":
                        string output;
                        if (!TryReadValue(args, ref i, out output, out error))
                        {
                            return false;
                        }

                        options.OutputDirectory = output;
                        break;
                    case "--package-output":
                        string packageOutput;
                        if (!TryReadValue(args, ref i, out packageOutput, out error))
                        {
                            return false;
                        }

                        options.PackageOutputDirectory = packageOutput;
                        break;
                    case "--theme-prefix":
                        string prefix;
                        if (!TryReadValue(args, ref i, out prefix, out error))
                        {
                            return false;
                        }

                        options.ThemeNamePrefix = prefix;
                        break;
                    case "--reference-theme":
                        string reference;
                        if (!TryReadValue(args, ref i, out reference, out error))
                        {
                            return false;
                        }

                        options.ReferenceThemeFilePath = reference;
                        break;
                    case "--replace-property":
                        string replacementArg;
                        if (!TryReadValue(args, ref i, out replacementArg, out error))
                        {
                            return false;
                        }

                        ThemePropertyReplacement replacement;
                        // For example, "Red=Blue" gives old value "Red" and new value "Blue", and
                        // "a=b=c" gives "a" and "b=c".
                        if (!TryParseReplacement(replacementArg, out replacement))
                        {
                            error = "Invalid --replace-property value. Expected format: oldValue=newValue";
                            return false;
                        }

                        options.PropertyReplacements.Add(replacement);
                        break;
                    case "--recursive":
                        options.Recursive = true;
                        break;
                    case "--dry-run":
                        options.DryRun = true;
                        break;
                    case "--overwrite":
                        options.OverwriteExistingFiles = true;
                        break;
                    case "--export-packages":
                        options.ExportPackages = true;
                        break;
                    default:
                        error = "Unknown argument: " + arg;
                        return false;
                }
            }

            // Required-value checks run after the loop, so --input may appear anywhere in the
            // argument list.
            if (string.IsNullOrWhiteSpace(options.InputDirectory))
            {
                error = "Missing required argument: --input <folder>";
                return false;
            }

            if (!Directory.Exists(options.InputDirectory))
            {
                error = "Input directory does not exist: " + options.InputDirectory;
                return false;
            }

            // Supplying a package output folder turns on package export even when
            // --export-packages was not given.
            if (!String.IsNullOrWhiteSpace(options.PackageOutputDirectory))
            {
                options.ExportPackages = true;
            }

            return true;
        }

        private static bool TryReadValue(string[] args, ref int index, out string value, out string error)
        {
            value = null;
            error = null;

            // For example, with three arguments and "--output" at index 2, 2 + 1 >= 3, so the
            // error names "--output". Any following token counts as a value, so "--input
            // --recursive" reads "--recursive" as the input folder.
            if (index + 1 >= args.Length)
            {
                error = "Missing value for argument: " + args[index];
                return false;
            }

            // Advancing the caller's index makes its loop increment step past the consumed value.
            index++;
            value = args[index];
            return true;
        }

        private static bool TryParseReplacement(string replacementArg, out ThemePropertyReplacement replacement)
        {
            replacement = null;

            // Splitting happens at the first '='. Position 0 (an empty old value) and -1 (no '=')
            // are both rejected, while an empty new value such as "Red=" is allowed.
            int separator = replacementArg.IndexOf('=');
            if (separator <= 0)
            {
                return false;
            }

            replacement = new ThemePropertyReplacement();
            replacement.OldValue = replacementArg.Substring(0, separator);
            replacement.NewValue = replacementArg.Substring(separator + 1);
            return true;
        }

        private static int BuildExitCode(ThemeBatchRunResult result)
        {
            // Any failed file makes the exit code 1.
            foreach (ThemeBatchFileResult fileResult in result.FileResults)
            {
                if (!fileResult.IsSuccess)
                {
                    return 1;
                }
            }

            foreach (ThemeBatchPackageResult packageResult in result.PackageResults)
            {
                // A package counts as a failure only when it neither succeeded nor was skipped.
                // With no file and no package results, the exit code is 0.
                if (!packageResult.IsSuccess && !packageResult.IsSkipped)
                {
                    return 1;
                }
            }

            return 0;
        }

        private static void WriteSummary(ThemeBatchRunResult result)
        {
            Console.WriteLine("Theme batch run completed.");
            Console.WriteLine("Discovered files: " + result.TotalFilesDiscovered);
            Console.WriteLine("Loaded themes: " + result.TotalThemesLoaded);
            Console.WriteLine("Saved themes: " + result.TotalThemesSaved);
            Console.WriteLine("Transformations applied: " + result.TotalTransformationsApplied);
            Console.WriteLine("Exported packages: " + result.TotalPackagesExported);

            foreach (ThemeBatchFileResult fileResult in result.FileResults)
            {
                // For files, failure is tested before skip, so a file that is both not successful
                // and skipped prints as ERROR.
                if (!fileResult.IsSuccess)
                {
                    Console.WriteLine("ERROR: " + fileResult.SourceFilePath + " -> " + fileResult.ErrorMessage);
                }
                else if (fileResult.IsSkipped)
                {
                    Console.WriteLine("SKIPPED: " + fileResult.SourceFilePath + " -> " + fileResult.ErrorMessage);
                }
            }

            foreach (ThemeBatchPackageResult packageResult in result.PackageResults)
            {
                // For packages, skip is tested first, so a skipped package never prints as a
                // package error.
                if (packageResult.IsSkipped)
                {
                    Console.WriteLine("SKIPPED PACKAGE: " + packageResult.PackagePath + " -> " + packageResult.ErrorMessage);
                }
                else if (!packageResult.IsSuccess)
                {
                    Console.WriteLine("PACKAGE ERROR: " + packageResult.PackagePath + " -> " + packageResult.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Application Exit event handler.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Cleanup runs only if the application instance exists. It removes its listener and
            // clears all RadMessageFilter registrations.
            if (VSBApplication.Instance != null)
            {
                VSBApplication.Instance.RemoveListener();
                RadMessageFilter.Instance.RemoveAll();
            }
        }

        /// <summary>
        /// Application Thread Exception event handler.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Only the message is shown, and the application keeps running afterwards.
            System.Windows.Forms.MessageBox.Show(e.Exception.Message);
        }
    }
}
