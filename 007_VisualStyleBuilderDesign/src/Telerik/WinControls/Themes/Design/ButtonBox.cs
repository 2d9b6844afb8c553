/*
 * Hosts a button, a borderless multiline text box and a drop-down list combo box in one user
 * control, and shows some of them depending on ControlStyle. Setting ControlStyle runs
 * OnControlStyleChanged, which sets each child's visibility and then raises ControlStyleChanged.
 * On every resize the text box is sized to leave 27 pixels for the right-docked button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.Themes.Design
{
	/// <summary>
	/// Summary description for ButtonBox.
	/// </summary>
	[ToolboxItem(false)]
	public class ButtonBox : UserControl
	{
		public Button button1;
		public TextBox textBox1;
		public ComboBox comboBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Public Properties

		public enum Style
		{
			ComboBox, EditBox, TextBox
		};

		/// <summary>
		/// Defaults to EditBox, but visibility is applied only when the ControlStyle setter runs,
		/// so until then all three child controls keep their designer visibility.
		/// </summary>
		private Style controlStyle = Style.EditBox;

		public Style ControlStyle
		{
			get
			{
				return this.controlStyle;
			}
			set
			{
				// The setter runs the change path even when the new value equals the old one.
				controlStyle = value;
				this.OnControlStyleChanged(EventArgs.Empty);
			}
		}


		#endregion

		public ButtonBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Setting this size fires the Resize handler: at 127 by 22 the text box becomes 100 by
			// 22 and the button 20 pixels high.
			this.Size = new Size(127, 22);

			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		

		/// <summary>
		/// EditBox shows the button and the text box, ComboBox shows only the combo box, and the
		/// remaining TextBox value shows only the text box.
		/// </summary>
		public virtual void OnControlStyleChanged(EventArgs e)
		{
			if (this.ControlStyle == Style.EditBox)
			{
				this.button1.Visible = true;
				this.textBox1.Visible = true;
				this.comboBox1.Visible = false;
			}
			else if (this.controlStyle == Style.ComboBox)
			{
				this.button1.Visible = false;
				this.textBox1.Visible = false;
				this.comboBox1.Visible = true;
		
			}
			else
			{
				this.button1.Visible = false;
				this.textBox1.Visible = true;
				this.comboBox1.Visible = false;
							
			}

			this.ButtonBox_ControlStyleChanged(this, e);
		}

		private void ButtonBox_ControlStyleChanged(object sender, EventArgs e)
		{	
			if (this.ControlStyleChanged != null)
			{
				// Listeners always receive EventArgs.Empty, not the arguments passed to
				// OnControlStyleChanged.
				this.ControlStyleChanged(this, EventArgs.Empty);
			}
		}


		public event EventHandler ControlStyleChanged;
		
		private void buttonBox_Load(object sender, System.EventArgs e)
		{
		
		}

		private void buttonBox_Resize(object sender, System.EventArgs e)
		{
			// Subtracting 27, the button's designer width, makes the left-docked text box end
			// where the button begins; the button is kept 2 pixels shorter than the control.
			this.textBox1.Size = new Size(this.Size.Width-27,this.Size.Height);
			this.button1.Size = new Size(this.button1.Width,this.Height-2);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Dock = System.Windows.Forms.DockStyle.Right;
			this.button1.Location = new System.Drawing.Point(101, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(27, 149);
			this.button1.TabIndex = 0;
			this.button1.Text = "...";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(100, 149);
			this.textBox1.TabIndex = 1;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(100, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(1, 21);
			this.comboBox1.TabIndex = 2;
			// 
			// ButtonBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button1);
			this.Name = "ButtonBox";
			this.Size = new System.Drawing.Size(128, 149);
			this.Load += new System.EventHandler(this.buttonBox_Load);
			this.Resize += new System.EventHandler(this.buttonBox_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		
	}
}
