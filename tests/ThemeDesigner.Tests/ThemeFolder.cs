/*
 * Gives each runner test its own temporary root folder with an "in" folder. The named Data files
 * are copied into it, and Write adds files made up inside a test. The static Load and Sheet
 * helpers read a theme file and pick a control's style sheet. Dispose deletes the whole root
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Telerik.WinControls;

namespace ThemeDesigner.Tests
{
    /// <summary>A temporary folder with an "in" folder holding copies of the hand-made theme files.</summary>
    internal sealed class ThemeFolder : IDisposable
    {
        public ThemeFolder(params string[] dataFiles)
        {
            // The GUID keeps tests that run in parallel from sharing a folder.
            this.Root = Path.Combine(Path.GetTempPath(), "ThemeDesignerTests", Guid.NewGuid().ToString("N"));
            this.Input = Path.Combine(this.Root, "in");
            Directory.CreateDirectory(this.Input);
            foreach (string file in dataFiles)
            {
                this.Copy(file, file);
            }
        }

        public string Root { get; }
        public string Input { get; }
        /// <summary>
        /// This folder is not created here; the runner is left to create it.
        /// </summary>
        public string Output => Path.Combine(this.Root, "out");

        public string Copy(string dataFile, string relativeTarget)
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", dataFile);
            string target = Path.Combine(this.Input, relativeTarget);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // Overwriting lets a test copy onto a file that already exists.
            File.Copy(source, target, true);
            return target;
        }

        public string Write(string relativeTarget, string content)
        {
            string target = Path.Combine(this.Input, relativeTarget);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllText(target, content);
            return target;
        }

        /// <summary>The input folder as a path relative to the current directory, as a user would type it.</summary>
        public string RelativeInput
        {
            get
            {
                // The trailing separator makes the current directory count as a folder. For
                // example, current directory C:\a and input C:\a\t\in give t\in.
                Uri current = new Uri(Environment.CurrentDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
                // Uri escapes characters such as spaces, so the relative path is unescaped and its
                // slashes turned back into the platform separator.
                return Uri.UnescapeDataString(current.MakeRelativeUri(new Uri(this.Input)).ToString()).Replace('/', Path.DirectorySeparatorChar);
            }
        }

        public static XmlTheme Load(string path)
        {
            // With no resolver, references to external resources in the XML are not fetched.
            using (XmlTextReader reader = new XmlTextReader(path) { XmlResolver = null })
            {
                return XmlTheme.LoadFromReader(reader);
            }
        }

        public static XmlStyleSheet Sheet(XmlTheme theme, string controlType)
        {
            // Takes the first registration with a relation for the control type. If none has one,
            // First throws InvalidOperationException.
            return (XmlStyleSheet)theme.BuilderRegistrations
                .First(r => r.StylesheetRelations.Any(rel => rel.ControlType == controlType))
                .BuilderData;
        }

        public void Dispose()
        {
            try
            {
                // An IOException, for example from a file still in use, leaves the folder behind
                // instead of failing the test.
                Directory.Delete(this.Root, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
