namespace VisualStyleBuilder.Design
{
	partial class VsbSettingsDialog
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
			this.propertyPagesList = new Telerik.WinControls.UI.RadListControl();
			this.contentPanel = new System.Windows.Forms.Panel();
			this.buttonsPanel = new System.Windows.Forms.Panel();
			this.okButton = new Telerik.WinControls.UI.RadButton();
			this.cancelButton = new Telerik.WinControls.UI.RadButton();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.propertyPagesList)).BeginInit();
			this.buttonsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// propertyPagesList
			// 
			this.propertyPagesList.Dock = System.Windows.Forms.DockStyle.Left;
			this.propertyPagesList.ItemHeight = 25;
			this.propertyPagesList.Location = new System.Drawing.Point(0, 0);
			this.propertyPagesList.Name = "propertyPagesList";
			this.propertyPagesList.Size = new System.Drawing.Size(170, 321);
			this.propertyPagesList.TabIndex = 0;
			this.propertyPagesList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.propertyPagesList_SelectedIndexChanged);
			// 
			// contentPanel
			// 
			this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentPanel.Location = new System.Drawing.Point(170, 0);
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(453, 321);
			this.contentPanel.TabIndex = 1;
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Controls.Add(this.label1);
			this.buttonsPanel.Controls.Add(this.okButton);
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 321);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(623, 40);
			this.buttonsPanel.TabIndex = 2;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(464, 10);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(74, 24);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "&OK";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(544, 10);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(74, 24);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "&Cancel";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(615, 2);
			this.label1.TabIndex = 2;
			// 
			// VsbSettingsDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(623, 361);
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.propertyPagesList);
			this.Controls.Add(this.buttonsPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VsbSettingsDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.Text = "Edit Visual Style Builder Settings";
			((System.ComponentModel.ISupportInitialize)(this.propertyPagesList)).EndInit();
			this.buttonsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Telerik.WinControls.UI.RadListControl propertyPagesList;
		private System.Windows.Forms.Panel contentPanel;
		private System.Windows.Forms.Panel buttonsPanel;
		private Telerik.WinControls.UI.RadButton okButton;
		private Telerik.WinControls.UI.RadButton cancelButton;
		private System.Windows.Forms.Label label1;
	}
}
