// Stand-in for the color box of the control library's Telerik.WinControls namespace: a box showing
// a color; a click opens a color dialog and a chosen color becomes the box's BackColor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>A dialog that picks a color.</summary>
    public interface IRadColorDialog
    {
        Color SelectedColor { get; set; }
    }

    public partial class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color selectedColor) { this.SelectedColor = selectedColor; }
        public Color SelectedColor { get; }
    }

    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs args);

    public partial class ColorDialogEventArgs : EventArgs
    {
        public ColorDialogEventArgs(IRadColorDialog dialog) { this.Dialog = dialog; }
        public IRadColorDialog Dialog { get; }
    }

    public delegate void ColorDialogCreatedEventHandler(object sender, ColorDialogEventArgs args);

    public partial class ColorBox : UserControl
    {
        public event ColorChangedEventHandler ColorChanged;
        public event ColorDialogCreatedEventHandler ColorDialogCreated;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorBoxDialog dialog = new ColorBoxDialog())
            {
                dialog.SelectedColor = this.BackColor;
                this.ColorDialogCreated?.Invoke(this, new ColorDialogEventArgs(dialog));
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.SelectedColor != this.BackColor)
                {
                    this.BackColor = dialog.SelectedColor;
                    this.ColorChanged?.Invoke(this, new ColorChangedEventArgs(this.BackColor));
                }
            }
        }

        /// <summary>A small form around the system color chooser, opened as soon as the form shows.</summary>
        private sealed class ColorBoxDialog : Form, IRadColorDialog
        {
            public ColorBoxDialog()
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.ShowInTaskbar = false;
                this.Size = new Size(1, 1);
                this.StartPosition = FormStartPosition.CenterParent;
            }

            public Color SelectedColor { get; set; }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                using (ColorDialog chooser = new ColorDialog { Color = this.SelectedColor, FullOpen = true })
                {
                    this.DialogResult = chooser.ShowDialog(this);
                    this.SelectedColor = chooser.Color;
                }
            }
        }
    }
}
