using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    partial class RainbowPaletteUserControl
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            tableLayoutPanel1 = new Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel();
            radLabel1 = new Telerik.WinControls.UI.RadLabel();
            radTrackBar1 = new RadTrackBarHue();
            radButtonReset = new Telerik.WinControls.UI.RadButton();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)radLabel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radTrackBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radButtonReset).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.Controls.Add(radLabel1, 0, 0);
            tableLayoutPanel1.Controls.Add(radTrackBar1, 0, 1);
            tableLayoutPanel1.Controls.Add(radButtonReset, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(261, 46);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // radLabel1
            // 
            radLabel1.Location = new System.Drawing.Point(3, 3);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new System.Drawing.Size(55, 18);
            radLabel1.TabIndex = 4;
            radLabel1.Text = "radLabel1";
            // 
            // radTrackBar1
            // 
            tableLayoutPanel1.SetColumnSpan(radTrackBar1, 2);
            radTrackBar1.Location = new System.Drawing.Point(3, 27);
            radTrackBar1.Maximum = 360F;
            radTrackBar1.Name = "radTrackBar1";
            radTrackBar1.Size = new System.Drawing.Size(255, 18);
            radTrackBar1.TabIndex = 5;
            ((Telerik.WinControls.UI.RadTrackBarElement)radTrackBar1.GetChildAt(0)).DrawFill = false;
            ((Telerik.WinControls.UI.RadTrackBarElement)radTrackBar1.GetChildAt(0)).DrawBackgroundImage = true;
            ((Telerik.WinControls.UI.RadTrackBarElement)radTrackBar1.GetChildAt(0)).ImageTransparentColor = System.Drawing.Color.Magenta;
            ((Telerik.WinControls.UI.RadTrackBarElement)radTrackBar1.GetChildAt(0)).MinSize = new System.Drawing.Size(100, 0);
            // 
            // radButtonReset
            // 
            radButtonReset.Dock = DockStyle.Right;
            radButtonReset.Location = new System.Drawing.Point(215, 4);
            radButtonReset.Name = "radButtonReset";
            radButtonReset.Size = new System.Drawing.Size(18, 18);
            radButtonReset.TabIndex = 6;
            radButtonReset.Text = "R";
            // 
            // RainbowPaletteUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(tableLayoutPanel1);
            Name = "RainbowPaletteUserControl";
            Size = new System.Drawing.Size(261, 46);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)radLabel1).EndInit();
            ((System.ComponentModel.ISupportInitialize)radTrackBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)radButtonReset).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private RadTrackBarHue radTrackBar1;
        private Telerik.WinControls.UI.RadButton radButtonReset;
    }
}
