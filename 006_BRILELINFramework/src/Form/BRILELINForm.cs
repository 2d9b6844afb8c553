/*
 * Serves as a base Windows Forms window for a BRILELINApplication host. It subscribes to the
 * application's connection, equipment-state, online-mode and log events, and shows them in a
 * per-driver status strip, a log text box and the window icon. Loading the form initializes and
 * starts the application, either normally or with debug database settings, and the completion
 * event then fills the strip with driver names. Event handlers do their work on pool tasks;
 * changeIcon and DisplayLog marshal themselves onto the UI thread with Invoke. Closing the form
 * stops and disposes the application, but the close button only minimizes the window unless Exit
 * was chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using BRILELIN.Framework.Util;

namespace BRILELIN.Framework.Form
{
    public class BRILELINForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read-only log view; DisplayLog appends to it and empties it once it grows past
        /// MaxDisplayLogSize lines.
        /// </summary>
        protected System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        protected System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem reinitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// The "Menu" drop-down, which holds the ratio combo box followed by any items added
        /// through AddCustomMenu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem customMenuToolStrip;
        /// <summary>
        /// Per-driver status bar showing connection state, equipment state and control mode.
        /// </summary>
        private ucConnStateList ucConnStateList;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Container of the log box; changePersent sets its width or switches it to fill the client
        /// area.
        /// </summary>
        private System.Windows.Forms.Panel pnlLog;
        /// <summary>
        /// Eleven choices from 0 % to 100 %; the selected index is cast directly to Ratio.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox menu_Ratio;

        /// <summary>
        /// Names of the controls the designer created, recorded in the constructor so that
        /// changePersent can tell them apart from controls added later, for example by a derived
        /// form.
        /// </summary>
        private List<string> originalControlNames = new List<string>();
        /// <summary>
        /// Records the designer controls before anything else is added, creates empty lookup tables
        /// and a 500-line log limit, then attaches to the shared application's events;
        /// initialization itself waits for Load.
        /// </summary>
        public BRILELINForm()
        {
            InitializeComponent();
            
            foreach (Control ctrl in Controls)
            {
                originalControlNames.Add(ctrl.Name);
            }
            
            // The default icon stays until an equipment state maps to another.
            this.changeIcon(IconType.BRILELIN_BI);

            this.MaxDisplayLogSize = 500;
            // While these tables are empty, every mode and state shows silver with the default
            // icon; handlers add unseen keys with those defaults.
            this.ColorFormatControlMode = new Dictionary<string, Color>();
            this.ColorFormatEQPState = new Dictionary<string, Color>();
            this.IconFormatEQPState = new Dictionary<string, IconType>();
            this.StatusBarViewType = new Dictionary<string, StatusBarType>();

            this.textBoxLog.Clear();

            // The handlers must be attached here, before Load calls InitializeBRILELINApp, or the
            // first InitializeCompleted and state events would reach no handler.
            this.brilelinApp = BRILELINApplication.GetBRILELINApplication();
            this.brilelinApp.InitializeCompleted += new Action(InitializeComplted);
            this.brilelinApp.Connected += new BRILELINApplication.ConnectionStateChangeEventHandler(brilelinApp_Connected);
            this.brilelinApp.Disconnected += new BRILELINApplication.ConnectionStateChangeEventHandler(brilelinApp_Disconnected);
            this.brilelinApp.EquipmentStateChangeEvent += new BRILELINApplication.EquipmentStateChangeEventHandler(brilelinApp_EquipmentStateChangeEvent);
            this.brilelinApp.OnlineModeChangeEvent += new BRILELINApplication.OnlineModeChangeEventHandler(brilelinApp_OnlineModeChangeEvent);
            this.brilelinApp.LogEvent += new BRILELINApplication.LogEventHandler(brilelinApp_LogEvent);
        }

        /// <summary>
        /// Fallback that stops and disposes the application again; exceptions are swallowed, which
        /// covers the case where FormClosing or FormClosed already did this.
        /// </summary>
        ~BRILELINForm()
        {
            try
            {
                this.brilelinApp.Stop();
                this.brilelinApp.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Releases designer components only; the application is released by the close handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: the log panel is docked right, the status strip bottom and the menu
        /// top, and the form is an MDI container.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.reinitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customMenuToolStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Ratio = new System.Windows.Forms.ToolStripComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucConnStateList = new ucConnStateList();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.menuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.BackColor = System.Drawing.Color.DarkSlateGray;
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.ForeColor = System.Drawing.Color.LightGreen;
            this.textBoxLog.Location = new System.Drawing.Point(0, 0);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(214, 272);
            this.textBoxLog.TabIndex = 1;
            this.textBoxLog.WordWrap = false;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.White;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.customMenuToolStrip});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(620, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logToolStripMenuItem,
            this.toolStripMenuItem2,
            this.reinitToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.logToolStripMenuItem.Text = "Log...";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // reinitToolStripMenuItem
            // 
            this.reinitToolStripMenuItem.Name = "reinitToolStripMenuItem";
            this.reinitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.reinitToolStripMenuItem.Text = "Re-initialize";
            this.reinitToolStripMenuItem.Click += new System.EventHandler(this.reinitToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // customMenuToolStrip
            // 
            this.customMenuToolStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Ratio});
            this.customMenuToolStrip.Name = "customMenuToolStrip";
            this.customMenuToolStrip.Size = new System.Drawing.Size(50, 20);
            this.customMenuToolStrip.Text = "Menu";
            // 
            // menu_Ratio
            // 
            this.menu_Ratio.Items.AddRange(new object[] {
            "0 %",
            "10 %",
            "20 %",
            "30 %",
            "40 %",
            "50 %",
            "60 %",
            "70 %",
            "80 %",
            "90 %",
            "100 %"});
            this.menu_Ratio.Name = "menu_Ratio";
            this.menu_Ratio.Size = new System.Drawing.Size(121, 23);
            this.menu_Ratio.SelectedIndexChanged += new System.EventHandler(this.menuRatio_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucConnStateList);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 296);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(620, 30);
            this.panel1.TabIndex = 5;
            // 
            // ucConnStateList
            // 
            this.ucConnStateList.BackColor = System.Drawing.Color.White;
            this.ucConnStateList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucConnStateList.Location = new System.Drawing.Point(0, 0);
            this.ucConnStateList.Margin = new System.Windows.Forms.Padding(0);
            this.ucConnStateList.MaximumSize = new System.Drawing.Size(11429, 33);
            this.ucConnStateList.Name = "ucConnStateList";
            this.ucConnStateList.Size = new System.Drawing.Size(620, 30);
            this.ucConnStateList.TabIndex = 3;
            // 
            // pnlLog
            // 
            this.pnlLog.Controls.Add(this.textBoxLog);
            this.pnlLog.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLog.Location = new System.Drawing.Point(406, 24);
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.Size = new System.Drawing.Size(214, 272);
            this.pnlLog.TabIndex = 6;
            // 
            // BRILELINForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(620, 326);
            this.Controls.Add(this.pnlLog);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "BRILELINForm";
            this.Text = "BRILELINForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BRILELINForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BRILELINForm_FormClosed);
            this.Load += new System.EventHandler(this.BRILELINForm_Load);
            this.Resize += new System.EventHandler(this.BRILELINForm_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlLog.ResumeLayout(false);
            this.pnlLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Shared application instance, protected so derived forms can call it directly.
        /// </summary>
        protected BRILELINApplication brilelinApp;

        /// <summary>
        /// Clears the log and runs the overridable initialization when the form loads.
        /// </summary>
        private void BRILELINForm_Load(object sender, EventArgs e)
        {
            this.textBoxLog.Clear();
            this.InitializeBRILELINApp();
        }

        /// <summary>
        /// Rebuilds the driver strip from scratch each time the application reports that
        /// initialization completed.
        /// </summary>
        private void InitializeComplted()
        {
            this.ucConnStateList.ClearDriver();
            this.addDriver();
        }

        /// <summary>
        /// Orders drivers by StatusBarViewType: keys that match a driver name are added first, in
        /// reverse of the dictionary's enumeration order, with their view set from the entry; every
        /// remaining driver follows with the strip's default view. Each starts as UNKNOWN in silver
        /// and disconnected. For example, keys [A, B] and drivers [B, C, A] give B, A, then C.
        /// </summary>
        private void addDriver()
        {
            // Re-enters itself on the UI thread when called from another thread, such as the
            // raiser of the completion event.
            if (this.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                {
                    this.addDriver();
                });
                this.Invoke(d);
                return;
            }

            var drivers = this.brilelinApp.GetDriverNameList() as List<string>;
            // ToList takes a snapshot of the keys, so the loop walks a list rather than the
            // dictionary itself.
            var list = this.StatusBarViewType.Keys.Reverse().ToList();
            foreach (var item in list)
            {
                if (drivers.Contains(item))
                {
                    this.ucConnStateList.AddDriver(item);
                    // Passes true only for Detail entries; any other view type hides the state
                    // section.
                    this.ucConnStateList.SetStateVisible(item, this.StatusBarViewType[item].Equals(StatusBarType.Detail));
                    this.ucConnStateList.EqpStateChange(item, "UNKNOWN", Color.Silver);
                    this.ucConnStateList.ControlStateChange(item, "UNKNOWN", Color.Silver);
                    this.ucConnStateList.ConnectionChagned(item, false);
                    // Removing the match leaves only unlisted drivers for the second loop.
                    drivers.Remove(item);
                }
            }
            foreach (var item in drivers)
            {
                this.ucConnStateList.AddDriver(item);
                this.ucConnStateList.EqpStateChange(item, "UNKNOWN", Color.Silver);
                this.ucConnStateList.ControlStateChange(item, "UNKNOWN", Color.Silver);
                this.ucConnStateList.ConnectionChagned(item, false);
            }
        }

        /// <summary>
        /// Lets derived forms detach all five subscriptions; a freshly created delegate removes the
        /// attached one because delegate equality compares target and method.
        /// </summary>
        protected void DisableEventHandler()
        {
            this.brilelinApp.OnlineModeChangeEvent -= new BRILELINApplication.OnlineModeChangeEventHandler(brilelinApp_OnlineModeChangeEvent);
            this.brilelinApp.EquipmentStateChangeEvent -= new BRILELINApplication.EquipmentStateChangeEventHandler(brilelinApp_EquipmentStateChangeEvent);
            this.brilelinApp.LogEvent -= new BRILELINApplication.LogEventHandler(brilelinApp_LogEvent);
            this.brilelinApp.Connected -= new BRILELINApplication.ConnectionStateChangeEventHandler(brilelinApp_Connected);
            this.brilelinApp.Disconnected -= new BRILELINApplication.ConnectionStateChangeEventHandler(brilelinApp_Disconnected);
        }

        /// <summary>
        /// Resets the equipment and control fields to UNKNOWN in silver and clears the connection
        /// flag, on a pool task so the raising thread returns without waiting for the UI.
        /// </summary>
        void brilelinApp_Disconnected(string driverName)
        {
            Task.Factory.StartNew(() =>
            {
                this.ucConnStateList.EqpStateChange(driverName, "UNKNOWN", Color.Silver);
                this.ucConnStateList.ControlStateChange(driverName, "UNKNOWN", Color.Silver);
                this.ucConnStateList.ConnectionChagned(driverName, false);
            });
        }

        void brilelinApp_Connected(string driverName)
        {
            Task.Factory.StartNew(() =>
            {
                this.ucConnStateList.ConnectionChagned(driverName, true);
            });
        }

        /// <summary>
        /// Ignores events for other equipment IDs. An unseen mode is stored as silver, so later
        /// lookups always find it; the lock is needed because several pool tasks may touch the
        /// table at once.
        /// </summary>
        void brilelinApp_OnlineModeChangeEvent(string eqpid, string driverName, string mode)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    if (this.brilelinApp.EQPID == eqpid)
                    {
                        Color modeColor;
                        lock (this.ColorFormatControlMode)
                        {
                            if (!this.ColorFormatControlMode.ContainsKey(mode))
                            {
                                this.ColorFormatControlMode.Add(mode, Color.Silver);
                            }
                            modeColor = this.ColorFormatControlMode[mode];
                        }
                        this.ucConnStateList.ControlStateChange(driverName, mode, modeColor);
                    }
                });
            }
            catch (Exception ex)
            {
                this.DisplayLog(ex.ToString());
                brilelinApp.ErrorLogWrite("", ex);
            }
        }

        /// <summary>
        /// Handles an equipment state like the mode handler does, and also maps the state to a
        /// window icon through IconFormatEQPState.
        /// </summary>
        void brilelinApp_EquipmentStateChangeEvent(string eqpid, string driverName, string state)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    if (this.brilelinApp.EQPID == eqpid)
                    {
                        Color stateColor;
                        lock (this.ColorFormatEQPState)
                        {
                            if (!this.ColorFormatEQPState.ContainsKey(state))
                            {
                                this.ColorFormatEQPState.Add(state, Color.Silver);
                            }
                            stateColor = this.ColorFormatEQPState[state];
                        }
                        this.ucConnStateList.EqpStateChange(driverName, state, stateColor);

                        IconType stateIcon;
                        lock (this.IconFormatEQPState)
                        {
                            if (!this.IconFormatEQPState.ContainsKey(state))
                            {
                                // An unseen state maps to the default BRILELIN_BI icon.
                                this.IconFormatEQPState.Add(state, IconType.BRILELIN_BI);
                            }
                            stateIcon = this.IconFormatEQPState[state];
                        }
                        // changeIcon marshals itself onto the UI thread.
                        this.changeIcon(stateIcon);
                    }
                });
            }
            catch (Exception ex)
            {
                this.DisplayLog(ex.ToString());
                this.brilelinApp.ErrorLogWrite("", ex);
            }
        }

        /// <summary>
        /// Shows "source: log" in the box and passes the same text to LogWrite; every exception is
        /// swallowed, so a logging failure does not propagate back to the application.
        /// </summary>
        void brilelinApp_LogEvent(string source, string log)
        {
            try
            {
                string item = string.Format("{0}: {1}", source, log);
                this.DisplayLog(item);
                this.brilelinApp.LogWrite(item, false, "Unknown");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Set only by the Exit menu item; while it is false, the close button minimizes the window
        /// instead of closing it.
        /// </summary>
        private bool focusedExit = false;
        /// <summary>
        /// Virtual so derived forms can replace startup. In debug mode the five designer-set values
        /// go to Initialize, otherwise the parameterless overload is used. On success the title
        /// shows mode, equipment ID, model and version and the application starts; on failure the
        /// title gets "(Init Failed)" and the failure is logged.
        /// </summary>
        public virtual void InitializeBRILELINApp()
        {
            try
            {
                if (this.debugMode)
                {
                    // Reads the backing fields rather than the properties, whose getters return
                    // "Not Used" outside debug mode.
                    if (this.brilelinApp.Initialize(debugMode_eqpId, debugMode_dataSource,
                        debugMode_dataBase, debugMode_userId, debugMode_password, false) == true)
                    {
                        // Example: EQPID E01, model M and version 1.0 in debug mode give "DEBUG ▶
                        // E01 ◀ M - 1.0"; outside debug the prefix is empty, which leaves a
                        // leading space.
                        this.Text = string.Format("{3} ▶ {0} ◀ {1} - {2}",
                            this.brilelinApp.EQPID,
                            this.brilelinApp.EQP_MODEL,
                            this.brilelinApp.EQP_VERSION,
                            this.debugMode ? "DEBUG" : "");
                        this.brilelinApp.Start();
                    }
                    else
                    {
                        this.Text = this.brilelinApp.EQPID + " (Init Failed)";
                        this.DisplayLog("BRILELIN Initializing Failed.");
                        this.brilelinApp.ErrorLogWrite("BRILELIN Initializing Failed.");
                    }
                }
                else
                {
                    if (this.brilelinApp.Initialize() == true)
                    {
                        this.Text = string.Format("{3} ▶ {0} ◀ {1} - {2}",
                            this.brilelinApp.EQPID,
                            this.brilelinApp.EQP_MODEL,
                            this.brilelinApp.EQP_VERSION,
                            this.debugMode ? "DEBUG" : "");
                        this.brilelinApp.Start();
                    }
                    else
                    {
                        this.Text = this.brilelinApp.EQPID + " (Init Failed)";
                        this.DisplayLog("BRILELIN Initializing Failed.");
                        this.brilelinApp.ErrorLogWrite("BRILELIN Initializing Failed.");
                    }
                }
            }
            catch (Exception ex)
            {
                this.DisplayLog(ex.ToString());
                this.brilelinApp.ErrorLogWrite("BRILELINForm Load", ex);
            }
            // Setting TopMost and then clearing it brings the window to the front once without
            // keeping it above other windows.
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// Appends an item under the Menu drop-down, after the ratio combo box; duplicate names are
        /// not checked.
        /// </summary>
        public void AddCustomMenu(string menuName, string text, EventHandler clickEvent)
        {
            var toolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem.Name = menuName;
            toolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            toolStripMenuItem.Text = text;
            toolStripMenuItem.Click += clickEvent;
            this.customMenuToolStrip.DropDownItems.Add(toolStripMenuItem);
        }

        #region Form Event & Function
        /// <summary>
        /// Stops and disposes the application after the form closes; exceptions are swallowed
        /// because FormClosing may already have done the same.
        /// </summary>
        private void BRILELINForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.brilelinApp.Stop();
                this.brilelinApp.Dispose();
            }
            catch { }
        }

        private void BRILELINForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:// User X Button Click
                    // A close-button click without Exit cancels the close and minimizes the
                    // window, so the application keeps running.
                    if (focusedExit == false)
                    {
                        e.Cancel = true;
                        this.WindowState = FormWindowState.Minimized;
                    }
                    else
                    {
                        try
                        {
                            this.brilelinApp.Stop();
                            this.brilelinApp.Dispose();
                        }
                        catch { }
                    }
                    break;
                
                // Any other reason, including the default case, stops and disposes the application
                // right away.
                case CloseReason.None:
                case CloseReason.MdiFormClosing:
                case CloseReason.TaskManagerClosing:
                case CloseReason.ApplicationExitCall:
                default:
                    try
                    {
                        this.brilelinApp.Stop();
                        this.brilelinApp.Dispose();
                    }
                    catch { }
                    break;
            }
        }

        /// <summary>
        /// Starts a process with the application's LogPath as its file name, so the log location
        /// opens outside the form.
        /// </summary>
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var process = new System.Diagnostics.Process();
            process.StartInfo.FileName = this.brilelinApp.LogPath;
            process.Start();

        }

        /// <summary>
        /// Marks the close as intended so that FormClosing lets it through and stops the
        /// application.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.focusedExit = true;
            this.Close();
        }

        /// <summary>
        /// Safe to call from any thread, because it re-invokes itself on the log box's thread. Each
        /// message ends in a newline, so after 500 messages Lines.Length is 501 and, with the
        /// default limit, the next call empties the box before appending.
        /// </summary>
        protected void DisplayLog(string log)
        {
            if (this.textBoxLog.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                {
                    this.DisplayLog(log);
                });
                this.textBoxLog.Invoke(d);
                return;
            }

            if (this.textBoxLog.Lines.Length > this.MaxDisplayLogSize)
            {
                this.textBoxLog.Clear();
            }
            // Each line is prefixed with the local month, day and time to the millisecond.
            string logmsg = string.Format("{0} {1}{2}", DateTime.Now.ToString("MM-dd HH:mm:ss.fff"), log, System.Environment.NewLine);
            this.textBoxLog.AppendText(logmsg);
        }

        private void reinitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then calls Reinitialize(false); only a false result is
            // logged.
            if (MessageBox.Show("Do you want to reinitialize BRILELIN apllication?", "Question", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (this.brilelinApp.Reinitialize(false) == false)
                {
                    this.DisplayLog("BRILELIN Initializing Failed.");
                    this.brilelinApp.ErrorLogWrite("BRILELIN Initializing Failed.");
                }
            }
        }

        /// <summary>
        /// Sizes the log panel in tenths of the form width and shows or hides controls the designer
        /// did not create. The value is the combo index: at 10 (100 %) the log fills the form and
        /// added controls are hidden; at 0 the panel has zero width; otherwise the width is (Width
        /// / 10) * percent.
        /// </summary>
        private void changePersent(int percent)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                {
                    changePersent(percent);
                });
                this.Invoke(d);
                return;
            }

            // Resetting to right-dock first undoes an earlier Fill before a width is applied.
            this.pnlLog.Dock = DockStyle.Right;
            foreach (Control ctrl in this.Controls)
            {
                if (!originalControlNames.Contains(ctrl.Name))
				{
					ctrl.Visible = percent < 10;
				}
            }

            if (percent >= 10)
            {
                this.pnlLog.Dock = DockStyle.Fill;
                return;
            }
            if (percent <= 0)
            {
                this.pnlLog.Width = 0;
                return;
            }
            // Integer division truncates first: a 625-pixel form at 3 gives 62 * 3 = 186 pixels.
            this.pnlLog.Width = (this.Width / 10) * percent;
            this.Invalidate();
        }
        #endregion

        /// <summary>
        /// Reapplies the stored ratio so the log width follows the form width; exceptions during
        /// layout are swallowed.
        /// </summary>
        private void BRILELINForm_Resize(object sender, EventArgs e)
        {
            try
            {
				changePersent((int)this.customizingScreenRatio);
			}
            catch (Exception) { }
        }

        private void menuRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index maps straight onto Ratio, so "0 %" is index 0 and "100 %" is index
            // 10.
            this.customizingScreenRatio = (Ratio)this.menu_Ratio.SelectedIndex;
            this.changePersent((int)this.customizingScreenRatio);
            this.Invalidate();
        }

        /// <summary>
        /// Maps an IconType to a resource icon on the UI thread; a value with no case leaves the
        /// current icon in place.
        /// </summary>
        private void changeIcon(IconType type)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker d = new MethodInvoker(() =>
                {
                    this.changeIcon(type);
                });
                this.Invoke(d);
                return;
            }

            switch (type)
            {
                case IconType.Black:
                    this.Icon = Properties.Resources.Down;
                    break;
                case IconType.Green:
                    this.Icon = Properties.Resources.Executing;
                    break;
                case IconType.Yellow:
                    this.Icon = Properties.Resources.Idle;
                    break;
                case IconType.Red:
                    this.Icon = Properties.Resources.Fault;
                    break;
                case IconType.Red_Yellow:
                    this.Icon = Properties.Resources.Pause;
                    break;
                case IconType.Orange:
                    this.Icon = Properties.Resources.Setup;
                    break;
                case IconType.BRILELIN_BI:
                    this.Icon = Properties.Resources.Letter_L;
                    break;
            }
        }

        /// <summary>
        /// Public lookup tables a derived form fills: state and mode text to colors and icons, and
        /// driver names to status-bar view types.
        /// </summary>
        public Dictionary<string, IconType> IconFormatEQPState { get; set; }
        public Dictionary<string, Color> ColorFormatEQPState { get; set; }
        public Dictionary<string, Color> ColorFormatControlMode { get; set; }
        public Dictionary<string, StatusBarType> StatusBarViewType { get; set; }

        /// <summary>
        /// Setting this selects the matching combo index, and when the index changes,
        /// SelectedIndexChanged applies the layout; the value must lie between 0 and 10 to be a
        /// valid index.
        /// </summary>
        [Category(" ZaldaLix BRILELIN")]
        [Description("Displays the percentage of the log screen. (0~10)")]
        public Ratio CustomizingScreenRatio
        {
            get
            {
                return this.customizingScreenRatio;
            }
            set
            {
                this.customizingScreenRatio = value;
                this.menu_Ratio.SelectedIndex = (int)this.customizingScreenRatio;
            }
        }

        [Category(" ZaldaLix BRILELIN")]
        [Description("Maximum number of lines to log display on the screen")]
        public int MaxDisplayLogSize { get; set; }

        /// <summary>
        /// Initial ratio read by Resize; the constructor does not push it into the combo box.
        /// </summary>
        private Ratio customizingScreenRatio = Ratio.Ratio_50;

        /// <summary>
        /// Chooses the Initialize overload and the title prefix in InitializeBRILELINApp; setting
        /// it turns the menu and status strip hot pink.
        /// </summary>
        private bool debugMode;
        [Category(" ZaldaLix BRILELIN DEBUG")]
        [DisplayName("1. Is Debug Mode")]
        [Description("[IF] true [THEN] Debug Mode [ELSE] Normal Mode")]
        public bool DebugMode
        {
            get { return this.debugMode; }
            set
            {
                this.debugMode = value;
                this.menuStrip.BackColor = debugMode ? Color.HotPink : Color.White;
                this.ucConnStateList.BackColor = debugMode ? Color.HotPink : Color.White;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Like the four settings below, the getter reports "Not Used" outside debug mode while the
        /// setter always stores the value, which takes effect only when DebugMode is true.
        /// </summary>
        private string debugMode_eqpId;
        [Category(" ZaldaLix BRILELIN DEBUG")]
        [DisplayName("2. Equipment ID")]
        [Description("EQPID for DB")]
        public string EQPID
        {
            get { return debugMode == true ? this.debugMode_eqpId : "Not Used"; }
            set { this.debugMode_eqpId = value; }
        }

        /// <summary>
        /// Debug-only data source passed to Initialize.
        /// </summary>
        private string debugMode_dataSource;
        [Category(" ZaldaLix BRILELIN DEBUG")]
        [DisplayName("3. DataSource")]
        [Description("DataSource for DB")]
        public string DataSource
        {
            get { return debugMode == true ? this.debugMode_dataSource : "Not Used"; }
            set { this.debugMode_dataSource = value; }
        }

        /// <summary>
        /// Debug-only database name passed to Initialize.
        /// </summary>
        private string debugMode_dataBase;
        [Category(" ZaldaLix BRILELIN DEBUG")]
        [DisplayName("4. DataBase")]
        [Description("DataBase for DB")]
        public string DataBase
        {
            get { return debugMode == true ? this.debugMode_dataBase : "Not Used"; }
            set { this.debugMode_dataBase = value; }
        }

        /// <summary>
        /// Debug-only user id passed to Initialize.
        /// </summary>
        private string debugMode_userId;
        [Category(" ZaldaLix BRILELIN DEBUG")]
        [DisplayName("5. UserId")]
        [Description("UserId for DB")]
        public string UserId
        {
            get { return debugMode == true ? this.debugMode_userId : "Not Used"; }
            set { this.debugMode_userId = value; }
        }

        /// <summary>
        /// Debug-only password passed to Initialize.
        /// </summary>
        private string debugMode_password;
        [Category(" ZaldaLix BRILELIN DEBUG")]
        [DisplayName("6. Password")]
        [Description("Password for DB")]
        public string Password
        {
            get { return debugMode == true ? this.debugMode_password : "Not Used"; }
            set { this.debugMode_password = value; }
        }
    }
}
