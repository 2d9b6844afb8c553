/*
 * Binds general options to the VsbSettings object held by the base page. InitializeFromSettings
 * copies the stored values into the checkboxes and the spin editor, and each control's change
 * handler writes its new value straight back. The auto-recovery interval is stored in milliseconds
 * but shown in minutes, so it is divided by 60000 on load and multiplied by 60000 on change.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
	public partial class VsbGeneralSettings : VsbSettingsPage
	{
		/// <summary>
		/// Builds the controls only, with no settings passed to the base and no page Text set.
		/// </summary>
		public VsbGeneralSettings()
		{
			InitializeComponent();
		}

		public VsbGeneralSettings(VsbSettings settings) : base(settings)
		{
			InitializeComponent();

			// The dialog lists this page under its Text.
			this.Text = "General";
		}

		protected override void InitializeFromSettings()
		{
			base.InitializeFromSettings();

			reflectionCheck.Checked = Settings.UseReflectionOnPreviewImages;
			cbLockItemKeyAndName.Checked = Settings.LockItemNameAndKey;
            this.radCheckBoxSaveAutoRecovertData.Checked = this.Settings.SaveAutoRecoveryData;
            this.radCheckBoxDeleteRepositoryConfirmDialog.Checked=this.Settings.ShowDeleteRepositoryConfirmationDialog;
            // Integer division drops partial minutes: 90000 ms shows as 1.
            this.radSpinEditorSaveAutoRecoveryData.Value = this.Settings.SaveAutoRecoveryDataInterval / 60000;
		}

        private void reflectionCheck_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.Settings.UseReflectionOnPreviewImages = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
        }

        private void cbLockItemKeyAndName_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.Settings.LockItemNameAndKey = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
        }

        private void radCheckBoxSaveAutoRecovertData_CheckStateChanged(object sender, EventArgs e)
        {
            this.Settings.SaveAutoRecoveryData = this.radCheckBoxSaveAutoRecovertData.Checked;
        }

        private void radSpinEditorSaveAutoRecoveryData_ValueChanged(object sender, EventArgs e)
        {
            // Example: 5 minutes becomes 300000 ms. The cast drops any fraction before scaling.
            this.Settings.SaveAutoRecoveryDataInterval = (int)radSpinEditorSaveAutoRecoveryData.Value* 60000;
        }

        private void radCheckBoxDeleteRepositoryConfirmDialog_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Reads the checkbox's own Checked state rather than the event's ToggleState.
            this.Settings.ShowDeleteRepositoryConfirmationDialog = this.radCheckBoxDeleteRepositoryConfirmDialog.Checked;
        }
	}
}
