/*
 * Shows and edits the design-view options of a VsbSettings object: back color, snap-to-grid, and
 * the visibility, color and size of the major and minor grid ticks. InitializeFromSettings copies
 * each stored value into its control. The toggle, spin and color handlers then write each change
 * straight back into Settings, with no separate apply step. Each tick kind is stored as one Size,
 * so a spin handler rebuilds that Size from the stored value and its own axis.
 */
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{

	public class VsbDesignViewSettings : VsbSettingsPage
	{
		private DesignView view = null;

		public VsbDesignViewSettings()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The ColorChanged handlers are subscribed only here, not in InitializeComponent, so a
		/// page built with the parameterless constructor never writes colors back.
		/// </summary>
		public VsbDesignViewSettings( VsbSettings settings ) : base( settings )
		{
			this.InitializeComponent();
			this.Text = "Design View";

			this.view = VSBApplication.Instance.View.DesignView as DesignView;

			this.backColorBox.ColorChanged += new ColorChangedEventHandler( this.backColorBox_ColorChanged );
			this.gridMajorTickColorBox.ColorChanged += new ColorChangedEventHandler( this.gridMajorTickColorBox_ColorChanged );
			this.gridMinorTickColorBox.ColorChanged += new ColorChangedEventHandler( this.gridMinorTickColorBox_ColorChanged );
		}

		/// <summary>
		/// When setting Checked changes a box's state, its toggle handler runs, and that handler is
		/// what enables the matching spins and color box. These controls start disabled, so a box
		/// that stays off keeps its row disabled. Setting each spin Value likewise runs its
		/// ValueChanged handler, which writes the same number back.
		/// </summary>
		protected override void InitializeFromSettings()
		{
			base.InitializeFromSettings();

			this.snapToGridCheck.Checked = this.Settings.SnapToDesignViewGrid;
			this.gridMajorTickCheck.Checked = this.Settings.ShowDesignViewGridMajorTicks;
			this.gridMinorTicksCheck.Checked = this.Settings.ShowDesignViewGridMinorTicks;
			this.backColorBox.BackColor = this.Settings.DesignViewBackColor;
			this.gridMajorTickColorBox.BackColor = this.Settings.DesignViewGridMajorTickColor;
			this.gridMinorTickColorBox.BackColor = this.Settings.DesignViewGridMinorTickColor;


			this.majorTickWidthSpin.Value = this.Settings.DesignViewGridMajorTicks.Width;
			this.majorTickHeightSpin.Value = this.Settings.DesignViewGridMajorTicks.Height;
			this.minorTickWidthSpin.Value = this.Settings.DesignViewGridMinorTicks.Width;
			this.minorTickHeightSpin.Value = this.Settings.DesignViewGridMinorTicks.Height;

		}

		private void snapToGridCheck_ToggleStateChanged( object sender, StateChangedEventArgs args )
		{
			this.Settings.SnapToDesignViewGrid = args.ToggleState == ToggleState.On;
		}

		private void gridMajorTickCheck_ToggleStateChanged( object sender, StateChangedEventArgs args )
		{
			// Turning a row off only hides its ticks and locks its editors; the stored size and
			// color stay as they were.
			bool on = args.ToggleState == ToggleState.On;
			this.Settings.ShowDesignViewGridMajorTicks = on;
			this.majorTickWidthSpin.Enabled = on;
			this.majorTickHeightSpin.Enabled = on;
			this.gridMajorTickColorBox.Enabled = on;
		}

		/// <summary>
		/// Replaces only the width. With stored major ticks of 10x20 and the spin at 15, the
		/// setting becomes 15x20. The int cast truncates the decimal spin value, so 15.9 is stored
		/// as 15.
		/// </summary>
		private void majorTickWidthSpin_ValueChanged( object sender, System.EventArgs e )
		{
			System.Drawing.Size s = this.Settings.DesignViewGridMajorTicks;
			this.Settings.DesignViewGridMajorTicks = new System.Drawing.Size( (int)this.majorTickWidthSpin.Value, s.Height );
		}

		private void majorTickHeightSpin_ValueChanged( object sender, System.EventArgs e )
		{
			System.Drawing.Size s = this.Settings.DesignViewGridMajorTicks;
			this.Settings.DesignViewGridMajorTicks = new System.Drawing.Size( s.Width, (int)this.majorTickHeightSpin.Value );
		}

		private void gridMinorTicksCheck_ToggleStateChanged( object sender, StateChangedEventArgs args )
		{
			bool on = args.ToggleState == ToggleState.On;
			this.Settings.ShowDesignViewGridMinorTicks = on;

			this.minorTickWidthSpin.Enabled = on;
			this.minorTickHeightSpin.Enabled = on;
			this.gridMinorTickColorBox.Enabled = on;
		}

		/// <summary>
		/// Same scheme as the major-tick spins, applied to the minor-tick Size.
		/// </summary>
		private void minorTickWidthSpin_ValueChanged( object sender, System.EventArgs e )
		{
			System.Drawing.Size s = this.Settings.DesignViewGridMinorTicks;
			this.Settings.DesignViewGridMinorTicks = new System.Drawing.Size( (int)this.minorTickWidthSpin.Value, s.Height );
		}

		private void minorTickHeightSpin_ValueChanged( object sender, System.EventArgs e )
		{
			System.Drawing.Size s = this.Settings.DesignViewGridMinorTicks;
			this.Settings.DesignViewGridMinorTicks = new System.Drawing.Size( s.Width, (int)this.minorTickHeightSpin.Value );
		}

		private void backColorBox_ColorChanged( object sender, ColorChangedEventArgs args )
		{
			this.Settings.DesignViewBackColor = args.SelectedColor;
		}

		private void gridMajorTickColorBox_ColorChanged( object sender, ColorChangedEventArgs args )
		{
			this.Settings.DesignViewGridMajorTickColor = args.SelectedColor;
		}

		private void gridMinorTickColorBox_ColorChanged( object sender, ColorChangedEventArgs args )
		{
			this.Settings.DesignViewGridMinorTickColor = args.SelectedColor;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// BeginInit and SuspendLayout run before any property is set, and EndInit and ResumeLayout
		/// run at the end, so layout happens once after the whole control tree is built. The toggle
		/// and spin handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.snapToGridCheck = new RadCheckBox();
			this.gridMajorTickCheck = new RadCheckBox();
			this.majorTickWidthSpin = new RadSpinEditor();
			this.radLabel1 = new RadLabel();
			this.radLabel2 = new RadLabel();
			this.majorTickHeightSpin = new RadSpinEditor();
			this.gridMinorTicksCheck = new RadCheckBox();
			this.radLabel3 = new RadLabel();
			this.minorTickHeightSpin = new RadSpinEditor();
			this.radLabel4 = new RadLabel();
			this.minorTickWidthSpin = new RadSpinEditor();
			this.gridMajorTickColorBox = new ColorBox();
			this.radGroupBox1 = new RadGroupBox();
			this.radLabel7 = new RadLabel();
			this.gridMinorTickColorBox = new ColorBox();
			this.radLabel6 = new RadLabel();
			this.radGroupBox2 = new RadGroupBox();
			this.backColorBox = new ColorBox();
			this.radLabel5 = new RadLabel();
			((System.ComponentModel.ISupportInitialize)( this.snapToGridCheck ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.gridMajorTickCheck ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.majorTickWidthSpin ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel1 ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel2 ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.majorTickHeightSpin ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.gridMinorTicksCheck ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel3 ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.minorTickHeightSpin ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel4 ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.minorTickWidthSpin ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radGroupBox1 ) ).BeginInit();
			this.radGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)( this.radLabel7 ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel6 ) ).BeginInit();
			((System.ComponentModel.ISupportInitialize)( this.radGroupBox2 ) ).BeginInit();
			this.radGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)( this.radLabel5 ) ).BeginInit();
			this.SuspendLayout();

			// snapToGridCheck
			this.snapToGridCheck.AutoSize = true;
			this.snapToGridCheck.Location = new System.Drawing.Point( 13, 138 );
			this.snapToGridCheck.Name = "snapToGridCheck";
			this.snapToGridCheck.Size = new System.Drawing.Size( 84, 15 );
			this.snapToGridCheck.TabIndex = 13;
			this.snapToGridCheck.Text = "Snap to Grid";
			this.snapToGridCheck.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.snapToGridCheck_ToggleStateChanged);

			// gridMajorTickCheck
			this.gridMajorTickCheck.AutoSize = true;
			this.gridMajorTickCheck.Location = new System.Drawing.Point( 13, 32 );
			this.gridMajorTickCheck.Name = "gridMajorTickCheck";
			this.gridMajorTickCheck.Size = new System.Drawing.Size( 103, 15 );
			this.gridMajorTickCheck.TabIndex = 0;
			this.gridMajorTickCheck.Text = "Grid Major Ticks";
			this.gridMajorTickCheck.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.gridMajorTickCheck_ToggleStateChanged);

			// majorTickWidthSpin
			this.majorTickWidthSpin.Enabled = false;
			this.majorTickWidthSpin.Location = new System.Drawing.Point( 198, 53 );
			this.majorTickWidthSpin.Name = "majorTickWidthSpin";
			this.majorTickWidthSpin.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.majorTickWidthSpin.ShowBorder = true;
			this.majorTickWidthSpin.Size = new System.Drawing.Size( 66, 20 );
			this.majorTickWidthSpin.TabIndex = 4;
			this.majorTickWidthSpin.ValueChanged += new System.EventHandler(this.majorTickWidthSpin_ValueChanged);

			// radLabel1
			this.radLabel1.Location = new System.Drawing.Point( 156, 53 );
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size( 36, 14 );
			this.radLabel1.TabIndex = 3;
			this.radLabel1.Text = "Width:";
			this.radLabel1.TextWrap = true;

			// radLabel2
			this.radLabel2.Location = new System.Drawing.Point( 270, 53 );
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size( 40, 14 );
			this.radLabel2.TabIndex = 6;
			this.radLabel2.Text = "Height:";
			this.radLabel2.TextWrap = true;

			// majorTickHeightSpin
			this.majorTickHeightSpin.Enabled = false;
			this.majorTickHeightSpin.Location = new System.Drawing.Point( 316, 53 );
			this.majorTickHeightSpin.Name = "majorTickHeightSpin";
			this.majorTickHeightSpin.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.majorTickHeightSpin.ShowBorder = true;
			this.majorTickHeightSpin.Size = new System.Drawing.Size( 66, 20 );
			this.majorTickHeightSpin.TabIndex = 5;
			this.majorTickHeightSpin.ValueChanged += new System.EventHandler(this.majorTickHeightSpin_ValueChanged);

			// gridMinorTicksCheck
			this.gridMinorTicksCheck.AutoSize = true;
			this.gridMinorTicksCheck.Location = new System.Drawing.Point( 13, 85 );
			this.gridMinorTicksCheck.Name = "gridMinorTicksCheck";
			this.gridMinorTicksCheck.Size = new System.Drawing.Size( 103, 15 );
			this.gridMinorTicksCheck.TabIndex = 6;
			this.gridMinorTicksCheck.Text = "Grid Minor Ticks";
			this.gridMinorTicksCheck.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.gridMinorTicksCheck_ToggleStateChanged);

			// radLabel3
			this.radLabel3.Location = new System.Drawing.Point( 270, 106 );
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size( 40, 14 );
			this.radLabel3.TabIndex = 11;
			this.radLabel3.Text = "Height:";
			this.radLabel3.TextWrap = true;

			// minorTickHeightSpin
			this.minorTickHeightSpin.Enabled = false;
			this.minorTickHeightSpin.Location = new System.Drawing.Point( 316, 106 );
			this.minorTickHeightSpin.Name = "minorTickHeightSpin";
			this.minorTickHeightSpin.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.minorTickHeightSpin.ShowBorder = true;
			this.minorTickHeightSpin.Size = new System.Drawing.Size( 66, 20 );
			this.minorTickHeightSpin.TabIndex = 12;
			this.minorTickHeightSpin.ValueChanged += new System.EventHandler(this.minorTickHeightSpin_ValueChanged);

			// radLabel4
			this.radLabel4.Location = new System.Drawing.Point( 156, 106 );
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size( 36, 14 );
			this.radLabel4.TabIndex = 9;
			this.radLabel4.Text = "Width:";
			this.radLabel4.TextWrap = true;

			// minorTickWidthSpin
			this.minorTickWidthSpin.Enabled = false;
			this.minorTickWidthSpin.Location = new System.Drawing.Point( 198, 106 );
			this.minorTickWidthSpin.Name = "minorTickWidthSpin";
			this.minorTickWidthSpin.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.minorTickWidthSpin.ShowBorder = true;
			this.minorTickWidthSpin.Size = new System.Drawing.Size( 66, 20 );
			this.minorTickWidthSpin.TabIndex = 10;
			this.minorTickWidthSpin.ValueChanged += new System.EventHandler(this.minorTickWidthSpin_ValueChanged);

			// gridMajorTickColorBox
			this.gridMajorTickColorBox.BackColor = System.Drawing.Color.White;
			this.gridMajorTickColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gridMajorTickColorBox.Location = new System.Drawing.Point( 71, 53 );
			this.gridMajorTickColorBox.Name = "gridMajorTickColorBox";
			this.gridMajorTickColorBox.Size = new System.Drawing.Size( 79, 20 );
			this.gridMajorTickColorBox.TabIndex = 2;

			// radGroupBox1
			this.radGroupBox1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.radGroupBox1.Controls.Add( this.radLabel7 );
			this.radGroupBox1.Controls.Add( this.gridMinorTickColorBox );
			this.radGroupBox1.Controls.Add( this.radLabel6 );
			this.radGroupBox1.Controls.Add( this.gridMajorTickColorBox );
			this.radGroupBox1.Controls.Add( this.snapToGridCheck );
			this.radGroupBox1.Controls.Add( this.radLabel3 );
			this.radGroupBox1.Controls.Add( this.gridMajorTickCheck );
			this.radGroupBox1.Controls.Add( this.minorTickHeightSpin );
			this.radGroupBox1.Controls.Add( this.majorTickWidthSpin );
			this.radGroupBox1.Controls.Add( this.radLabel4 );
			this.radGroupBox1.Controls.Add( this.radLabel1 );
			this.radGroupBox1.Controls.Add( this.minorTickWidthSpin );
			this.radGroupBox1.Controls.Add( this.majorTickHeightSpin );
			this.radGroupBox1.Controls.Add( this.gridMinorTicksCheck );
			this.radGroupBox1.Controls.Add( this.radLabel2 );
			this.radGroupBox1.FooterImageIndex = -1;
			this.radGroupBox1.FooterImageKey = "";
			this.radGroupBox1.HeaderImageIndex = -1;
			this.radGroupBox1.HeaderImageKey = "";
			this.radGroupBox1.HeaderMargin = new System.Windows.Forms.Padding( 0 );
			this.radGroupBox1.HeaderText = "Grid";
			this.radGroupBox1.Location = new System.Drawing.Point( 8, 87 );
			this.radGroupBox1.Name = "radGroupBox1";
			this.radGroupBox1.Padding = new System.Windows.Forms.Padding( 10, 20, 10, 10 );
			this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding( 10, 20, 10, 10 );
			this.radGroupBox1.Size = new System.Drawing.Size( 448, 168 );
			this.radGroupBox1.TabIndex = 1;
			this.radGroupBox1.Text = "Grid";

			// radLabel7
			this.radLabel7.Location = new System.Drawing.Point( 31, 106 );
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size( 34, 14 );
			this.radLabel7.TabIndex = 7;
			this.radLabel7.Text = "Color:";
			this.radLabel7.TextWrap = true;

			// gridMinorTickColorBox
			this.gridMinorTickColorBox.BackColor = System.Drawing.Color.White;
			this.gridMinorTickColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gridMinorTickColorBox.Location = new System.Drawing.Point( 71, 106 );
			this.gridMinorTickColorBox.Name = "gridMinorTickColorBox";
			this.gridMinorTickColorBox.Size = new System.Drawing.Size( 79, 20 );
			this.gridMinorTickColorBox.TabIndex = 8;

			// radLabel6
			this.radLabel6.Location = new System.Drawing.Point( 31, 53 );
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size( 34, 14 );
			this.radLabel6.TabIndex = 1;
			this.radLabel6.Text = "Color:";
			this.radLabel6.TextWrap = true;

			// radGroupBox2
			this.radGroupBox2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.radGroupBox2.Controls.Add( this.backColorBox );
			this.radGroupBox2.Controls.Add( this.radLabel5 );
			this.radGroupBox2.FooterImageIndex = -1;
			this.radGroupBox2.FooterImageKey = "";
			this.radGroupBox2.HeaderImageIndex = -1;
			this.radGroupBox2.HeaderImageKey = "";
			this.radGroupBox2.HeaderMargin = new System.Windows.Forms.Padding( 0 );
			this.radGroupBox2.HeaderText = "General";
			this.radGroupBox2.Location = new System.Drawing.Point( 8, 8 );
			this.radGroupBox2.Name = "radGroupBox2";
			this.radGroupBox2.Padding = new System.Windows.Forms.Padding( 10, 20, 10, 10 );
			this.radGroupBox2.RootElement.Padding = new System.Windows.Forms.Padding( 10, 20, 10, 10 );
			this.radGroupBox2.Size = new System.Drawing.Size( 448, 73 );
			this.radGroupBox2.TabIndex = 0;
			this.radGroupBox2.Text = "General";

			// backColorBox
			this.backColorBox.BackColor = System.Drawing.Color.White;
			this.backColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.backColorBox.Location = new System.Drawing.Point( 91, 32 );
			this.backColorBox.Name = "backColorBox";
			this.backColorBox.Size = new System.Drawing.Size( 79, 20 );
			this.backColorBox.TabIndex = 1;

			// radLabel5
			this.radLabel5.Location = new System.Drawing.Point( 13, 32 );
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size( 63, 14 );
			this.radLabel5.TabIndex = 0;
			this.radLabel5.Text = "Back Color:";
			this.radLabel5.TextWrap = true;

			// VsbDesignViewSettings
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.radGroupBox2 );
			this.Controls.Add( this.radGroupBox1 );
			this.Name = "VsbDesignViewSettings";
			this.Padding = new System.Windows.Forms.Padding( 5 );
			this.Size = new System.Drawing.Size( 464, 266 );
			((System.ComponentModel.ISupportInitialize)( this.snapToGridCheck ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.gridMajorTickCheck ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.majorTickWidthSpin ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel1 ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel2 ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.majorTickHeightSpin ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.gridMinorTicksCheck ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel3 ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.minorTickHeightSpin ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel4 ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.minorTickWidthSpin ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radGroupBox1 ) ).EndInit();
			this.radGroupBox1.ResumeLayout( false );
			this.radGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)( this.radLabel7 ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radLabel6 ) ).EndInit();
			((System.ComponentModel.ISupportInitialize)( this.radGroupBox2 ) ).EndInit();
			this.radGroupBox2.ResumeLayout( false );
			this.radGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)( this.radLabel5 ) ).EndInit();
			this.ResumeLayout( false );
		}

		private System.ComponentModel.IContainer components;
		private RadCheckBox snapToGridCheck;
		private RadCheckBox gridMajorTickCheck;
		private RadSpinEditor majorTickWidthSpin;
		private RadLabel radLabel1;
		private RadLabel radLabel2;
		private RadSpinEditor majorTickHeightSpin;
		private RadCheckBox gridMinorTicksCheck;
		private RadLabel radLabel3;
		private RadSpinEditor minorTickHeightSpin;
		private RadLabel radLabel4;
		private RadSpinEditor minorTickWidthSpin;
		private ColorBox gridMajorTickColorBox;
		private RadGroupBox radGroupBox1;
		private RadGroupBox radGroupBox2;
		private ColorBox backColorBox;
		private RadLabel radLabel5;
		private RadLabel radLabel7;
		private ColorBox gridMinorTickColorBox;
		private RadLabel radLabel6;
	}
}
