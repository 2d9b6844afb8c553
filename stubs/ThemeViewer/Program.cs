// Stand-in for the control library's ThemeViewer program, which the designer's "Preview in
// ThemeViewer" starts from its own folder with the package it saved (folder and file name, or one
// path): it reads the package with the stand-in's TSSPThemeReader, registers the theme and shows a
// few stand-in controls in it.
using System;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace ThemeViewer
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: ThemeViewer <package.tssp> | <folder> <package file name>");
                return 1;
            }

            string path = args.Length > 1 ? Path.Combine(args[0], args[1]) : args[0];
            Theme theme;
            try
            {
                theme = new TSSPThemeReader(true).Read(path);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ThemeViewer: cannot read " + path + ": " + ex.Message);
                return 1;
            }

            ThemeRepository.Add(theme, true);
            Console.WriteLine("ThemeViewer: theme " + theme.Name + " (" + theme.StyleGroups.Count + " style groups) from " + path);

            Application.EnableVisualStyles();
            Application.Run(new ViewerForm(theme.Name));
            return 0;
        }
    }

    /// <summary>A window of plain stand-in controls, all in the viewed theme.</summary>
    internal class ViewerForm : RadForm
    {
        public ViewerForm(string themeName)
        {
            this.Text = "ThemeViewer - " + themeName;
            this.ClientSize = new System.Drawing.Size(320, 200);

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            panel.Controls.Add(new RadLabel { Text = "Theme: " + themeName, AutoSize = false, Width = 280 });
            panel.Controls.Add(new RadButton { Text = "RadButton", Width = 120 });
            panel.Controls.Add(new RadCheckBox { Text = "RadCheckBox", Width = 120 });
            panel.Controls.Add(new RadRadioButton { Text = "RadRadioButton", Width = 120 });
            panel.Controls.Add(new RadTextBox { Text = "RadTextBox", Width = 120 });
            this.Controls.Add(panel);

            ThemeResolutionService.ApplyThemeToControlTree(this, themeName);
        }
    }
}
