using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
namespace VisualStyleBuilder.Design
{
    partial class ResolveRepositoryItemConflictsForm
    {
        private System.ComponentModel.IContainer components = null;
        private RadGridView gridConflicts;
        private RadButton btnResolve;
        private RadLabel labelConflicts;
        private RadRadioButton radioSkipConflictingItems;
        private RadRadioButton radioOverrideDestinationConflicting;
        private RadRadioButton radioOverrideAll;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResolveRepositoryItemConflictsForm));
            this.gridConflicts = new Telerik.WinControls.UI.RadGridView();
            this.btnResolve = new Telerik.WinControls.UI.RadButton();
            this.labelConflicts = new Telerik.WinControls.UI.RadLabel();
            this.radioSkipConflictingItems = new Telerik.WinControls.UI.RadRadioButton();
            this.radioOverrideDestinationConflicting = new Telerik.WinControls.UI.RadRadioButton();
            this.radioOverrideAll = new Telerik.WinControls.UI.RadRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridConflicts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConflicts.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResolve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConflicts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSkipConflictingItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioOverrideDestinationConflicting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioOverrideAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridConflicts
            // 
            this.gridConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridConflicts.Location = new System.Drawing.Point(12, 223);
            // 
            // ResolveRepositoryItemConflictsForm.gridConflicts.MasterTemplate
            // 
            this.gridConflicts.MasterTemplate.AllowAddNewRow = false;
            this.gridConflicts.MasterTemplate.AllowDeleteRow = false;
            this.gridConflicts.MasterTemplate.AllowDragToGroup = false;
            this.gridConflicts.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridConflicts.MasterTemplate.EnableGrouping = false;
            this.gridConflicts.MasterTemplate.EnableSorting = false;
            this.gridConflicts.MasterTemplate.ShowFilteringRow = false;
            this.gridConflicts.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridConflicts.Name = "gridConflicts";
            this.gridConflicts.Size = new System.Drawing.Size(568, 241);
            this.gridConflicts.TabIndex = 0;
            this.gridConflicts.CellValueChanged += new Telerik.WinControls.UI.GridViewCellEventHandler(this.OnGridConflictingItems_ValueChanged);
            this.gridConflicts.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.OnGridConflictingItems_CellValidating);
            // 
            // btnResolve
            // 
            this.btnResolve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResolve.Location = new System.Drawing.Point(494, 470);
            this.btnResolve.Name = "btnResolve";
            this.btnResolve.Size = new System.Drawing.Size(86, 24);
            this.btnResolve.TabIndex = 1;
            this.btnResolve.Text = "&Ok";
            this.btnResolve.Click += new System.EventHandler(this.btnResolve_Click);
            // 
            // labelConflicts
            // 
            this.labelConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConflicts.AutoSize = false;
            this.labelConflicts.Location = new System.Drawing.Point(12, 12);
            this.labelConflicts.Name = "labelConflicts";
            this.labelConflicts.RootElement.StretchHorizontally = true;
            this.labelConflicts.RootElement.StretchVertically = true;
            this.labelConflicts.Size = new System.Drawing.Size(568, 108);
            this.labelConflicts.TabIndex = 2;
            this.labelConflicts.Text = resources.GetString("labelConflicts.Text");
            this.labelConflicts.TextWrap = true;
            // 
            // radioSkipConflictingItems
            // 
            this.radioSkipConflictingItems.AutoSize = true;
            this.radioSkipConflictingItems.Location = new System.Drawing.Point(12, 126);
            this.radioSkipConflictingItems.Name = "radioSkipConflictingItems";
            this.radioSkipConflictingItems.Size = new System.Drawing.Size(282, 16);
            this.radioSkipConflictingItems.TabIndex = 3;
            this.radioSkipConflictingItems.Text = "Do not add conflicting items in destination repository";
            this.radioSkipConflictingItems.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // radioOverrideDestinationConflicting
            // 
            this.radioOverrideDestinationConflicting.AutoSize = true;
            this.radioOverrideDestinationConflicting.Location = new System.Drawing.Point(12, 148);
            this.radioOverrideDestinationConflicting.Name = "radioOverrideDestinationConflicting";
            this.radioOverrideDestinationConflicting.Size = new System.Drawing.Size(455, 17);
            this.radioOverrideDestinationConflicting.TabIndex = 3;
            this.radioOverrideDestinationConflicting.Text = "<html>Override destination repository items (conflicts in the source repository <" +
    "em>must </em>be resolved)</html>";
            // 
            // radioOverrideAll
            // 
            this.radioOverrideAll.Location = new System.Drawing.Point(12, 171);
            this.radioOverrideAll.MaximumSize = new System.Drawing.Size(550, 0);
            this.radioOverrideAll.Name = "radioOverrideAll";
            this.radioOverrideAll.Size = new System.Drawing.Size(550, 46);
            this.radioOverrideAll.RootElement.MaxSize = new System.Drawing.Size(550, 0);
            this.radioOverrideAll.TabIndex = 3;
            this.radioOverrideAll.TextWrap = true;
            this.radioOverrideAll.Text = "<html>Override source and destination repository items (items are overriden withou" +
    "t conflict resolving based on the 'last-item-wins' principle)</html>";
            ((RadRadioButtonElement)this.radioOverrideAll.GetChildAt(0)).Text = "<html>Override source and destination repository items (items are overriden withou" +
    "t conflict resolving based on the 'last-item-wins' principle)</html>";
            this.radioOverrideAll.GetChildAt(0).GetChildAt(1).GetChildAt(0).Alignment = System.Drawing.ContentAlignment.BottomLeft;
            ((TextPrimitive)this.radioOverrideAll.GetChildAt(0).GetChildAt(1).GetChildAt(0).GetChildAt(0)).TextWrap = true;
            this.radioOverrideAll.GetChildAt(0).GetChildAt(1).GetChildAt(0).GetChildAt(0).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radioOverrideAll.GetChildAt(0).GetChildAt(1).GetChildAt(1).Margin = new System.Windows.Forms.Padding(0,0,0,31);
            this.radioOverrideAll.GetChildAt(0).GetChildAt(1).GetChildAt(1).ShouldPaint = true;
            // 
            // ResolveRepositoryItemConflictsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 506);
            this.Controls.Add(this.radioOverrideAll);
            this.Controls.Add(this.radioOverrideDestinationConflicting);
            this.Controls.Add(this.radioSkipConflictingItems);
            this.Controls.Add(this.labelConflicts);
            this.Controls.Add(this.btnResolve);
            this.Controls.Add(this.gridConflicts);
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "ResolveRepositoryItemConflictsForm";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MinSize = new System.Drawing.Size(600, 500);
            this.Text = "Following conflicts occured while merging repository:";
            ((System.ComponentModel.ISupportInitialize)(this.gridConflicts.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConflicts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResolve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelConflicts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSkipConflictingItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioOverrideDestinationConflicting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioOverrideAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
