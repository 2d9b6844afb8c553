// Stand-in for the task dialog buttons of Telerik.WinControls.UI: command buttons (OK and Cancel
// made anew on each use) and command links with a description; the flags say whether the button is
// enabled and whether a click closes the dialog.
namespace Telerik.WinControls.UI
{
    public partial class RadTaskDialogButton : RadButtonElement
    {
        public RadTaskDialogButton()
        {
        }

        public RadTaskDialogButton(string text, bool enabled, bool allowCloseDialog)
        {
            this.Text = text;
            this.Enabled = enabled;
            this.AllowCloseDialog = allowCloseDialog;
        }

        /// <summary>A new OK button, enabled, closing the dialog.</summary>
        public static RadTaskDialogButton OK => new RadTaskDialogButton("OK", true, true);

        /// <summary>A new Cancel button, enabled, closing the dialog.</summary>
        public static RadTaskDialogButton Cancel => new RadTaskDialogButton("Cancel", true, true);

        public bool AllowCloseDialog { get; set; }
    }

    public partial class RadTaskDialogCommandLinkButton : RadButtonElement
    {
        public RadTaskDialogCommandLinkButton()
        {
            this.DescriptionElement = this.AddPart(new LightVisualElement());
        }

        public RadTaskDialogCommandLinkButton(string text, string descriptionText, bool enabled, bool allowCloseDialog) : this()
        {
            this.Text = text;
            this.DescriptionText = descriptionText;
            this.Enabled = enabled;
            this.AllowCloseDialog = allowCloseDialog;
        }

        /// <summary>The element showing the description under the text.</summary>
        public LightVisualElement DescriptionElement { get; }

        public string DescriptionText
        {
            get { return this.DescriptionElement.Text; }
            set { this.DescriptionElement.Text = value; }
        }

        public bool AllowCloseDialog { get; set; }
    }
}
