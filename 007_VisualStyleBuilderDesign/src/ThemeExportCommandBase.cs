/*
 * Supplies the steps the theme export commands share. It finds the source repository root, maps
 * theme names to project folders that exist under that root, asks Git which themes changed, and
 * lets the user pick themes in a dialog. A subclass calls ResolveRepoRootOrShowError first, passes
 * the root to BuildThemeProjectMap and GetModifiedThemeNames, and then hands the map keys and the
 * changed set to SelectThemesToExport. Root detection walks up from the application's base
 * directory, testing each folder and its direct children. The static theme-to-folder table drives
 * root validation, mapping and change detection, and theme names always compare ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Base class for the theme export commands.
    /// Contains all shared logic: repo root detection, theme/project
    /// mapping, Git-based change detection, and dialog flow.
    /// </summary>
    public abstract class ThemeExportCommandBase : VsbCommandBase
    {
        /// <summary>
        /// Caption of every message box raised through ShowMessage.
        /// </summary>
        protected const string DialogTitle = "Visual Style Builder";

        protected ThemeExportCommandBase(CommandID id) : base(id) { }

        // -- Repo root detection

        protected string ResolveRepoRootOrShowError()
        {
            // FindRepoRoot returns null both when no candidate exists and when the user cancels
            // the choice dialog. Either way this error is shown and the caller receives null.
            string repoRoot = this.FindRepoRoot();
            if (repoRoot == null)
            {
                this.ShowError("Could not locate the repository root (WinForms.sln).");
            }
            return repoRoot;
        }

        // -- Theme -> project folder mapping

        protected Dictionary<string, string> BuildThemeProjectMap(string repoRoot)
        {
            // Keys compare ignoring case. A theme whose folder is missing under the root is left
            // out, so the map can have fewer entries than the table. Several themes can map to the
            // same path.
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, string> pair in ThemeToProjectFolder)
            {
                string candidatePath = Path.Combine(repoRoot, pair.Value);
                if (Directory.Exists(candidatePath))
                {
                    map[pair.Key] = candidatePath;
                }
            }
            return map;
        }

        // -- Dialog flow

        protected ISet<string> SelectThemesToExport(
            IEnumerable<string> themeNames,
            ISet<string> preChecked)
        {
            // The dialog is disposed on return. Null means the user did not confirm, while an
            // empty set means the user confirmed with nothing chosen.
            using (SelectThemesToExportDialog dialog = new SelectThemesToExportDialog(themeNames, preChecked))
            {
                if (VSBApplication.Instance.ShowDialog(dialog) != DialogResult.OK)
                {
                    return null;
                }
                // Copied into a case-insensitive set so lookups against the map keys ignore case.
                return new HashSet<string>(dialog.SelectedThemes, StringComparer.OrdinalIgnoreCase);
            }
        }

        // -- Change detection (Git status)
        /// <summary>
        /// Shells out to <c>git status --porcelain</c> and returns the set of theme names whose
        /// XML project folder or <c>.tssp</c> file are listed as modified, added, or untracked.
        /// Returns an empty set (never null) so callers can treat it as "no pre-checks" when Git
        /// is unavailable or the working tree is clean.
        /// </summary>
        protected ISet<string> GetModifiedThemeNames(string repoRoot, ThemeSourceKind sourceKind)
        {
            HashSet<string> modified = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // A missing root returns the empty set early, without the message box that the other
            // paths show.
            if (string.IsNullOrEmpty(repoRoot) || !Directory.Exists(repoRoot))
            {
                return modified;
            }

            try
            {
                // GetGitExecutablePath throws when no git.exe is found. The catch below turns that
                // into a warning and an empty result.
                ProcessStartInfo psi = new ProcessStartInfo(GetGitExecutablePath(), "status --porcelain");
                psi.WorkingDirectory = repoRoot;
                // Redirecting output requires UseShellExecute to be false, and no console window
                // is created for the child process.
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.CreateNoWindow = true;

                string gitOutput;
                using (Process proc = Process.Start(psi))
                {
                    if (proc == null)
                    {
                        return modified;
                    }
                    // Standard output is read to its end before the ten-second wait begins.
                    gitOutput = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit(10000);  // 10 s

                    this.CollectModifiedThemes(gitOutput, sourceKind, modified);
                }

                // Every run that reaches this point shows one info box, reporting either no
                // matches or the number of matching themes.
                string modifiedType = sourceKind == ThemeSourceKind.Xml ? "XML theme folder(s)" : "TSSP file(s)";

                if (modified.Count == 0)
                {
                    this.ShowInfo("No modified " + modifiedType + " were found. All themes are now checked.");
                }
                else
                {
                    this.ShowInfo(modified.Count + " modified " + modifiedType + " found.");
                }
            }
            catch (Exception)
            {
                // Clearing discards themes collected before the failure, so a partial set is never
                // returned.
                modified.Clear();
                this.ShowWarning("Modified files were not extracted due to crash. All themes are now checked.");
            }
            return modified;
        }

        private static string GetGitExecutablePath()
        {
            // The two candidates are the Git cmd folder under Program Files and under Program
            // Files (x86).
            string[] candidatePaths = new[]
            {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Git", "cmd", "git.exe"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Git", "cmd", "git.exe")
            };

            // In a 32-bit process on 64-bit Windows, both special folders resolve to the x86
            // directory. ProgramW6432 then supplies the 64-bit Program Files path as the second
            // candidate. Without that variable, the same path is simply tested twice.
            if (candidatePaths[0] == candidatePaths[1])
            {
                string programW6432 = Environment.GetEnvironmentVariable("ProgramW6432");
                if (!string.IsNullOrWhiteSpace(programW6432))
                {
                    candidatePaths[1] = Path.Combine(programW6432, "Git", "cmd", "git.exe");
                }
            }

            // Returns the first candidate, in array order, whose file exists.
            foreach (string candidatePath in candidatePaths)
            {
                if (File.Exists(candidatePath))
                {
                    return candidatePath;
                }
            }

            // GetModifiedThemeNames catches this, warns, and returns an empty set.
            throw new FileNotFoundException("Could not locate a trusted Git executable.");
        }

        /// <summary>
        /// Parses lines of <c>git status --porcelain</c> output.
        /// Handles standard modified entries and renames (<c>R  old -> new</c>).
        /// </summary>
        private void CollectModifiedThemes(string gitStatusOutput, ThemeSourceKind sourceKind, HashSet<string> modified)
        {
            if (string.IsNullOrEmpty(gitStatusOutput))
            {
                return;
            }

            // The text is split on both line-break characters with empty entries dropped, so CRLF
            // and LF output parse the same way.
            string[] lines = gitStatusOutput.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                // Porcelain lines begin with a two-character status and a space. Dropping three
                // characters turns ' M P/T.tssp' into 'P/T.tssp'. Lines of three characters or
                // fewer are kept whole.
                string filePath = line.Length > 3 ? line.Substring(3) : line;

                // Handle renames: "R  old/path -> new/path"
                int arrowIndex = filePath.IndexOf("->", StringComparison.Ordinal);
                if (arrowIndex >= 0)
                {
                    // Keeps only the path after the arrow. For example, 'old/T.tssp -> P/T.tssp'
                    // becomes ' P/T.tssp', and the trim below removes the space.
                    filePath = filePath.Substring(arrowIndex + 2);
                }

                // Strips the quotes Git puts around paths with unusual characters and turns
                // backslashes into slashes to match the folder form built below.
                string normalized = filePath.Trim().Trim('"').Replace('\\', '/');

                if (normalized.Length == 0)
                {
                    continue;
                }

                // Match against known project folders
                foreach (KeyValuePair<string, string> pair in ThemeToProjectFolder)
                {
                    string themeName = pair.Key;
                    // The trailing slash stops a folder from matching another folder whose name
                    // merely starts with it. For example, 'P/' does not match 'P2/x'.
                    string projectFolder = pair.Value.Replace('\\', '/') + "/";

                    // The folder may appear anywhere in the path, and only its first occurrence is
                    // used.
                    int idx = normalized.IndexOf(projectFolder, StringComparison.OrdinalIgnoreCase);
                    if (idx < 0)
                    {
                        continue;
                    }

                    // Only the first component after the folder counts: 'P/TXML/a.xml' gives
                    // 'TXML', and 'P/T.tssp' gives 'T.tssp'. Several themes share one folder, so
                    // every table entry is tested and only name matches are added.
                    string relative = normalized.Substring(idx + projectFolder.Length);
                    int sep = relative.IndexOf('/');
                    string componentDir = sep >= 0 ? relative.Substring(0, sep) : relative;
                    if (ComponentMatchesTheme(componentDir, themeName, sourceKind))
                    {
                        modified.Add(themeName);
                    }
                }
            }
        }

        private bool ComponentMatchesTheme(string component, string themeName, ThemeSourceKind sourceKind)
        {
            // An empty component never matches, as for a path that ends right at the folder.
            if (string.IsNullOrEmpty(component))
            {
                return false;
            }

            // XML themes are folders named theme plus 'XML', packages are files named theme plus
            // '.tssp', and both compare ignoring case.
            if (sourceKind == ThemeSourceKind.Xml)
            {
                return string.Equals(component, themeName + "XML", StringComparison.OrdinalIgnoreCase);
            }

            return string.Equals(component, themeName + ".tssp", StringComparison.OrdinalIgnoreCase);
        }

        // -- Shared helpers

        protected void UnloadCurrentThemeIfLoaded(VsbThemeStorageManager storageManager)
        {
            // Nothing happens unless a theme is loaded. Otherwise ThemeModified is cleared before
            // the Unload command runs.
            if (storageManager.ThemeLoaded)
            {
                storageManager.ThemeModified = false;
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.Unload);
            }
        }

        protected void ShowError(string message)
        {
            this.ShowMessage(message, Telerik.WinControls.RadMessageIcon.Error);
        }

        protected void ShowInfo(string message)
        {
            this.ShowMessage(message, Telerik.WinControls.RadMessageIcon.Info);
        }

        protected void ShowWarning(string message)
        {
            this.ShowMessage(message, Telerik.WinControls.RadMessageIcon.Exclamation);
        }

        /// <summary>
        /// All three message helpers route here, so every box uses the shared caption and a single
        /// OK button.
        /// </summary>
        private void ShowMessage(string message, Telerik.WinControls.RadMessageIcon icon)
        {
            VSBApplication.Instance.ShowMessageBox(
                message,
                DialogTitle,
                MessageBoxButtons.OK,
                icon);
        }

        private bool IsRepositoryRoot(string directory)
        {
            // A folder qualifies only if it holds WinForms.sln directly and every project folder
            // in the table exists under it.
            string solutionPath = Path.Combine(directory, "WinForms.sln");
            if (!File.Exists(solutionPath))
            {
                return false;
            }

            // The solution's directory must equal the given directory once trailing separators are
            // removed, ignoring case.
            string solutionDirectory = Path.GetDirectoryName(solutionPath);
            if (!string.Equals(solutionDirectory, directory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // One missing table folder is enough to reject the candidate.
            foreach (string projectFolder in ThemeToProjectFolder.Values)
            {
                if (!Directory.Exists(Path.Combine(directory, projectFolder)))
                {
                    return false;
                }
            }

            return true;
        }

        private string FindRepoRoot()
        {
            // The walk starts from the absolute form of the application's base directory.
            string baseDirectory = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            List<string> candidates = new List<string>();

            string current = baseDirectory;
            while (!string.IsNullOrEmpty(current))
            {
                // Each level is tested both itself and through its direct children, so a checkout
                // beside an ancestor is also found. A folder can therefore be added twice, once as
                // a level and once as its parent's child.
                if (this.IsRepositoryRoot(current))
                {
                    candidates.Add(current);
                }

                // Also check known child folder variants that enclose WinForms.sln.
                this.AddSolutionChildren(current, candidates);

                string parent = Path.GetDirectoryName(current);
                // The walk stops when GetDirectoryName returns null, which ends the while test, or
                // returns the same folder.
                if (parent == current)
                {
                    break;
                }
                current = parent;
            }

            return ResolveRepoRoot(candidates, baseDirectory);
        }

        private string ResolveRepoRoot(List<string> candidates, string baseDirectory)
        {
            List<string> normalized = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string candidate in candidates)
            {
                // Trailing separators are trimmed before de-duplication, so 'C:\src\' and 'C:\src'
                // count once. The first spelling found is kept, in the order found.
                string root = candidate.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (seen.Add(root))
                {
                    normalized.Add(root);
                }
            }

            // No candidate gives null, and a single candidate is returned without asking the user.
            if (normalized.Count == 0)
            {
                return null;
            }

            if (normalized.Count == 1)
            {
                return normalized[0];
            }

            // With several candidates, the one sharing the longest prefix with the base directory
            // sorts first and the rest follow alphabetically ignoring case. The user then picks,
            // and cancelling returns null.
            string bestMatch = this.SelectBestCandidate(normalized, baseDirectory);
            normalized.Sort(delegate(string x, string y)
            {
                if (string.Equals(x, bestMatch, StringComparison.OrdinalIgnoreCase)) return -1;
                if (string.Equals(y, bestMatch, StringComparison.OrdinalIgnoreCase)) return 1;
                return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
            });

            using (SelectRepositoryRootDialog dialog = new SelectRepositoryRootDialog(normalized))
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedRepositoryRoot : null;
            }
        }

        private void AddSolutionChildren(string directory, List<string> candidates)
        {
            // Listing a folder's children can fail for unreadable or unavailable folders. Those
            // two exception types are swallowed so the upward walk continues.
            try
            {
                foreach (string subDir in Directory.GetDirectories(directory))
                {
                    if (this.IsRepositoryRoot(subDir))
                    {
                        candidates.Add(subDir);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Skip inaccessible parent folders during traversal.
            }
            catch (IOException)
            {
                // Preserve resiliency when shell/network folders are transiently unavailable.
            }
        }

        private string SelectBestCandidate(List<string> candidates, string baseDirectory)
        {
            // Starting at -1 lets the first candidate win even with no shared prefix. A tie keeps
            // the earlier candidate because the test is strictly greater.
            string bestCandidate = null;
            int bestMatchingPrefix = -1;

            foreach (string candidate in candidates)
            {
                int prefix = this.GetCommonPrefixLength(candidate, baseDirectory);
                if (prefix > bestMatchingPrefix)
                {
                    bestMatchingPrefix = prefix;
                    bestCandidate = candidate;
                }
            }

            return bestCandidate;
        }

        /// <summary>
        /// Counts the leading characters that match ignoring case, after trimming trailing
        /// separators. 'C:\src' and 'C:\src\app\' share 6. The count is per character, so 'C:\src2'
        /// also shares 6 with 'C:\src\app'.
        /// </summary>
        private int GetCommonPrefixLength(string first, string second)
        {
            string firstRoot = first.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string secondRoot = second.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            int max = Math.Min(firstRoot.Length, secondRoot.Length);

            int index = 0;
            while (index < max && char.ToUpperInvariant(firstRoot[index]) == char.ToUpperInvariant(secondRoot[index]))
            {
                index++;
            }

            return index;
        }

        // -- Static maps

        /// <summary>
        /// Maps manifest theme names to relative project folder paths.
        /// </summary>
        protected static readonly Dictionary<string, string> ThemeToProjectFolder =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "ControlDefault",        "RadControl"                        },
                { "Fluent",                 "RadControl"                        },
                { "Aqua",                   "RadControlsThemes.Aqua"            },
                { "Breeze",                 "RadControlsThemes.Breeze"          },
                { "Crystal",                "RadControlsThemes.Crystal"         },
                { "CrystalDark",            "RadControlsThemes.CrystalDark"     },
                { "Desert",                 "RadControlsThemes.Desert"          },
                { "FluentDark",             "RadControlsThemes.FluentDark"      },
                { "HighContrastBlack",      "RadControlsThemes.HighContrastBlack" },
                { "Material",               "RadControlsThemes.Material"        },
                { "MaterialBlueGrey",       "RadControlsThemes.MaterialBlueGrey"},
                { "MaterialPink",           "RadControlsThemes.MaterialPink"    },
                { "MaterialTeal",           "RadControlsThemes.MaterialTeal"    },
                { "Office2007Black",        "RadControlsThemes.Office2007Black" },
                { "Office2007Silver",       "RadControlsThemes.Office2007Silver"},
                { "Office2010Black",        "RadControlsThemes.Office2010Black" },
                { "Office2010Blue",         "RadControlsThemes.Office2010Blue"  },
                { "Office2010Silver",       "RadControlsThemes.Office2010Silver"},
                { "Office2013Dark",         "RadControlsThemes.Office2013Dark"  },
                { "Office2013Light",        "RadControlsThemes.Office2013Light" },
                { "Office2019Dark",         "RadControlsThemes.Office2019"      },
                { "Office2019Gray",         "RadControlsThemes.Office2019"      },
                { "Office2019Light",        "RadControlsThemes.Office2019"      },
                { "TelerikMetro",           "RadControlsThemes.TelerikMetro"    },
                { "TelerikMetroBlue",       "RadControlsThemes.TelerikMetroBlue"},
                { "TelerikMetroTouch",      "RadControlsThemes.TelerikMetroTouch"},
                { "VisualStudio2012Dark",   "RadControlsThemes.VisualStudio2012Dark"},
                { "VisualStudio2012Light",  "RadControlsThemes.VisualStudio2012Light"},
                { "VisualStudio2022Dark",   "RadControlsThemes.VisualStudio2022"},
                { "VisualStudio2022Light",  "RadControlsThemes.VisualStudio2022"},
                { "Windows7",               "RadControlsThemes.Windows7"        },
                { "Windows8",               "RadControlsThemes.Windows8"        },
                { "Windows11",              "RadControlsThemes.Windows11"       },
                { "Windows11Compact",       "RadControlsThemes.Windows11"       },
                { "Windows11CompactDark",   "RadControlsThemes.Windows11"       },
                { "Windows11Dark",          "RadControlsThemes.Windows11"       },
                { "Windows11HighContrast",  "RadControlsThemes.Windows11"       }
            };

        /// <summary>
        /// Selects what change detection looks for directly under a theme's project folder: Package
        /// matches '&lt;theme&gt;.tssp' files and Xml matches '&lt;theme&gt;XML' folders.
        /// </summary>
        protected enum ThemeSourceKind
        {
            Package = 0,
            Xml = 1
        }
    }
}
