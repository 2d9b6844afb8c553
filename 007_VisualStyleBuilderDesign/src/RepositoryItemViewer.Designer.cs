namespace VisualStyleBuilder.Design
{
    partial class RepositoryItemViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox previewBox;
		private Telerik.WinControls.UI.RadGridView gridItemData;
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
            this.gridItemData = new Telerik.WinControls.UI.RadGridView();
            this.previewBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridItemData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItemData.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridItemData
            // 
            this.gridItemData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                            | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridItemData.Location = new System.Drawing.Point(12, 104);
            // 
            // gridItemData
            // 
            this.gridItemData.MasterTemplate.AllowDeleteRow = false;
            this.gridItemData.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridItemData.MasterTemplate.EnableGrouping = false;
            this.gridItemData.MasterTemplate.ShowFilteringRow = false;
            this.gridItemData.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridItemData.Name = "gridItemData";
            this.gridItemData.ReadOnly = true;
            this.gridItemData.Size = new System.Drawing.Size(406, 220);
            this.gridItemData.TabIndex = 1;
            // 
            // previewBox
            // 
            this.previewBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewBox.Location = new System.Drawing.Point(131, 12);
            this.previewBox.Name = "previewBox";
            this.previewBox.Size = new System.Drawing.Size(169, 76);
            this.previewBox.TabIndex = 0;
            this.previewBox.TabStop = false;
            // 
            // RepositoryItemViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 336);
            this.Controls.Add(this.gridItemData);
            this.Controls.Add(this.previewBox);
            this.Name = "RepositoryItemViewer";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Repository Item Info";
            ((System.ComponentModel.ISupportInitialize)(this.gridItemData.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItemData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
