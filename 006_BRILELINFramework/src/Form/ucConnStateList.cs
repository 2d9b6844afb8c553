/*
 * Shows one ucConnState panel per driver in a horizontal strip, keyed by driver name. AddDriver
 * creates a panel on the UI thread and registers it in both Controls and the dictionary. The
 * state-change methods then find the panel by that name, update it and invalidate it so it
 * repaints. A driver must be added before any update for its name, and ClearDriver drops all
 * panels.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRILELIN.Framework.Form
{
    /// <summary>
    /// 드라이버의 연결 상태 및 장비 상태, 제어 상태를 표시하는 목록.
    /// </summary>
    internal class ucConnStateList : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Maps each driver name to its panel. The update methods index it directly, so an unknown
        /// name throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, ucConnState> dic = new Dictionary<string, ucConnState>();
        /// <summary>
        /// Static, so one lock serializes updates across every instance of this list.
        /// </summary>
        private static object ctrlSync = new object();

        public ucConnStateList()
        {
            InitializeComponent();
        }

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
            this.SuspendLayout();
            // 
            // ucConnStateList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ucConnStateList";
            this.Size = new System.Drawing.Size(326, 28);
            this.ResumeLayout(false);
        }

        public void ClearDriver()
        {
            lock (ctrlSync)
            {
                this.Controls.Clear();
                dic.Clear();
            }
        }

        public void EqpStateChange(string driverName, string state, Color color)
        {
            lock (ctrlSync)
            {
                dic[driverName].SetState(ConStateType.EQ_STATE, state, color);
                dic[driverName].Invalidate();
            }
        }

        public void ConnectionChagned(string driverName, bool isConnected)
        {
            lock (ctrlSync)
            {
                dic[driverName].SetConnected(isConnected);
                dic[driverName].Invalidate();
            }
        }

        public void SetStateVisible(string driverName, bool visible)
        {
            lock (ctrlSync)
            {
                dic[driverName].SetStateVisible(visible);
                dic[driverName].Invalidate();
            }
        }

        public void ControlStateChange(string driverName, string state, Color color)
        {
            lock (ctrlSync)
            {
                dic[driverName].SetState(ConStateType.CTRL_MODE, state, color);
                dic[driverName].Invalidate();
            }
        }

        public void AddDriver(string driverName)
        {
            if (this.InvokeRequired)
            {
                // Re-enters itself on the control's thread, since child controls must be created
                // and added there; Invoke blocks the caller until that run finishes.
                this.Invoke(new MethodInvoker(() => { AddDriver(driverName); }));
                return;
            }

            var ctrl = new ucConnState(driverName);
            ctrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ctrl.Dock = System.Windows.Forms.DockStyle.Left;
            ctrl.Margin = new System.Windows.Forms.Padding(0);

            this.Controls.Add(ctrl);
            // A name already present makes Add throw ArgumentException after the panel has already
            // been added to Controls.
            dic.Add(driverName, ctrl);
        }   
    }
}
