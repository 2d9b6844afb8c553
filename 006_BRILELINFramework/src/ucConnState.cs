/*
 * Shows one connection's status as a 110x25 white tile, with the driver name on top and a bottom
 * strip split evenly between control mode (left) and equipment state (right). The constructor sets
 * the name. Callers on any thread then push updates through the three public setters, each of
 * which re-runs itself on the UI thread before it touches a control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRILELIN.Framework
{
    internal class ucConnState : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the component container only on an explicit dispose, not during finalization,
        /// then lets the base class free the child controls.
        /// </summary>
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
            lbEqStateus = new Label();
            lbControlMode = new Label();
            lbDriverName = new Label();
            pnlState = new Panel();
            panel2 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            pnlState.SuspendLayout();
            panel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbEqStateus
            // 
            lbEqStateus.Dock = DockStyle.Fill;
            lbEqStateus.Font = new Font("Calibri", 8F);
            lbEqStateus.Location = new Point(55, 0);
            lbEqStateus.Margin = new Padding(0);
            lbEqStateus.Name = "lbEqStateus";
            lbEqStateus.Size = new Size(55, 13);
            lbEqStateus.TabIndex = 1;
            lbEqStateus.Text = "UNKNOWN";
            lbEqStateus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbControlMode
            // 
            lbControlMode.Dock = DockStyle.Fill;
            lbControlMode.Font = new Font("Calibri", 8F);
            lbControlMode.Location = new Point(0, 0);
            lbControlMode.Margin = new Padding(0);
            lbControlMode.Name = "lbControlMode";
            lbControlMode.Size = new Size(55, 13);
            lbControlMode.TabIndex = 2;
            lbControlMode.Text = "UNKNOWN";
            lbControlMode.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbDriverName
            // 
            lbDriverName.Dock = DockStyle.Fill;
            lbDriverName.Font = new Font("Calibri", 8F);
            lbDriverName.ForeColor = SystemColors.HotTrack;
            lbDriverName.Location = new Point(0, 0);
            lbDriverName.Margin = new Padding(0);
            lbDriverName.Name = "lbDriverName";
            lbDriverName.Size = new Size(110, 12);
            lbDriverName.TabIndex = 3;
            lbDriverName.Text = "UNKNOWN";
            lbDriverName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlState
            // 
            pnlState.Controls.Add(tableLayoutPanel1);
            pnlState.Dock = DockStyle.Bottom;
            pnlState.Location = new Point(0, 12);
            pnlState.Margin = new Padding(0);
            pnlState.Name = "pnlState";
            pnlState.Size = new Size(110, 13);
            pnlState.TabIndex = 5;
            // 
            // panel2
            // 
            panel2.Controls.Add(lbDriverName);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(110, 12);
            panel2.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(lbControlMode, 0, 0);
            tableLayoutPanel1.Controls.Add(lbEqStateus, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new Size(110, 13);
            tableLayoutPanel1.TabIndex = 3;
            // 
            // ucConnState
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(panel2);
            this.Controls.Add(pnlState);
            this.Margin = new Padding(0);
            this.Name = "ucConnState";
            this.Size = new Size(110, 25);
            pnlState.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private Label lbEqStateus;
        private System.Windows.Forms.Label lbControlMode;
        private System.Windows.Forms.Label lbDriverName;
        private System.Windows.Forms.Panel pnlState;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// The driver name is fixed here, while both state labels keep the designer's "UNKNOWN"
        /// text until SetState replaces it.
        /// </summary>
        public ucConnState(string driverName)
        {
            InitializeComponent();
            lbDriverName.Text = driverName;
            
            lbControlMode.Visible = true;
            lbEqStateus.Visible = true;

            this.Size = new System.Drawing.Size(110, 25);
            lbDriverName.Size = new System.Drawing.Size(110, 12);
            tableLayoutPanel1.RowStyles.Clear();
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));           
        }

        /// <summary>
        /// Hides or shows the whole bottom strip, so both state labels go at once while the driver
        /// name stays visible.
        /// </summary>
        public void SetStateVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the repeated call.
                this.Invoke(new MethodInvoker(() => SetStateVisible(visible)));
            }
            else
            {
                this.pnlState.Visible = visible;
            }
        }
        
        public void SetState(ConStateType type, string state, Color bg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetState(type, state, bg)));
            }
            else
            {
                // A type other than these two cases changes no label but still triggers a repaint.
                switch (type)
                {
                    case ConStateType.EQ_STATE:
                        lbEqStateus.BackColor = bg;
                        lbEqStateus.Text = state;
                        break;
                    case ConStateType.CTRL_MODE:
                        this.lbControlMode.BackColor = bg;
                        this.lbControlMode.Text = state;
                        break;
                }
                this.Invalidate();
            }
        }
    
        public void SetConnected(bool isConnected)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetConnected(isConnected)));
            }
            else
            {
                // Green marks a live connection and pink anything else, so SetConnected(false)
                // turns the name strip pink.
                this.lbDriverName.BackColor = isConnected ? System.Drawing.Color.LightGreen : System.Drawing.Color.LightPink;
                this.Invalidate();
            }
        }
    }
}
