/*
 * Shows a fixed-size confirmation dialog for clearing the repository. The two buttons close it
 * with OK or Cancel, and the caller reads the check box state from RemoveStateAssociations after
 * it closes.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design;

public class ClearRepositoryDialog : RadForm
{
    private System.ComponentModel.IContainer components = null;
    private RadButton btnOk;
    private RadButton btnCancel;
    protected RadLabel labelPrompt;
    private RadCheckBox checkRemoveAssociations;

    public ClearRepositoryDialog()
    {
        InitializeComponent();
        btnOk.Click += btnOk_Click;
        btnCancel.Click += btnCancel_Click;
        // The check box starts checked but hidden, so RemoveStateAssociations reports true unless
        // a caller or subclass shows it and the user clears it.
        checkRemoveAssociations.Checked = true;
        checkRemoveAssociations.Visible = false;
        AcceptButton = btnOk;
        CancelButton = btnCancel;
        ActiveControl = btnCancel;
    }

    public bool RemoveStateAssociations => checkRemoveAssociations.Checked;

    private void btnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.btnOk = new Telerik.WinControls.UI.RadButton();
        this.btnCancel = new Telerik.WinControls.UI.RadButton();
        this.labelPrompt = new Telerik.WinControls.UI.RadLabel();
        this.checkRemoveAssociations = new Telerik.WinControls.UI.RadCheckBox();
        ((System.ComponentModel.ISupportInitialize)this.btnOk).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.btnCancel).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.labelPrompt).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.checkRemoveAssociations).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.Location = new System.Drawing.Point(112, 86);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(87, 24);
        this.btnOk.TabIndex = 1;
        this.btnOk.Text = "&OK";
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.Location = new System.Drawing.Point(205, 86);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(87, 24);
        this.btnCancel.TabIndex = 1;
        this.btnCancel.Text = "&Cancel";
        // 
        // labelPrompt
        // 
        this.labelPrompt.AutoSize = false;
        this.labelPrompt.Location = new System.Drawing.Point(12, 12);
        this.labelPrompt.Name = "labelPrompt";
        // 
        // 
        // 
        this.labelPrompt.RootElement.StretchHorizontally = true;
        this.labelPrompt.RootElement.StretchVertically = true;
        this.labelPrompt.Size = new System.Drawing.Size(343, 34);
        this.labelPrompt.TabIndex = 2;
        this.labelPrompt.Text = "<html>Clearing the Repository is irreversible!<br />Are you sure that you want to clear all repository items?</html>";
        this.labelPrompt.TextWrap = true;
        // 
        // checkRemoveAssociations
        // 
        this.checkRemoveAssociations.Location = new System.Drawing.Point(12, 52);
        this.checkRemoveAssociations.Name = "checkRemoveAssociations";
        this.checkRemoveAssociations.Size = new System.Drawing.Size(168, 18);
        this.checkRemoveAssociations.TabIndex = 3;
        this.checkRemoveAssociations.Text = "Remove State Associations";
        // 
        // ClearRepositoryDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(304, 122);
        this.Controls.Add(this.checkRemoveAssociations);
        this.Controls.Add(this.labelPrompt);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "ClearRepositoryDialog";
        // 
        // 
        // 
        this.RootElement.ApplyShapeToControl = true;
        this.Text = "Clear Repository Items";
        ((System.ComponentModel.ISupportInitialize)this.btnOk).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.btnCancel).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.labelPrompt).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.checkRemoveAssociations).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);

    }
}
