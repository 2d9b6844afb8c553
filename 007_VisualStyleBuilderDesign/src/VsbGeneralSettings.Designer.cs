namespace VisualStyleBuilder.Design
{
	partial class VsbGeneralSettings
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.reflectionCheck = new Telerik.WinControls.UI.RadCheckBox();
            this.cbLockItemKeyAndName = new Telerik.WinControls.UI.RadCheckBox();
            this.radCheckBoxSaveAutoRecovertData = new Telerik.WinControls.UI.RadCheckBox();
            this.radSpinEditorSaveAutoRecoveryData = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radCheckBoxDeleteRepositoryConfirmDialog = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.reflectionCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLockItemKeyAndName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxSaveAutoRecovertData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditorSaveAutoRecoveryData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxDeleteRepositoryConfirmDialog)).BeginInit();
            this.SuspendLayout();
            // 
            // reflectionCheck
            // 
            this.reflectionCheck.Location = new System.Drawing.Point(8, 8);
            this.reflectionCheck.Name = "reflectionCheck";
            this.reflectionCheck.Size = new System.Drawing.Size(199, 18);
            this.reflectionCheck.TabIndex = 0;
            this.reflectionCheck.Text = "Enable Reflection in Preview Images";
            this.reflectionCheck.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.reflectionCheck_ToggleStateChanged);
            // 
            // cbLockItemKeyAndName
            // 
            this.cbLockItemKeyAndName.Location = new System.Drawing.Point(8, 33);
            this.cbLockItemKeyAndName.Name = "cbLockItemKeyAndName";
            this.cbLockItemKeyAndName.Size = new System.Drawing.Size(141, 18);
            this.cbLockItemKeyAndName.TabIndex = 1;
            this.cbLockItemKeyAndName.Text = "Lock item key and name";
            this.cbLockItemKeyAndName.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.cbLockItemKeyAndName_ToggleStateChanged);
            // 
            // radCheckBoxSaveAutoRecovertData
            // 
            this.radCheckBoxSaveAutoRecovertData.Location = new System.Drawing.Point(8, 57);
            this.radCheckBoxSaveAutoRecovertData.Name = "radCheckBoxSaveAutoRecovertData";
            this.radCheckBoxSaveAutoRecovertData.Size = new System.Drawing.Size(202, 18);
            this.radCheckBoxSaveAutoRecovertData.TabIndex = 2;
            this.radCheckBoxSaveAutoRecovertData.Text = "Save AutoRecover information every";
            this.radCheckBoxSaveAutoRecovertData.CheckStateChanged += new System.EventHandler(this.radCheckBoxSaveAutoRecovertData_CheckStateChanged);
            // 
            // radSpinEditorSaveAutoRecoveryData
            // 
            this.radSpinEditorSaveAutoRecoveryData.Location = new System.Drawing.Point(216, 56);
            this.radSpinEditorSaveAutoRecoveryData.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.radSpinEditorSaveAutoRecoveryData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.radSpinEditorSaveAutoRecoveryData.Name = "radSpinEditorSaveAutoRecoveryData";
            this.radSpinEditorSaveAutoRecoveryData.Size = new System.Drawing.Size(48, 20);
            this.radSpinEditorSaveAutoRecoveryData.TabIndex = 3;
            this.radSpinEditorSaveAutoRecoveryData.TabStop = false;
            this.radSpinEditorSaveAutoRecoveryData.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.radSpinEditorSaveAutoRecoveryData.ValueChanged += new System.EventHandler(this.radSpinEditorSaveAutoRecoveryData_ValueChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(270, 57);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(55, 18);
            this.radLabel1.TabIndex = 4;
            this.radLabel1.Text = "minute(s).";
            // 
            // radCheckBoxDeleteRepositoryConfirmDialog
            // 
            this.radCheckBoxDeleteRepositoryConfirmDialog.Location = new System.Drawing.Point(8, 82);
            this.radCheckBoxDeleteRepositoryConfirmDialog.Name = "radCheckBoxDeleteRepositoryConfirmDialog";
            this.radCheckBoxDeleteRepositoryConfirmDialog.Size = new System.Drawing.Size(284, 18);
            this.radCheckBoxDeleteRepositoryConfirmDialog.TabIndex = 5;
            this.radCheckBoxDeleteRepositoryConfirmDialog.Text = "Show confirmation dialog when deleting repositories";
            this.radCheckBoxDeleteRepositoryConfirmDialog.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radCheckBoxDeleteRepositoryConfirmDialog_ToggleStateChanged);
            // 
            // VsbGeneralSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radCheckBoxDeleteRepositoryConfirmDialog);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radSpinEditorSaveAutoRecoveryData);
            this.Controls.Add(this.radCheckBoxSaveAutoRecovertData);
            this.Controls.Add(this.cbLockItemKeyAndName);
            this.Controls.Add(this.reflectionCheck);
            this.Name = "VsbGeneralSettings";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(456, 313);
            ((System.ComponentModel.ISupportInitialize)(this.reflectionCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLockItemKeyAndName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxSaveAutoRecovertData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSpinEditorSaveAutoRecoveryData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxDeleteRepositoryConfirmDialog)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private Telerik.WinControls.UI.RadCheckBox reflectionCheck;
        private Telerik.WinControls.UI.RadCheckBox cbLockItemKeyAndName;
        private Telerik.WinControls.UI.RadCheckBox radCheckBoxSaveAutoRecovertData;
        private Telerik.WinControls.UI.RadSpinEditor radSpinEditorSaveAutoRecoveryData;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadCheckBox radCheckBoxDeleteRepositoryConfirmDialog;

    }
}
