namespace VisualStyleBuilder.Design
{
    partial class RepositoryExtractorForm
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Telerik.WinControls.UI.RadLabel labelResultInfo;
		private Telerik.WinControls.UI.RadTextBox txtThemeLocation;
		private Telerik.WinControls.UI.RadButton btnBrowse;
		private Telerik.WinControls.UI.RadGridView gridExtractedItems;
		private System.Windows.Forms.OpenFileDialog openThemeFilesDialog;
		private Telerik.WinControls.UI.RadCheckBox selectAllCheckBox;
		private Telerik.WinControls.UI.RadButton btnSave;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private Telerik.WinControls.UI.RadLabel labelOldThemeResource;
		private Telerik.WinControls.UI.RadCheckBox checkGroupByType;
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
			this.labelResultInfo = new Telerik.WinControls.UI.RadLabel();
			this.txtThemeLocation = new Telerik.WinControls.UI.RadTextBox();
			this.btnBrowse = new Telerik.WinControls.UI.RadButton();
			this.gridExtractedItems = new Telerik.WinControls.UI.RadGridView();
			this.openThemeFilesDialog = new System.Windows.Forms.OpenFileDialog();
			this.selectAllCheckBox = new Telerik.WinControls.UI.RadCheckBox();
			this.btnSave = new Telerik.WinControls.UI.RadButton();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.labelOldThemeResource = new Telerik.WinControls.UI.RadLabel();
			this.checkGroupByType = new Telerik.WinControls.UI.RadCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.labelResultInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThemeLocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExtractedItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExtractedItems.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectAllCheckBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelOldThemeResource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkGroupByType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// labelResultInfo
			// 
			this.labelResultInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelResultInfo.AutoSize = false;
			this.labelResultInfo.Location = new System.Drawing.Point(13, 351);
			this.labelResultInfo.Name = "labelResultInfo";
			// 
			// 
			// 
			this.labelResultInfo.RootElement.StretchHorizontally = true;
			this.labelResultInfo.RootElement.StretchVertically = true;
			this.labelResultInfo.Size = new System.Drawing.Size(420, 32);
			this.labelResultInfo.TabIndex = 0;
			this.labelResultInfo.TextWrap = true;
			// 
			// txtThemeLocation
			// 
			this.txtThemeLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtThemeLocation.Location = new System.Drawing.Point(13, 33);
			this.txtThemeLocation.Name = "txtThemeLocation";
			this.txtThemeLocation.ReadOnly = true;
			this.txtThemeLocation.Size = new System.Drawing.Size(546, 20);
			this.txtThemeLocation.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(565, 33);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(80, 20);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "Browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// gridExtractedItems
			// 
			this.gridExtractedItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gridExtractedItems.Location = new System.Drawing.Point(13, 94);
			// 
			// gridExtractedItems
			// 
			this.gridExtractedItems.MasterTemplate.AllowAddNewRow = false;
			this.gridExtractedItems.MasterTemplate.AllowRowResize = false;
			this.gridExtractedItems.MasterTemplate.EnableSorting = false;
			this.gridExtractedItems.MasterTemplate.ShowColumnHeaders = false;
			this.gridExtractedItems.MasterTemplate.ShowFilteringRow = false;
			this.gridExtractedItems.MasterTemplate.ShowRowHeaderColumn = false;
			this.gridExtractedItems.Name = "gridExtractedItems";
			this.gridExtractedItems.ShowGroupPanel = false;
			this.gridExtractedItems.Size = new System.Drawing.Size(632, 251);
			this.gridExtractedItems.TabIndex = 3;
			// 
			// openThemeFilesDialog
			// 
			this.openThemeFilesDialog.Filter = "Xml Files|*.xml|All files|*.*";
			this.openThemeFilesDialog.Multiselect = true;
			// 
			// selectAllCheckBox
			// 
			this.selectAllCheckBox.AutoSize = true;
			this.selectAllCheckBox.Location = new System.Drawing.Point(13, 70);
			this.selectAllCheckBox.Name = "selectAllCheckBox";
			this.selectAllCheckBox.Size = new System.Drawing.Size(65, 14);
			this.selectAllCheckBox.TabIndex = 4;
			this.selectAllCheckBox.Text = "Select All";
			this.selectAllCheckBox.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnSelectAllCheckBox_ToggleStateChanged);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(439, 351);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 32);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.OnBtnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(545, 351);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.OnBtnCancel_Click);
			// 
			// labelOldThemeResource
			// 
			this.labelOldThemeResource.Location = new System.Drawing.Point(13, 13);
			this.labelOldThemeResource.Name = "labelOldThemeResource";
			this.labelOldThemeResource.Size = new System.Drawing.Size(139, 14);
			this.labelOldThemeResource.TabIndex = 0;
			this.labelOldThemeResource.Text = "Select old theme resource:";
			this.labelOldThemeResource.TextWrap = true;
			// 
			// checkGroupByType
			// 
			this.checkGroupByType.AutoSize = true;
			this.checkGroupByType.Location = new System.Drawing.Point(84, 70);
			this.checkGroupByType.Name = "checkGroupByType";
			this.checkGroupByType.Size = new System.Drawing.Size(94, 14);
			this.checkGroupByType.TabIndex = 4;
			this.checkGroupByType.Text = "Group By Type";
			this.checkGroupByType.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnGroupByType_ToggleStateChanged);
			// 
			// RepositoryExtractorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(657, 395);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.checkGroupByType);
			this.Controls.Add(this.selectAllCheckBox);
			this.Controls.Add(this.gridExtractedItems);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtThemeLocation);
			this.Controls.Add(this.labelOldThemeResource);
			this.Controls.Add(this.labelResultInfo);
			this.Name = "RepositoryExtractorForm";
			// 
			// 
			// 
			this.RootElement.ApplyShapeToControl = true;
			this.Text = "Extract Repository Items";
			((System.ComponentModel.ISupportInitialize)(this.labelResultInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtThemeLocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExtractedItems.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExtractedItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectAllCheckBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelOldThemeResource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkGroupByType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion
    }
}
