using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VisualStyleBuilder.Design;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Designer.Tests
{
    /// <summary>
    /// A designer as the program starts it: a new application facade and main window, with a
    /// configuration folder of its own; and answers for the modal windows a command opens.
    /// </summary>
    public sealed class DesignerSession : IDisposable
    {
        /// <param name="configFolder">The configuration folder of an earlier session, for a designer started again by the same user.</param>
        public DesignerSession(string configFolder = null)
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "DesignerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);
            this.ConfigFolder = configFolder ?? Path.Combine(this.Folder, "config");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this.ConfigFolder);
            // Mono's file dialog opens on the user's desktop folder and refuses a typed name while that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.DoNotVerify));
            VSBApplication.RecreateInstance();
            this.View = VSBApplication.Instance.View;
            this.View.Show();
            Application.DoEvents();
        }

        /// <summary>A folder of the session's own for theme files.</summary>
        public string Folder { get; }

        /// <summary>The user's configuration folder (XDG_CONFIG_HOME) the designer keeps its files under.</summary>
        public string ConfigFolder { get; }

        public VsbMainForm View { get; }

        public VSBApplication App => VSBApplication.Instance;

        /// <summary>Runs a command as the main form's menu runs it.</summary>
        public bool Run(CommandID id, object context = null)
        {
            bool done = this.App.CommandManager.ExecuteCommand(id, context);
            Application.DoEvents();
            return done;
        }

        /// <summary>
        /// Answers the next modal window of type T (a message box, a file dialog, a designer
        /// dialog) once it has shown for the settle time: the answer fills it in and returns the
        /// result that closes it.
        /// </summary>
        public static void Answer<T>(Func<T, DialogResult> answer, int settleMilliseconds = 0) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            DateTime? seen = null;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
                seen = form == null ? null : seen ?? DateTime.UtcNow;
                if (form == null || DateTime.UtcNow - seen < TimeSpan.FromMilliseconds(settleMilliseconds))
                {
                    return;
                }

                timer.Dispose();
                form.DialogResult = answer(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with the result; returns the box's text once it has shown.</summary>
        /// <param name="settleMilliseconds">More than a file dialog's, for a box that comes after one.</param>
        public static Func<string> AnswerMessageBox(DialogResult result, int settleMilliseconds = 0)
        {
            string text = null;
            Answer<Form>(form =>
            {
                text = MessageBoxText(form);
                return result;
            }, settleMilliseconds);
            return () => text;
        }

        /// <summary>A message box's caption and text: Mono's box draws its text, which it keeps in a field of its own.</summary>
        internal static string MessageBoxText(Form box) =>
            box.Text + " " + string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));

        /// <summary>
        /// Answers the next open or save dialog with the file names, as a user types them into it,
        /// once Mono's dialog has filled its folder view (its filling thread must not outlive it).
        /// </summary>
        public static void AnswerFileDialog(params string[] fileNames)
        {
            Answer<Form>(form =>
            {
                ComboBox name = Descendants(form).OfType<ComboBox>().First(c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = fileNames.Length == 1 ? fileNames[0] : string.Join(" ", fileNames.Select(f => "\"" + f + "\""));
                ((Button)form.AcceptButton).PerformClick();
                return form.DialogResult;
            }, 1000);
        }

        /// <summary>A window's controls and theirs, depth first.</summary>
        internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent) =>
            Telerik.WinControls.ControlHelper.EnumChildControls(parent, true);

        public void Dispose()
        {
            if (!this.View.IsDisposed)
            {
                this.App.StorageManager.ThemeModified = false;
                this.View.Close();
                Application.DoEvents();
            }

            // The library's theme repository outlives the designer: the next session's designer
            // would take over this one's working theme, its style groups and repository items.
            Telerik.WinControls.ThemeResolutionService.RemoveThemeRegistration("VSB_Preview_Theme");
        }
    }
}
