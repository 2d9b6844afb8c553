/*
 * Shows a modal choice of repository item type and reports the Tag string of the switched-on radio
 * button. The optional allowed-types string enables or disables each option.
 * SelectedRepositoryItemType reads the choice after the dialog closes. Create and Cancel set the
 * DialogResult, and Enter is routed to Create.
 */
using System;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    using System.Windows.Forms;

    public partial class RepositoryItemTypeDialog : Telerik.WinControls.UI.RadForm
    {
        public RepositoryItemTypeDialog()
        {
            this.InitializeComponent();

            // This must follow InitializeComponent, which creates btnCreate and btnCancel.
            // ProcessDialogKey relies on AcceptButton being set.
            this.AcceptButton = this.btnCreate as System.Windows.Forms.IButtonControl;
            this.CancelButton = this.btnCancel as System.Windows.Forms.IButtonControl;
        }

        public RepositoryItemTypeDialog(string commaSeparatedAllowedTypes)
        {
            this.InitializeComponent();

            // This runs after InitializeComponent, so it overrides the designer default that has
            // Fill switched on.
            this.ProcessAllowedTypes(commaSeparatedAllowedTypes);

            this.AcceptButton = this.btnCreate as System.Windows.Forms.IButtonControl;
            this.CancelButton = this.btnCancel as System.Windows.Forms.IButtonControl;
        }

        public string SelectedRepositoryItemType
        {
            get
            {
                return this.GetSelectedType();
            }
        }

        /// <summary>
        /// Each option is enabled only if SupportsRepositoryOption accepts its Tag name. For
        /// example, "Gradient" maps to Fill. Six of the buttons are also switched On when enabled
        /// and Off when disabled, so a disallowed Fill loses its default On state. Layout and
        /// ImageShape only have their Enabled flag set here.
        /// </summary>
        private void ProcessAllowedTypes(string types)
        {
            this.radioShapeItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Shape");
            this.radioShapeItem.ToggleState = this.radioShapeItem.Enabled ?
                Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radioLayoutItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Layout");
            this.imageShapeButton.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "ImageShape");
            this.radioBorderItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Border");
            this.radioBorderItem.ToggleState = this.radioBorderItem.Enabled ?
                Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radioTextItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Text");
            this.radioTextItem.ToggleState = this.radioTextItem.Enabled ?
                Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radioFillItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Gradient");
            this.radioFillItem.ToggleState = this.radioFillItem.Enabled ?
                Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radioArrowItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Arrow");
            this.radioArrowItem.ToggleState = this.radioArrowItem.Enabled ?
                Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radioImageItem.Enabled = ElementRepositoryOptions.SupportsRepositoryOption(types, "Image");
            this.radioImageItem.ToggleState = this.radioImageItem.Enabled ?
                Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
        }

        private string GetSelectedType()
        {
            // Controls are checked in the order InitializeComponent added them: ImageShape,
            // Layout, Shape, Arrow, Image, Text, Border, then Fill. If several report On, the
            // earliest in that order wins.
            foreach (Control c in this.Controls)
            {
                if (c is Telerik.WinControls.UI.RadToggleButton)
                {
                    Telerik.WinControls.UI.RadToggleButton checkBox = c as Telerik.WinControls.UI.RadToggleButton;

                    if (checkBox.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                    {
                        return checkBox.Tag.ToString();
                    }
                }
            }

            // If no toggle button is On, the result is "Gradient", the Fill option's Tag.
            return "Gradient";
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Enter also counts as Return.
            // The key still reaches the base handler afterwards.
            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                this.AcceptButton.PerformClick();
            }

            return base.ProcessDialogKey(keyData);
        }
    }
}
