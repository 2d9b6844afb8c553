using VisualStyleBuilder.Design;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public partial class FillPrimitiveEditorControl
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;

        private GradientEditorControl gradientEditor;

        #endregion Fields

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gradientEditor = new Telerik.WinControls.GradientEditorControl();
            this.SuspendLayout();
            // 
            // gradientEditor
            // 
            this.gradientEditor.AutoSize = true;
            this.gradientEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientEditor.Location = new System.Drawing.Point(0, 0);
            this.gradientEditor.Name = "gradientEditor";
            this.gradientEditor.Size = new System.Drawing.Size(596, 309);
            this.gradientEditor.TabIndex = 0;
            //
            // FillPrimitiveEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gradientEditor);
            this.Name = "FillPrimitiveEditorControl";
            this.Size = new System.Drawing.Size(596, 309);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Methods
    }
}
