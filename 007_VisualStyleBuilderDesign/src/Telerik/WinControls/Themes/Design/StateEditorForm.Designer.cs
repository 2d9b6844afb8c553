namespace Telerik.WinControls.Themes.Design
{
    partial class StateEditorForm : global::Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StateEditorForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radButtonRemoveUnapply = new global::Telerik.WinControls.UI.RadButton();
            this.radButtonRemoveApply = new global::Telerik.WinControls.UI.RadButton();
            this.radSplitButton2 = new global::Telerik.WinControls.UI.RadSplitButton();
            this.radMenuItemConditionEditor2 = new global::Telerik.WinControls.UI.RadMenuItem();
            this.radSplitButton1 = new global::Telerik.WinControls.UI.RadSplitButton();
            this.radMenuItemConditionEditor = new global::Telerik.WinControls.UI.RadMenuItem();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelApplyCondition = new System.Windows.Forms.Label();
            this.labelUnapplyConditionText = new System.Windows.Forms.Label();
            this.labelUnapplyCondition = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonByType = new System.Windows.Forms.RadioButton();
            this.radioButtonByName = new System.Windows.Forms.RadioButton();
            this.radioButtonByClass = new System.Windows.Forms.RadioButton();
            this.radButtonOk = new global::Telerik.WinControls.UI.RadButton();
            this.radButtonCancel = new global::Telerik.WinControls.UI.RadButton();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonRemoveUnapply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonRemoveApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitButton1)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.radButtonRemoveUnapply);
            this.groupBox2.Controls.Add(this.radButtonRemoveApply);
            this.groupBox2.Controls.Add(this.radSplitButton2);
            this.groupBox2.Controls.Add(this.radSplitButton1);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.labelApplyCondition);
            this.groupBox2.Controls.Add(this.labelUnapplyConditionText);
            this.groupBox2.Controls.Add(this.labelUnapplyCondition);
            this.groupBox2.Location = new System.Drawing.Point(12, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(456, 100);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "State change conditions:";
            // 
            // radButtonRemoveUnapply
            // 
            this.radButtonRemoveUnapply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radButtonRemoveUnapply.BackColor = System.Drawing.SystemColors.Control;
            this.radButtonRemoveUnapply.DisplayStyle = global::Telerik.WinControls.DisplayStyle.Image;
            this.radButtonRemoveUnapply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radButtonRemoveUnapply.Image = ((System.Drawing.Image)(resources.GetObject("radButtonRemoveUnapply.Image")));
            this.radButtonRemoveUnapply.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonRemoveUnapply.Location = new System.Drawing.Point(417, 67);
            this.radButtonRemoveUnapply.Name = "radButtonRemoveUnapply";
            this.radButtonRemoveUnapply.RootElement.AutoSizeMode = global::Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radButtonRemoveUnapply.RootElement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radButtonRemoveUnapply.RootElement.ToolTipText = null;
            this.radButtonRemoveUnapply.Size = new System.Drawing.Size(14, 13);
            this.radButtonRemoveUnapply.TabIndex = 33;
            this.radButtonRemoveUnapply.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonRemoveUnapply.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButtonRemoveUnapply.ThemeName = "Telerik";
            this.radButtonRemoveUnapply.Click += new System.EventHandler(this.radButtonRemoveUnapply_Click);
            // 
            // radButtonRemoveApply
            // 
            this.radButtonRemoveApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radButtonRemoveApply.BackColor = System.Drawing.SystemColors.Control;
            this.radButtonRemoveApply.DisplayStyle = global::Telerik.WinControls.DisplayStyle.Image;
            this.radButtonRemoveApply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radButtonRemoveApply.Image = ((System.Drawing.Image)(resources.GetObject("radButtonRemoveApply.Image")));
            this.radButtonRemoveApply.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonRemoveApply.Location = new System.Drawing.Point(417, 21);
            this.radButtonRemoveApply.Name = "radButtonRemoveApply";
            this.radButtonRemoveApply.RootElement.AutoSizeMode = global::Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radButtonRemoveApply.RootElement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radButtonRemoveApply.RootElement.ToolTipText = null;
            this.radButtonRemoveApply.Size = new System.Drawing.Size(14, 13);
            this.radButtonRemoveApply.TabIndex = 32;
            this.radButtonRemoveApply.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonRemoveApply.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButtonRemoveApply.ThemeName = "Telerik";
            this.radButtonRemoveApply.Click += new System.EventHandler(this.radButtonRemoveApply_Click);
            // 
            // radSplitButton2
            // 
            this.radSplitButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radSplitButton2.BackColor = System.Drawing.SystemColors.Control;
            this.radSplitButton2.DefaultItem = null;
            this.radSplitButton2.DisplayStyle = global::Telerik.WinControls.DisplayStyle.Image;
            this.radSplitButton2.DropDownDirection = global::Telerik.WinControls.UI.RadDirection.Down;
            this.radSplitButton2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radSplitButton2.Image = ((System.Drawing.Image)(resources.GetObject("radSplitButton2.Image")));
            this.radSplitButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radSplitButton2.Location = new System.Drawing.Point(375, 67);
            this.radSplitButton2.Name = "radSplitButton2";
            this.radSplitButton2.RootElement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radSplitButton2.RootElement.ToolTipText = null;
            this.radSplitButton2.Size = new System.Drawing.Size(36, 15);
            this.radSplitButton2.TabIndex = 31;
            this.radSplitButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radSplitButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radSplitButton2.ThemeName = "Telerik";
            // 
            // radMenuItemConditionEditor2
            // 
            this.radMenuItemConditionEditor2.BorderThickness = new System.Windows.Forms.Padding(1);
            this.radMenuItemConditionEditor2.Class = "RadMenuItem";
            this.radMenuItemConditionEditor2.DescriptionText = "";
            this.radMenuItemConditionEditor2.IsMainMenuItem = false;
            this.radMenuItemConditionEditor2.Text = "Show Condition Editor...";
            this.radMenuItemConditionEditor2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemConditionEditor2.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemConditionEditor2.ToolTipText = null;
            this.radMenuItemConditionEditor2.Click += new System.EventHandler(this.buttonUnapplyCondition_Click);
            // 
            // radSplitButton1
            // 
            this.radSplitButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radSplitButton1.BackColor = System.Drawing.SystemColors.Control;
            this.radSplitButton1.DefaultItem = null;
            this.radSplitButton1.DisplayStyle = global::Telerik.WinControls.DisplayStyle.Image;
            this.radSplitButton1.DropDownDirection = global::Telerik.WinControls.UI.RadDirection.Down;
            this.radSplitButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("radSplitButton1.Image")));
            this.radSplitButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radSplitButton1.Location = new System.Drawing.Point(375, 21);
            this.radSplitButton1.Name = "radSplitButton1";
            this.radSplitButton1.RootElement.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(94)))), ((int)(((byte)(168)))));
            this.radSplitButton1.RootElement.ToolTipText = null;
            this.radSplitButton1.Size = new System.Drawing.Size(36, 15);
            this.radSplitButton1.TabIndex = 14;
            this.radSplitButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radSplitButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radSplitButton1.ThemeName = "Telerik";
            // 
            // radMenuItemConditionEditor
            // 
            this.radMenuItemConditionEditor.BorderThickness = new System.Windows.Forms.Padding(1);
            this.radMenuItemConditionEditor.Class = "RadMenuItem";
            this.radMenuItemConditionEditor.DescriptionText = "";
            this.radMenuItemConditionEditor.IsMainMenuItem = false;
            this.radMenuItemConditionEditor.Text = "Show Condition Editor...";
            this.radMenuItemConditionEditor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemConditionEditor.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemConditionEditor.ToolTipText = null;
            this.radMenuItemConditionEditor.Click += new System.EventHandler(this.buttonApplyCondition_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBox1.Location = new System.Drawing.Point(13, 41);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(91, 17);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "Auto un-apply";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(10, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Apply condition:";
            // 
            // labelApplyCondition
            // 
            this.labelApplyCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelApplyCondition.AutoEllipsis = true;
            this.labelApplyCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApplyCondition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelApplyCondition.Location = new System.Drawing.Point(114, 20);
            this.labelApplyCondition.Name = "labelApplyCondition";
            this.labelApplyCondition.Size = new System.Drawing.Size(323, 17);
            this.labelApplyCondition.TabIndex = 7;
            this.labelApplyCondition.Text = "No condition specified";
            // 
            // labelUnapplyConditionText
            // 
            this.labelUnapplyConditionText.AutoSize = true;
            this.labelUnapplyConditionText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnapplyConditionText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUnapplyConditionText.Location = new System.Drawing.Point(9, 67);
            this.labelUnapplyConditionText.Name = "labelUnapplyConditionText";
            this.labelUnapplyConditionText.Size = new System.Drawing.Size(95, 13);
            this.labelUnapplyConditionText.TabIndex = 10;
            this.labelUnapplyConditionText.Text = "Unapply condition:";
            // 
            // labelUnapplyCondition
            // 
            this.labelUnapplyCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUnapplyCondition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnapplyCondition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUnapplyCondition.Location = new System.Drawing.Point(114, 63);
            this.labelUnapplyCondition.Name = "labelUnapplyCondition";
            this.labelUnapplyCondition.Size = new System.Drawing.Size(323, 21);
            this.labelUnapplyCondition.TabIndex = 7;
            this.labelUnapplyCondition.Text = "No condition specified";
            this.labelUnapplyCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonByType);
            this.groupBox4.Controls.Add(this.radioButtonByName);
            this.groupBox4.Controls.Add(this.radioButtonByClass);
            this.groupBox4.Location = new System.Drawing.Point(12, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(457, 100);
            this.groupBox4.TabIndex = 32;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "The state applies to:";
            // 
            // radioButtonByType
            // 
            this.radioButtonByType.AutoSize = true;
            this.radioButtonByType.Checked = true;
            this.radioButtonByType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonByType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonByType.Location = new System.Drawing.Point(10, 19);
            this.radioButtonByType.Name = "radioButtonByType";
            this.radioButtonByType.Size = new System.Drawing.Size(116, 17);
            this.radioButtonByType.TabIndex = 3;
            this.radioButtonByType.TabStop = true;
            this.radioButtonByType.Text = "All elements ot type";
            this.radioButtonByType.UseVisualStyleBackColor = true;
            this.radioButtonByType.CheckedChanged += new System.EventHandler(this.radioButtonByType_CheckedChanged);
            // 
            // radioButtonByName
            // 
            this.radioButtonByName.AutoSize = true;
            this.radioButtonByName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonByName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonByName.Location = new System.Drawing.Point(10, 65);
            this.radioButtonByName.Name = "radioButtonByName";
            this.radioButtonByName.Size = new System.Drawing.Size(117, 17);
            this.radioButtonByName.TabIndex = 5;
            this.radioButtonByName.Text = "Element with name:";
            this.radioButtonByName.UseVisualStyleBackColor = true;
            this.radioButtonByName.CheckedChanged += new System.EventHandler(this.radioButtonByName_CheckedChanged);
            // 
            // radioButtonByClass
            // 
            this.radioButtonByClass.AutoSize = true;
            this.radioButtonByClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonByClass.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonByClass.Location = new System.Drawing.Point(10, 42);
            this.radioButtonByClass.Name = "radioButtonByClass";
            this.radioButtonByClass.Size = new System.Drawing.Size(133, 17);
            this.radioButtonByClass.TabIndex = 4;
            this.radioButtonByClass.Text = "All elements with class:";
            this.radioButtonByClass.UseVisualStyleBackColor = true;
            this.radioButtonByClass.CheckedChanged += new System.EventHandler(this.radioButtonByClass_CheckedChanged);
            // 
            // radButtonOk
            // 
            this.radButtonOk.DisplayStyle = global::Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButtonOk.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonOk.Location = new System.Drawing.Point(313, 233);
            this.radButtonOk.Name = "radButtonOk";
            this.radButtonOk.RootElement.ToolTipText = null;
            this.radButtonOk.Size = new System.Drawing.Size(75, 23);
            this.radButtonOk.TabIndex = 33;
            this.radButtonOk.Text = "Ok";
            this.radButtonOk.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButtonOk.Click += new System.EventHandler(this.radButtonOk_Click);
            // 
            // radButtonCancel
            // 
            this.radButtonCancel.DisplayStyle = global::Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButtonCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonCancel.Location = new System.Drawing.Point(394, 233);
            this.radButtonCancel.Name = "radButtonCancel";
            this.radButtonCancel.RootElement.ToolTipText = null;
            this.radButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.radButtonCancel.TabIndex = 34;
            this.radButtonCancel.Text = "Cancel";
            this.radButtonCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButtonCancel.Click += new System.EventHandler(this.radButtonCancel_Click);
            // 
            // StateEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 268);
            this.Controls.Add(this.radButtonCancel);
            this.Controls.Add(this.radButtonOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StateEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "State Editor";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonRemoveUnapply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonRemoveApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitButton1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private global::Telerik.WinControls.UI.RadButton radButtonRemoveUnapply;
        private global::Telerik.WinControls.UI.RadButton radButtonRemoveApply;
        private global::Telerik.WinControls.UI.RadSplitButton radSplitButton2;
        private global::Telerik.WinControls.UI.RadSplitButton radSplitButton1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelApplyCondition;
        private System.Windows.Forms.Label labelUnapplyConditionText;
        private System.Windows.Forms.Label labelUnapplyCondition;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButtonByType;
        private System.Windows.Forms.RadioButton radioButtonByName;
        private System.Windows.Forms.RadioButton radioButtonByClass;
        private global::Telerik.WinControls.UI.RadButton radButtonOk;
        private global::Telerik.WinControls.UI.RadButton radButtonCancel;
        private global::Telerik.WinControls.UI.RadMenuItem radMenuItemConditionEditor;
        private global::Telerik.WinControls.UI.RadMenuItem radMenuItemConditionEditor2;
    }
}
