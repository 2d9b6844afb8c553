/*
 * Dialog for color blend settings; callers read its public controls after it closes with OK.
 */
using System;

namespace VisualStyleBuilder.Design {
    public partial class ColorBlendDialog:Telerik.WinControls.UI.RadForm {
        public ColorBlendDialog() {
            InitializeComponent();
        }


        private void okButton_Click(object sender,EventArgs e) {
            // OK is set before closing so ShowDialog returns it.
            this.DialogResult=System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
