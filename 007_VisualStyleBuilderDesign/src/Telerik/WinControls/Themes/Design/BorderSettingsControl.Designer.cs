#pragma warning disable 1591

namespace Telerik.WinControls.Themes.Design
{
	partial class BorderSettingsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BorderSettingsControl));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericPaddingRight = new System.Windows.Forms.NumericUpDown();
            this.numericPaddingLeft = new System.Windows.Forms.NumericUpDown();
            this.numericPaddingBottom = new System.Windows.Forms.NumericUpDown();
            this.numericPaddingTop = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.numericMarginRight = new System.Windows.Forms.NumericUpDown();
            this.numericMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.numericMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.numericMarginTop = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radCheckBoxPaint = new Telerik.WinControls.UI.RadCheckBox();
            this.radCheckBoxAnimate = new Telerik.WinControls.UI.RadCheckBox();
            this.numericUpDownThickness = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.radDropDownShape = new Telerik.WinControls.UI.RadDropDownButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.radDropDownButtonVisibility = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuItemVisible = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemHidden = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItemColapsed = new Telerik.WinControls.UI.RadMenuItem();
            this.radButtonColor = new Telerik.WinControls.UI.RadButton();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginTop)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxPaint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxAnimate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownShape)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButtonVisibility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonColor)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.numericPaddingRight);
            this.groupBox2.Controls.Add(this.numericPaddingLeft);
            this.groupBox2.Controls.Add(this.numericPaddingBottom);
            this.groupBox2.Controls.Add(this.numericPaddingTop);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.numericMarginRight);
            this.groupBox2.Controls.Add(this.numericMarginLeft);
            this.groupBox2.Controls.Add(this.numericMarginBottom);
            this.groupBox2.Controls.Add(this.numericMarginTop);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(382, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(516, 117);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Layout";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(235, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(2, 100);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            // 
            // numericPaddingRight
            // 
            this.numericPaddingRight.Location = new System.Drawing.Point(393, 73);
            this.numericPaddingRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericPaddingRight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericPaddingRight.Name = "numericPaddingRight";
            this.numericPaddingRight.Size = new System.Drawing.Size(48, 20);
            this.numericPaddingRight.TabIndex = 32;
            this.numericPaddingRight.ValueChanged += new System.EventHandler(this.numericPaddingRight_ValueChanged);
            // 
            // numericPaddingLeft
            // 
            this.numericPaddingLeft.Location = new System.Drawing.Point(393, 46);
            this.numericPaddingLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericPaddingLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericPaddingLeft.Name = "numericPaddingLeft";
            this.numericPaddingLeft.Size = new System.Drawing.Size(48, 20);
            this.numericPaddingLeft.TabIndex = 31;
            this.numericPaddingLeft.ValueChanged += new System.EventHandler(this.numericPaddingLeft_ValueChanged);
            // 
            // numericPaddingBottom
            // 
            this.numericPaddingBottom.Location = new System.Drawing.Point(302, 73);
            this.numericPaddingBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericPaddingBottom.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericPaddingBottom.Name = "numericPaddingBottom";
            this.numericPaddingBottom.Size = new System.Drawing.Size(48, 20);
            this.numericPaddingBottom.TabIndex = 30;
            this.numericPaddingBottom.ValueChanged += new System.EventHandler(this.numericPaddingBottom_ValueChanged);
            // 
            // numericPaddingTop
            // 
            this.numericPaddingTop.Location = new System.Drawing.Point(302, 46);
            this.numericPaddingTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericPaddingTop.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericPaddingTop.Name = "numericPaddingTop";
            this.numericPaddingTop.Size = new System.Drawing.Size(48, 20);
            this.numericPaddingTop.TabIndex = 29;
            this.numericPaddingTop.ValueChanged += new System.EventHandler(this.numericPaddingTop_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(359, 75);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(30, 13);
            this.label16.TabIndex = 28;
            this.label16.Text = "right:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(365, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(24, 13);
            this.label17.TabIndex = 27;
            this.label17.Text = "left:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(257, 75);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(42, 13);
            this.label18.TabIndex = 26;
            this.label18.Text = "bottom:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(271, 48);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(25, 13);
            this.label19.TabIndex = 25;
            this.label19.Text = "top:";
            // 
            // numericMarginRight
            // 
            this.numericMarginRight.Location = new System.Drawing.Point(168, 73);
            this.numericMarginRight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMarginRight.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericMarginRight.Name = "numericMarginRight";
            this.numericMarginRight.Size = new System.Drawing.Size(48, 20);
            this.numericMarginRight.TabIndex = 24;
            this.numericMarginRight.ValueChanged += new System.EventHandler(this.numericMarginRight_ValueChanged);
            // 
            // numericMarginLeft
            // 
            this.numericMarginLeft.Location = new System.Drawing.Point(168, 46);
            this.numericMarginLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMarginLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericMarginLeft.Name = "numericMarginLeft";
            this.numericMarginLeft.Size = new System.Drawing.Size(48, 20);
            this.numericMarginLeft.TabIndex = 23;
            this.numericMarginLeft.ValueChanged += new System.EventHandler(this.numericMarginLeft_ValueChanged);
            // 
            // numericMarginBottom
            // 
            this.numericMarginBottom.Location = new System.Drawing.Point(77, 73);
            this.numericMarginBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMarginBottom.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericMarginBottom.Name = "numericMarginBottom";
            this.numericMarginBottom.Size = new System.Drawing.Size(48, 20);
            this.numericMarginBottom.TabIndex = 22;
            this.numericMarginBottom.ValueChanged += new System.EventHandler(this.numericMarginBottom_ValueChanged);
            // 
            // numericMarginTop
            // 
            this.numericMarginTop.Location = new System.Drawing.Point(77, 46);
            this.numericMarginTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMarginTop.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericMarginTop.Name = "numericMarginTop";
            this.numericMarginTop.Size = new System.Drawing.Size(48, 20);
            this.numericMarginTop.TabIndex = 21;
            this.numericMarginTop.ValueChanged += new System.EventHandler(this.numericMarginTop_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(134, 75);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 13);
            this.label15.TabIndex = 18;
            this.label15.Text = "right";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(140, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 13);
            this.label14.TabIndex = 17;
            this.label14.Text = "left";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(32, 75);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(42, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "bottom:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(49, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(25, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "top:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(240, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Padding:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Margin:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.radCheckBoxPaint);
            this.groupBox1.Controls.Add(this.radCheckBoxAnimate);
            this.groupBox1.Controls.Add(this.numericUpDownThickness);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radDropDownShape);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.labelColor);
            this.groupBox1.Controls.Add(this.radDropDownButtonVisibility);
            this.groupBox1.Controls.Add(this.radButtonColor);
            this.groupBox1.Location = new System.Drawing.Point(5, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(371, 117);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Appearance";
            // 
            // radCheckBoxPaint
            // 
            this.radCheckBoxPaint.BackColor = System.Drawing.Color.White;
            this.radCheckBoxPaint.CheckAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxPaint.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radCheckBoxPaint.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxPaint.ImageList = null;
            this.radCheckBoxPaint.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxPaint.Location = new System.Drawing.Point(252, 77);
            this.radCheckBoxPaint.Name = "radCheckBoxPaint";
            // 
            // 
            // 
            this.radCheckBoxPaint.RootElement.AccessibleDescription = "";
            this.radCheckBoxPaint.RootElement.BackColor = System.Drawing.Color.White;
            this.radCheckBoxPaint.RootElement.KeyTip = "";
            this.radCheckBoxPaint.RootElement.ToolTipText = null;
            this.radCheckBoxPaint.Size = new System.Drawing.Size(109, 23);
            this.radCheckBoxPaint.SmallImageList = null;
            this.radCheckBoxPaint.TabIndex = 42;
            this.radCheckBoxPaint.Text = "Should Paint";
            this.radCheckBoxPaint.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radCheckBoxPaint.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radCheckBoxPaint.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxPaint.Click += new System.EventHandler(this.radCheckBoxPaint_Click);
            // 
            // radCheckBoxAnimate
            // 
            this.radCheckBoxAnimate.BackColor = System.Drawing.Color.White;
            this.radCheckBoxAnimate.CheckAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxAnimate.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radCheckBoxAnimate.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxAnimate.ImageList = null;
            this.radCheckBoxAnimate.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxAnimate.Location = new System.Drawing.Point(252, 47);
            this.radCheckBoxAnimate.Name = "radCheckBoxAnimate";
            // 
            // 
            // 
            this.radCheckBoxAnimate.RootElement.AccessibleDescription = "";
            this.radCheckBoxAnimate.RootElement.BackColor = System.Drawing.Color.White;
            this.radCheckBoxAnimate.RootElement.KeyTip = "";
            this.radCheckBoxAnimate.RootElement.ToolTipText = null;
            this.radCheckBoxAnimate.Size = new System.Drawing.Size(109, 24);
            this.radCheckBoxAnimate.SmallImageList = null;
            this.radCheckBoxAnimate.TabIndex = 41;
            this.radCheckBoxAnimate.Text = "Animate";
            this.radCheckBoxAnimate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radCheckBoxAnimate.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radCheckBoxAnimate.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxAnimate.Click += new System.EventHandler(this.radCheckBoxAnimate_Click);
            // 
            // numericUpDownThickness
            // 
            this.numericUpDownThickness.Location = new System.Drawing.Point(314, 21);
            this.numericUpDownThickness.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownThickness.Name = "numericUpDownThickness";
            this.numericUpDownThickness.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownThickness.TabIndex = 40;
            this.numericUpDownThickness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThickness.ValueChanged += new System.EventHandler(this.numericUpDownThickness_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(249, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Thickness:";
            // 
            // radDropDownShape
            // 
            this.radDropDownShape.BackColor = System.Drawing.Color.White;
            this.radDropDownShape.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radDropDownShape.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.radDropDownShape.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radDropDownShape.ImageList = null;
            this.radDropDownShape.Location = new System.Drawing.Point(49, 48);
            this.radDropDownShape.Name = "radDropDownShape";
            // 
            // 
            // 
            this.radDropDownShape.RootElement.AccessibleDescription = "";
            this.radDropDownShape.RootElement.BackColor = System.Drawing.Color.White;
            this.radDropDownShape.RootElement.KeyTip = "";
            this.radDropDownShape.RootElement.ToolTipText = null;
            this.radDropDownShape.ShowArrow = true;
            this.radDropDownShape.Size = new System.Drawing.Size(118, 23);
            this.radDropDownShape.SmallImageList = null;
            this.radDropDownShape.TabIndex = 37;
            this.radDropDownShape.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radDropDownShape.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radDropDownShape.ThemeName = "StyleBuilder";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(12, 77);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(30, 23);
            this.pictureBox3.TabIndex = 35;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(12, 48);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(30, 23);
            this.pictureBox2.TabIndex = 34;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 23);
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(92, 23);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(134, 13);
            this.labelColor.TabIndex = 6;
            this.labelColor.Text = "Black";
            // 
            // radDropDownButtonVisibility
            // 
            this.radDropDownButtonVisibility.BackColor = System.Drawing.Color.White;
            this.radDropDownButtonVisibility.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radDropDownButtonVisibility.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.radDropDownButtonVisibility.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radDropDownButtonVisibility.ImageList = null;
            this.radDropDownButtonVisibility.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItemVisible,
            this.radMenuItemHidden,
            this.radMenuItemColapsed});
            this.radDropDownButtonVisibility.Location = new System.Drawing.Point(49, 77);
            this.radDropDownButtonVisibility.Name = "radDropDownButtonVisibility";
            // 
            // 
            // 
            this.radDropDownButtonVisibility.RootElement.AccessibleDescription = "";
            this.radDropDownButtonVisibility.RootElement.BackColor = System.Drawing.Color.White;
            this.radDropDownButtonVisibility.RootElement.KeyTip = "";
            this.radDropDownButtonVisibility.RootElement.ToolTipText = null;
            this.radDropDownButtonVisibility.ShowArrow = true;
            this.radDropDownButtonVisibility.Size = new System.Drawing.Size(118, 23);
            this.radDropDownButtonVisibility.SmallImageList = null;
            this.radDropDownButtonVisibility.TabIndex = 5;
            this.radDropDownButtonVisibility.Text = "Visible";
            this.radDropDownButtonVisibility.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radDropDownButtonVisibility.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radDropDownButtonVisibility.ThemeName = "StyleBuilder";
            // 
            // radMenuItemVisible
            // 
            this.radMenuItemVisible.AccessibleDescription = "";
            this.radMenuItemVisible.Class = "RadMenuItem";
            this.radMenuItemVisible.IsMainMenuItem = false;
            this.radMenuItemVisible.KeyTip = "";
            this.radMenuItemVisible.Text = "Visible";
            this.radMenuItemVisible.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemVisible.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemVisible.ToolTipText = null;
            this.radMenuItemVisible.Click += new System.EventHandler(this.radMenuItemVisible_Click);
            // 
            // radMenuItemHidden
            // 
            this.radMenuItemHidden.AccessibleDescription = "";
            this.radMenuItemHidden.Class = "RadMenuItem";
            this.radMenuItemHidden.IsMainMenuItem = false;
            this.radMenuItemHidden.KeyTip = "";
            this.radMenuItemHidden.Text = "Hidden";
            this.radMenuItemHidden.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemHidden.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemHidden.ToolTipText = null;
            this.radMenuItemHidden.Click += new System.EventHandler(this.radMenuItemHidden_Click);
            // 
            // radMenuItemColapsed
            // 
            this.radMenuItemColapsed.AccessibleDescription = "";
            this.radMenuItemColapsed.Class = "RadMenuItem";
            this.radMenuItemColapsed.IsMainMenuItem = false;
            this.radMenuItemColapsed.KeyTip = "";
            this.radMenuItemColapsed.Text = "Colapsed";
            this.radMenuItemColapsed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemColapsed.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemColapsed.ToolTipText = null;
            this.radMenuItemColapsed.Click += new System.EventHandler(this.radMenuItemColapsed_Click);
            // 
            // radButtonColor
            // 
            this.radButtonColor.BackColor = System.Drawing.Color.White;
            this.radButtonColor.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButtonColor.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonColor.ImageList = null;
            this.radButtonColor.Location = new System.Drawing.Point(48, 19);
            this.radButtonColor.Name = "radButtonColor";
            // 
            // 
            // 
            this.radButtonColor.RootElement.AccessibleDescription = "";
            this.radButtonColor.RootElement.BackColor = System.Drawing.Color.White;
            this.radButtonColor.RootElement.KeyTip = "";
            this.radButtonColor.RootElement.ToolTipText = null;
            this.radButtonColor.Size = new System.Drawing.Size(38, 23);
            this.radButtonColor.SmallImageList = null;
            this.radButtonColor.TabIndex = 3;
            this.radButtonColor.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonColor.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButtonColor.ThemeName = "StyleBuilder";
            this.radButtonColor.Click += new System.EventHandler(this.radButtonColor_Click);
            // 
            // BorderSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "BorderSettingsControl";
            this.Size = new System.Drawing.Size(901, 123);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPaddingTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMarginTop)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxPaint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxAnimate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownShape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButtonVisibility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonColor)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.NumericUpDown numericPaddingRight;
		private System.Windows.Forms.NumericUpDown numericPaddingLeft;
		private System.Windows.Forms.NumericUpDown numericPaddingBottom;
		private System.Windows.Forms.NumericUpDown numericPaddingTop;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.NumericUpDown numericMarginRight;
		private System.Windows.Forms.NumericUpDown numericMarginLeft;
		private System.Windows.Forms.NumericUpDown numericMarginBottom;
		private System.Windows.Forms.NumericUpDown numericMarginTop;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelColor;
        private Telerik.WinControls.UI.RadDropDownButton radDropDownButtonVisibility;
        private Telerik.WinControls.UI.RadButton radButtonColor;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemVisible;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemHidden;
        private Telerik.WinControls.UI.RadMenuItem radMenuItemColapsed;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private Telerik.WinControls.UI.RadDropDownButton radDropDownShape;
		private System.Windows.Forms.NumericUpDown numericUpDownThickness;
		private System.Windows.Forms.Label label1;
		private Telerik.WinControls.UI.RadCheckBox radCheckBoxPaint;
		private Telerik.WinControls.UI.RadCheckBox radCheckBoxAnimate;
	}
}

#pragma warning restore 1591
