namespace VisualStyleBuilder.Design
{
	partial class Office2019BlendDialog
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
			this.accentLabel = new Telerik.WinControls.UI.RadLabel();
			this.createPaletteButton = new Telerik.WinControls.UI.RadButton();
			this.modifyPaletteButton = new Telerik.WinControls.UI.RadButton();
			this.accentColorsDropDownList = new Telerik.WinControls.UI.RadDropDownList();
			this.cancelButton = new Telerik.WinControls.UI.RadButton();
			this.generateThemeButton = new Telerik.WinControls.UI.RadButton();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.accentLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.createPaletteButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modifyPaletteButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accentColorsDropDownList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.generateThemeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
			this.tableLayoutPanel1.Controls.Add(this.accentLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.createPaletteButton, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.modifyPaletteButton, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.accentColorsDropDownList, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 3, 4);
			this.tableLayoutPanel1.Controls.Add(this.generateThemeButton, 1, 4);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(317, 125);
			this.tableLayoutPanel1.TabIndex = 7;
			// 
			// accentLabel
			// 
			this.accentLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.accentLabel.AutoSize = false;
			this.tableLayoutPanel1.SetColumnSpan(this.accentLabel, 2);
			this.accentLabel.Location = new System.Drawing.Point(3, 14);
			this.accentLabel.Name = "accentLabel";
			this.accentLabel.Size = new System.Drawing.Size(152, 26);
			this.accentLabel.TabIndex = 3;
			this.accentLabel.Text = "Accent color";
			this.accentLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// createPaletteButton
			// 
			this.createPaletteButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.createPaletteButton, 2);
			this.createPaletteButton.Location = new System.Drawing.Point(3, 47);
			this.createPaletteButton.Name = "createPaletteButton";
			this.createPaletteButton.Size = new System.Drawing.Size(152, 24);
			this.createPaletteButton.TabIndex = 6;
			this.createPaletteButton.Text = "Create new palette";
			this.createPaletteButton.Click += new System.EventHandler(this.CreatePaletteButton_Click);
			// 
			// modifyPaletteButton
			// 
			this.modifyPaletteButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.modifyPaletteButton, 2);
			this.modifyPaletteButton.Location = new System.Drawing.Point(161, 47);
			this.modifyPaletteButton.Name = "modifyPaletteButton";
			this.modifyPaletteButton.Size = new System.Drawing.Size(153, 24);
			this.modifyPaletteButton.TabIndex = 7;
			this.modifyPaletteButton.Text = "Modify selected palette";
			this.modifyPaletteButton.Click += new System.EventHandler(this.ModifyPaletteButton_Click);
			// 
			// accentColorsDropDownList
			// 
			this.accentColorsDropDownList.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.accentColorsDropDownList, 2);
			this.accentColorsDropDownList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.accentColorsDropDownList.Location = new System.Drawing.Point(161, 17);
			this.accentColorsDropDownList.Name = "accentColorsDropDownList";
			this.accentColorsDropDownList.Size = new System.Drawing.Size(153, 20);
			this.accentColorsDropDownList.SortStyle = Telerik.WinControls.Enumerations.SortStyle.None;
			this.accentColorsDropDownList.TabIndex = 5;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.cancelButton.Location = new System.Drawing.Point(205, 96);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(109, 24);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// generateThemeButton
			// 
			this.generateThemeButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.generateThemeButton, 2);
			this.generateThemeButton.Location = new System.Drawing.Point(89, 96);
			this.generateThemeButton.Name = "generateThemeButton";
			this.generateThemeButton.Size = new System.Drawing.Size(110, 24);
			this.generateThemeButton.TabIndex = 2;
			this.generateThemeButton.Text = "Generate theme";
			this.generateThemeButton.Click += new System.EventHandler(this.GenerateThemeButton_Click);
			// 
			// Office2019BlendDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(317, 125);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Office2019BlendDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.Text = "Office 2019 Blend Dialog";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.accentLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.createPaletteButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modifyPaletteButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accentColorsDropDownList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.generateThemeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		private Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel tableLayoutPanel1;
		private Telerik.WinControls.UI.RadLabel accentLabel;
		private Telerik.WinControls.UI.RadButton createPaletteButton;
		private Telerik.WinControls.UI.RadButton modifyPaletteButton;
		public Telerik.WinControls.UI.RadDropDownList accentColorsDropDownList;
		private Telerik.WinControls.UI.RadButton cancelButton;
		private Telerik.WinControls.UI.RadButton generateThemeButton;
	}
}
