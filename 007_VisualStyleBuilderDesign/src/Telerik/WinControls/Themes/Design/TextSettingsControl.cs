/*
 * Edits the text-related style properties of one element through an IVisualStyleBuilder. Assigning
 * Element reads padding, visibility, text alignment, rendering hint, font, fore color and
 * ShouldPaint through Designer.GetValue and shows them in the child controls. Each event handler
 * reads the current value again, changes one part, writes it back with Designer.SetProperty and
 * then calls Designer.EditedStyleChanged. Reads always use the element field, while writes go
 * either to that field or to Designer.SelectedNode.Element, depending on the handler. The loading
 * flag is shared state that keeps the population pass from being written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
 
using System.Windows.Forms;
 
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Enumerations;
using VisualStyleBuilder.Design;
 
namespace Telerik.WinControls.Themes.Design
{
    /// <summary>
    /// All current values are pulled into the controls in the Element setter, so Designer has to
    /// hold a builder before Element is assigned.
    /// </summary>
    public class TextSettingsControl : UserControl, ISettingsControl {
        #region Constructors
        /// <summary>
        /// Runs once, before the first instance is created, so the three resource themes are
        /// registered before InitializeComponent assigns ThemeName values.
        /// </summary>
        static TextSettingsControl()
        {
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "VisualStyleBuilder.Design.Resources.ToggleButtonStyleBuilder.xml");
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "VisualStyleBuilder.Design.Resources.ButtonStyleBuilder.xml");
            ThemeResolutionService.RegisterThemeFromStorage(ThemeStorageType.Resource, "VisualStyleBuilder.Design.Resources.DropDownStyleBuilder.xml");
        }
 
        public TextSettingsControl() {
            InitializeComponent();
 
            // Fills the family combo with every family in FontFamily.Families. The font-name
            // handler later builds a Font from the chosen item's text.
            foreach (FontFamily ff in FontFamily.Families)
            {
                RadComboBoxItem rci = new RadComboBoxItem();
                rci.Text = ff.Name;
                this.radComboBox1.Items.Add(rci);
            }
 
            // Size choices run from 6 to 35 inclusive, because the bound is exclusive. Sizes are
            // stored as integer text and parsed back with int.Parse.
            for (int i = 6; i < 36; i++ )
            {
                RadComboBoxItem rci = new RadComboBoxItem();
                rci.Text = "" + i;
                this.radComboBox2.Items.Add(rci);
            }
 
            // Builds a colour swatch inside the colour button: a black solid border plus a
            // FillPrimitive, both filling the available size. colorPrimitive's BackColor is what
            // shows the current ForeColor.
            RadElement el = new RadElement();
            el.AutoSize = true;
            el.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            el.Size = new Size(20, 10);
            el.Margin = new Padding(4, 4, 4, 4);
            el.Alignment = ContentAlignment.MiddleCenter;
            BorderPrimitive border = new BorderPrimitive();
            border.ForeColor = Color.Black;
            border.GradientStyle = GradientStyles.Solid;
            border.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            el.Children.Add(border);
            colorPrimitive = new FillPrimitive();
            colorPrimitive.GradientStyle = GradientStyles.Solid;
            colorPrimitive.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            el.Children.Add(colorPrimitive);
            radButtonColor.ButtonElement.Children.Add(el);
 
        }
        /// <summary>
        /// The edited element. It is the source for every GetValue call in this control.
        /// </summary>
        private RadElement element;
        private IVisualStyleBuilder designer;
        /// <summary>
        /// Swatch fill. Its BackColor mirrors the element's ForeColor after loading and after each
        /// accepted colour choice.
        /// </summary>
        private FillPrimitive colorPrimitive;
        private bool loading;
        #endregion
 
 
        #region ISettingsControl Members
 
        public IVisualStyleBuilder Designer {
            get {
                return designer;
            }
            set {
                designer = value;
            }
        }
 
        public RadElement Element {
            get
            {
                return element;
            }
            set
            {
                // Designer must be set before Element, since every value below is read through it.
                // While loading is true, the padding and font combo handlers skip their write-back,
                // so filling the spin boxes and combos does not push the same values straight back.
                // Only those six handlers test the flag.
                loading = true;
                
                element = value;
                // Padding is a struct, so p is a local value. The spin boxes accept -1000 to 1000,
                // and a side outside that range would make the Value assignment throw.
                Padding p = (Padding)this.Designer.GetValue(this.element, "Padding");
                numericPaddingLeft.Value = p.Left;
                numericPaddingRight.Value = p.Right;
                numericPaddingTop.Value = p.Top;
                numericPaddingBottom.Value = p.Bottom;
                this.radDropDownButtonVisibility.Text = Designer.GetValue(element, "Visibility").ToString();
                ContentAlignment ca = (ContentAlignment)Designer.GetValue(element, "TextAlignment");
                this.radDropDownAlignment.Text = ca.ToString();
				// Gives the alignment button the image of the menu item whose text matches the
				// enum name. If nothing matches, the button keeps its previous image.
				foreach (RadMenuItem item in this.radDropDownAlignment.Items) {
					if (item.Text == this.radDropDownAlignment.Text) this.radDropDownAlignment.Image = item.Image;
				}
                this.radDropDownRendering.Text = Designer.GetValue(element,"TextRenderingHint").ToString();
                Font f = (Font)Designer.GetValue(element, "Font");
                this.radComboBox1.Text = f.Name;
                // The cast truncates fractional sizes, so a font of 8.25 points shows as "8".
                this.radComboBox2.Text = "" + (int)f.Size;
                this.colorPrimitive.BackColor = (Color)Designer.GetValue(element, "ForeColor");
                // A ShouldPaint of true maps to On and false maps to Off. The bold, italic and
                // underline toggles are not set here.
                this.radCheckBoxPaint.ToggleState = (bool)Designer.GetValue(this.element, "ShouldPaint") == true ? ToggleState.On : ToggleState.Off;
                loading = false;
            }
        }
 
        public bool IsSupportedElementType(Type type) {
            // Uses an exact type comparison, so types derived from TextPrimitive return false.
            return type == typeof(TextPrimitive);
        }
 
        /// <summary>
        /// Always reports false; assigned values are discarded.
        /// </summary>
        public bool EnableAnimation
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        #endregion
 
        #region Events
        
        /// <summary>
        /// Replaces only the top side of the current padding. For example, (left 2, top 3, right 4,
        /// bottom 5) with top set to 7 becomes (2, 7, 4, 5). The other three padding handlers
        /// follow the same pattern for their own side.
        /// </summary>
        private void numericPaddingTop_ValueChanged(object sender, EventArgs e)  {
            if (!loading) {
                Padding p = (Padding)this.Designer.GetValue(this.element, "Padding");
                p.Top = (int)numericPaddingTop.Value;
                Designer.SetProperty(this.Designer.SelectedNode.Element,"Padding", p);
                this.Designer.EditedStyleChanged();
            }
        }
 
        private void numericPaddingBottom_ValueChanged(object sender, EventArgs e) {
            if (!loading) {
                Padding p = (Padding)this.Designer.GetValue(this.element, "Padding");
                p.Bottom = (int)numericPaddingBottom.Value;
                Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", p);
                this.Designer.EditedStyleChanged();
            }
        }
 
        private void numericPaddingLeft_ValueChanged(object sender, EventArgs e) {
            if (!loading) {
                Padding p = (Padding)this.Designer.GetValue(this.element, "Padding");
                p.Left = (int)numericPaddingLeft.Value;
                Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", p);
                this.Designer.EditedStyleChanged();
            }
        }
 
        private void numericPaddingRight_ValueChanged(object sender, EventArgs e) {
            if (!loading) {
                Padding p = (Padding)this.Designer.GetValue(this.element, "Padding");
                p.Right = (int)numericPaddingRight.Value;
                Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", p);
                this.Designer.EditedStyleChanged();
            }
        }
        
 
        /// <summary>
        /// The dialog opens on the current ForeColor. On cancel nothing changes; on OK the swatch
        /// and the property are both updated.
        /// </summary>
        private void radButtonColor_Click(object sender, EventArgs e) {
            RadColorDialogForm form = new RadColorDialogForm();
            form.SelectedColor = (Color)Designer.GetValue(this.element, "ForeColor");
            if (form.ShowDialog() == DialogResult.OK) {
                this.colorPrimitive.BackColor = form.SelectedColor;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "ForeColor", form.SelectedColor);
                this.Designer.EditedStyleChanged();
            }
        }
 
        /// <summary>
        /// Adds or clears only the Bold flag on the current style, keeping family and size. For
        /// example, Bold|Italic with the toggle going off gives Italic. There is no loading check
        /// here.
        /// </summary>
        private void radToggleBold_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            Font f = (Font)this.Designer.GetValue(this.element, "Font");
            FontStyle style = f.Style;
            // Setting the flag with |= and clearing it with &= ~ leaves the other style flags
            // untouched.
            if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On) style |= FontStyle.Bold;
            else style &= ~FontStyle.Bold;
            Designer.SetProperty(this.Designer.SelectedNode.Element, "Font", new Font(f, style));
            this.Designer.EditedStyleChanged();
        }
 
        private void radToggleItalic_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            Font f = (Font)this.Designer.GetValue(this.element, "Font");
            FontStyle style = f.Style;
            if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On) style |= FontStyle.Italic;
            else style &= ~FontStyle.Italic;
            Designer.SetProperty(this.Designer.SelectedNode.Element, "Font", new Font(f, style));
            this.Designer.EditedStyleChanged();
        }
 
        private void radToggleUnderline_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            Font f = (Font)this.Designer.GetValue(this.element, "Font");
            FontStyle style = f.Style;
            if (args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On) style |= FontStyle.Underline;
            else style &= ~FontStyle.Underline;
            Designer.SetProperty(this.Designer.SelectedNode.Element, "Font", new Font(f, style));
            this.Designer.EditedStyleChanged();
        }
        
        /// <summary>
        /// The three visibility handlers set both the button text and the property, so the
        /// displayed text matches ElementVisibility.ToString.
        /// </summary>
        private void radMenuItemVisible_Click(object sender, EventArgs e)
        {
            this.radDropDownButtonVisibility.Text = ElementVisibility.Visible.ToString();
            Designer.SetProperty(this.Designer.SelectedNode.Element, "Visibility", ElementVisibility.Visible);
            this.Designer.EditedStyleChanged();
        }
 
        private void radMenuItemHidden_Click(object sender, EventArgs e)
        {
            this.radDropDownButtonVisibility.Text = ElementVisibility.Hidden.ToString();
            Designer.SetProperty(this.Designer.SelectedNode.Element, "Visibility", ElementVisibility.Hidden);
            this.Designer.EditedStyleChanged();
        }
 
        private void radMenuItemColapsed_Click(object sender, EventArgs e)
        {
            this.radDropDownButtonVisibility.Text = ElementVisibility.Collapsed.ToString();
            Designer.SetProperty(this.Designer.SelectedNode.Element, "Visibility", ElementVisibility.Collapsed);
            this.Designer.EditedStyleChanged();
        }
 
        /// <summary>
        /// Item texts are ContentAlignment member names, so Enum.Parse turns "TopLeft" into
        /// ContentAlignment.TopLeft. Text that is not a member name would make the parse throw.
        /// </summary>
        private void radMenuAlignment_Click(object sender, EventArgs e)
        {
            this.radDropDownAlignment.Text = (sender as RadMenuItem).Text;
            ContentAlignment ca = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), this.radDropDownAlignment.Text);
            
			foreach (RadMenuItem item in this.radDropDownAlignment.Items) {
				if (item.Text == this.radDropDownAlignment.Text) this.radDropDownAlignment.Image = item.Image;
			}
            Designer.SetProperty(element,"TextAlignment", ca);
            this.Designer.EditedStyleChanged();
        }
 
        private void radMenuItemRendering_Click(object sender, EventArgs e)
        {
			this.radDropDownRendering.Text = (sender as RadMenuItem).Text;
			// Each rendering item's Tag holds the integer value of a TextRenderingHint. For
			// example, "4" casts to TextRenderingHint.AntiAlias, which matches that item's text.
			Designer.SetProperty(element, "TextRenderingHint", (TextRenderingHint)int.Parse((string)(sender as RadMenuItem).Tag));
			this.Designer.EditedStyleChanged();
        }
 
        /// <summary>
        /// Replaces only the family of the current font, keeping its size and style.
        /// </summary>
        private void radComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
			Font f = (Font)Designer.GetValue(element, "Font");
			FontStyle fs = f.Style;
			float size = f.Size;
			Font ff = new Font((this.radComboBox1.SelectedItem as RadComboBoxItem).Text, size, fs);
			Designer.SetProperty(this.element, "Font", ff);
			this.Designer.EditedStyleChanged();
        }
 
        /// <summary>
        /// Replaces only the size of the current font with the parsed integer, keeping family and
        /// style. For example, choosing "12" for a 9-point bold font gives a 12-point bold font of
        /// the same family.
        /// </summary>
        private void radComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading) return;
            Font f = (Font)Designer.GetValue(element, "Font");
            FontStyle fs = f.Style;
            float size = int.Parse((this.radComboBox2.SelectedItem as RadComboBoxItem).Text);
            Font ff = new Font(f.FontFamily, size, fs);
            Designer.SetProperty(this.element, "Font", ff);
            this.Designer.EditedStyleChanged();
        }
 
        /// <summary>
        /// Writes the negation of the check box's ToggleState as read inside the Click handler.
        /// This handler does not check loading.
        /// </summary>
        private void radCheckBoxPaint_Click(object sender, EventArgs e)
        {
            bool value = !(this.radCheckBoxPaint.ToggleState == ToggleState.On);
            Designer.SetProperty(this.Designer.SelectedNode.Element, "ShouldPaint", value);
            this.Designer.EditedStyleChanged();
        }
 
        #endregion
 
        /// <summary>
        /// Disposes the designer component container when called from Dispose(), then lets the base
        /// class release the control and its children.
        /// </summary>
        protected override void Dispose (bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	    #region Component Designer generated code
	    private System.ComponentModel.IContainer components = null;

	    /// <summary>
	    /// Wires each alignment item to radMenuAlignment_Click and each rendering item to
	    /// radMenuItemRendering_Click. The spin boxes get their -1000 to 1000 range here through
	    /// decimal bit arrays, where int.MinValue in the last element sets the sign bit.
	    /// </summary>
	    private void InitializeComponent()
	    {
	      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (TextSettingsControl));
	      this.groupBox1 = new System.Windows.Forms.GroupBox();
	      this.radCheckBoxPaint = new RadCheckBox();
	      this.radToggleUnderline = new RadToggleButton();
	      this.radToggleItalic = new RadToggleButton();
	      this.radToggleBold = new RadToggleButton();
	      this.radDropDownAlignment = new RadDropDownButton();
	      this.radMenuItem10 = new RadMenuItem();
	      this.radMenuItem11 = new RadMenuItem();
	      this.radMenuItem12 = new RadMenuItem();
	      this.radMenuItem13 = new RadMenuItem();
	      this.radMenuItem14 = new RadMenuItem();
	      this.radMenuItem15 = new RadMenuItem();
	      this.radMenuItem16 = new RadMenuItem();
	      this.radMenuItem17 = new RadMenuItem();
	      this.radMenuItem18 = new RadMenuItem();
	      this.radDropDownRendering = new RadDropDownButton();
	      this.radMenuItem4 = new RadMenuItem();
	      this.radMenuItem5 = new RadMenuItem();
	      this.radMenuItem6 = new RadMenuItem();
	      this.radMenuItem7 = new RadMenuItem();
	      this.radMenuItem8 = new RadMenuItem();
	      this.radMenuItem9 = new RadMenuItem();
	      this.pictureBox2 = new System.Windows.Forms.PictureBox();
	      this.pictureBox1 = new System.Windows.Forms.PictureBox();
	      this.pictureBox3 = new System.Windows.Forms.PictureBox();
	      this.radDropDownButtonVisibility = new RadDropDownButton();
	      this.radMenuItemVisible = new RadMenuItem();
	      this.radMenuItemHidden = new RadMenuItem();
	      this.radMenuItemColapsed = new RadMenuItem();
	      this.radButtonColor = new RadButton();
	      this.radComboBox2 = new RadComboBox();
	      this.radComboBox1 = new RadComboBox();
	      this.groupBox2 = new System.Windows.Forms.GroupBox();
	      this.numericPaddingRight = new System.Windows.Forms.NumericUpDown();
	      this.numericPaddingLeft = new System.Windows.Forms.NumericUpDown();
	      this.numericPaddingBottom = new System.Windows.Forms.NumericUpDown();
	      this.numericPaddingTop = new System.Windows.Forms.NumericUpDown();
	      this.label16 = new System.Windows.Forms.Label();
	      this.label17 = new System.Windows.Forms.Label();
	      this.label18 = new System.Windows.Forms.Label();
	      this.label19 = new System.Windows.Forms.Label();
	      this.label8 = new System.Windows.Forms.Label();
	      this.groupBox1.SuspendLayout();
	      ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxPaint)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radToggleUnderline)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radToggleItalic)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radToggleBold)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radDropDownAlignment)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radDropDownRendering)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radDropDownButtonVisibility)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radButtonColor)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radComboBox2)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radComboBox1)).BeginInit();
	      this.groupBox2.SuspendLayout();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingRight)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingLeft)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingBottom)).BeginInit();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingTop)).BeginInit();
	      this.SuspendLayout();
	      // 
	      // groupBox1
	      // 
	      this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
	      this.groupBox1.Controls.Add(this.radCheckBoxPaint);
	      this.groupBox1.Controls.Add(this.radToggleUnderline);
	      this.groupBox1.Controls.Add(this.radToggleItalic);
	      this.groupBox1.Controls.Add(this.radToggleBold);
	      this.groupBox1.Controls.Add(this.radDropDownAlignment);
	      this.groupBox1.Controls.Add(this.radDropDownRendering);
	      this.groupBox1.Controls.Add(this.pictureBox2);
	      this.groupBox1.Controls.Add(this.pictureBox1);
	      this.groupBox1.Controls.Add(this.pictureBox3);
	      this.groupBox1.Controls.Add(this.radDropDownButtonVisibility);
	      this.groupBox1.Controls.Add(this.radButtonColor);
	      this.groupBox1.Controls.Add(this.radComboBox2);
	      this.groupBox1.Controls.Add(this.radComboBox1);
	      this.groupBox1.Location = new System.Drawing.Point(5, 3);
	      this.groupBox1.Name = "groupBox1";
	      this.groupBox1.Size = new System.Drawing.Size(482, 117);
	      this.groupBox1.TabIndex = 0;
	      this.groupBox1.TabStop = false;
	      this.groupBox1.Text = "Appearance";
	      // 
	      // radCheckBoxPaint
	      // 
	      this.radCheckBoxPaint.BackColor = System.Drawing.Color.White;
	      this.radCheckBoxPaint.CheckAlignment = ContentAlignment.MiddleLeft;
	      this.radCheckBoxPaint.Behavior.DisableMouseEvents = false;
	      this.radCheckBoxPaint.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radCheckBoxPaint.ImageAlignment = ContentAlignment.MiddleLeft;
	      this.radCheckBoxPaint.ImageList = null;
	      this.radCheckBoxPaint.ToggleState = ToggleState.Off;
	      this.radCheckBoxPaint.Location = new System.Drawing.Point(301, 74);
	      this.radCheckBoxPaint.Name = "radCheckBoxPaint";
	      this.radCheckBoxPaint.RootElement.AccessibleDescription = "";
	      this.radCheckBoxPaint.RootElement.BackColor = System.Drawing.Color.White;
	      this.radCheckBoxPaint.RootElement.KeyTip = "";
	      this.radCheckBoxPaint.RootElement.ToolTipText = null;
	      this.radCheckBoxPaint.Size = new System.Drawing.Size(109, 23);
	      this.radCheckBoxPaint.SmallImageList = null;
	      this.radCheckBoxPaint.TabIndex = 43;
	      this.radCheckBoxPaint.Text = "Should Paint";
	      this.radCheckBoxPaint.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radCheckBoxPaint.TextImageRelation = TextImageRelation.Overlay;
	      this.radCheckBoxPaint.ToggleState = ToggleState.Off;
	      this.radCheckBoxPaint.Click += new System.EventHandler(this.radCheckBoxPaint_Click);
	      // 
	      // radToggleUnderline
	      // 
	      this.radToggleUnderline.BackColor = System.Drawing.Color.White;
	      this.radToggleUnderline.Behavior.DisableMouseEvents = false;
	      this.radToggleUnderline.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radToggleUnderline.Image = ((System.Drawing.Image)(resources.GetObject("radToggleUnderline.Image")));
	      this.radToggleUnderline.ImageAlignment = ContentAlignment.MiddleCenter;
	      this.radToggleUnderline.ImageList = null;
	      this.radToggleUnderline.ToggleState = ToggleState.Off;
	      this.radToggleUnderline.Location = new System.Drawing.Point(433, 19);
	      this.radToggleUnderline.Name = "radToggleUnderline";
	      this.radToggleUnderline.RootElement.AccessibleDescription = "";
	      this.radToggleUnderline.RootElement.BackColor = System.Drawing.Color.White;
	      this.radToggleUnderline.RootElement.KeyTip = "";
	      this.radToggleUnderline.RootElement.ToolTipText = null;
	      this.radToggleUnderline.Size = new System.Drawing.Size(26, 20);
	      this.radToggleUnderline.SmallImageList = null;
	      this.radToggleUnderline.TabIndex = 42;
	      this.radToggleUnderline.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radToggleUnderline.TextImageRelation = TextImageRelation.Overlay;
	      this.radToggleUnderline.ThemeName = "StyleBuilder";
	      this.radToggleUnderline.ToggleState = ToggleState.Off;
	      this.radToggleUnderline.ToggleStateChanged += new StateChangedEventHandler(this.radToggleUnderline_ToggleStateChanged);
	      // 
	      // radToggleItalic
	      // 
	      this.radToggleItalic.BackColor = System.Drawing.Color.White;
	      this.radToggleItalic.Behavior.DisableMouseEvents = false;
	      this.radToggleItalic.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radToggleItalic.Image = ((System.Drawing.Image)(resources.GetObject("radToggleItalic.Image")));
	      this.radToggleItalic.ImageAlignment = ContentAlignment.MiddleCenter;
	      this.radToggleItalic.ImageList = null;
	      this.radToggleItalic.ToggleState = ToggleState.Off;
	      this.radToggleItalic.Location = new System.Drawing.Point(401, 19);
	      this.radToggleItalic.Name = "radToggleItalic";
	      this.radToggleItalic.RootElement.AccessibleDescription = "";
	      this.radToggleItalic.RootElement.BackColor = System.Drawing.Color.White;
	      this.radToggleItalic.RootElement.KeyTip = "";
	      this.radToggleItalic.RootElement.ToolTipText = null;
	      this.radToggleItalic.Size = new System.Drawing.Size(26, 20);
	      this.radToggleItalic.SmallImageList = null;
	      this.radToggleItalic.TabIndex = 42;
	      this.radToggleItalic.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radToggleItalic.TextImageRelation = TextImageRelation.Overlay;
	      this.radToggleItalic.ThemeName = "StyleBuilder";
	      this.radToggleItalic.ToggleState = ToggleState.Off;
	      this.radToggleItalic.ToggleStateChanged += new StateChangedEventHandler(this.radToggleItalic_ToggleStateChanged);
	      // 
	      // radToggleBold
	      // 
	      this.radToggleBold.BackColor = System.Drawing.Color.White;
	      this.radToggleBold.Behavior.DisableMouseEvents = false;
	      this.radToggleBold.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radToggleBold.Image = ((System.Drawing.Image)(resources.GetObject("radToggleBold.Image")));
	      this.radToggleBold.ImageAlignment = ContentAlignment.MiddleCenter;
	      this.radToggleBold.ImageList = null;
	      this.radToggleBold.ToggleState = ToggleState.Off;
	      this.radToggleBold.Location = new System.Drawing.Point(369, 19);
	      this.radToggleBold.Name = "radToggleBold";
	      this.radToggleBold.RootElement.AccessibleDescription = "";
	      this.radToggleBold.RootElement.BackColor = System.Drawing.Color.White;
	      this.radToggleBold.RootElement.KeyTip = "";
	      this.radToggleBold.RootElement.ToolTipText = null;
	      this.radToggleBold.Size = new System.Drawing.Size(26, 20);
	      this.radToggleBold.SmallImageList = null;
	      this.radToggleBold.TabIndex = 41;
	      this.radToggleBold.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radToggleBold.TextImageRelation = TextImageRelation.ImageAboveText;
	      this.radToggleBold.ThemeName = "StyleBuilder";
	      this.radToggleBold.ToggleState = ToggleState.Off;
	      this.radToggleBold.ToggleStateChanged += new StateChangedEventHandler(this.radToggleBold_ToggleStateChanged);
	      // 
	      // radDropDownAlignment
	      // 
	      this.radDropDownAlignment.BackColor = System.Drawing.Color.White;
	      this.radDropDownAlignment.Behavior.DisableMouseEvents = false;
	      this.radDropDownAlignment.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radDropDownAlignment.DropDownDirection = RadDirection.Down;
	      this.radDropDownAlignment.ImageAlignment = ContentAlignment.MiddleLeft;
	      this.radDropDownAlignment.ImageList = null;
	      this.radDropDownAlignment.Items.AddRange(new RadItem[] {
	            this.radMenuItem10,
	            this.radMenuItem11,
	            this.radMenuItem12,
	            this.radMenuItem13,
	            this.radMenuItem14,
	            this.radMenuItem15,
	            this.radMenuItem16,
	            this.radMenuItem17,
	            this.radMenuItem18});
	      this.radDropDownAlignment.Location = new System.Drawing.Point(300, 45);
	      this.radDropDownAlignment.Name = "radDropDownAlignment";
	      this.radDropDownAlignment.RootElement.AccessibleDescription = "";
	      this.radDropDownAlignment.RootElement.BackColor = System.Drawing.Color.White;
	      this.radDropDownAlignment.RootElement.KeyTip = "";
	      this.radDropDownAlignment.RootElement.ToolTipText = null;
	      this.radDropDownAlignment.ShowArrow = true;
	      this.radDropDownAlignment.Size = new System.Drawing.Size(127, 23);
	      this.radDropDownAlignment.SmallImageList = null;
	      this.radDropDownAlignment.TabIndex = 40;
	      this.radDropDownAlignment.Text = "Middle Left";
	      this.radDropDownAlignment.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radDropDownAlignment.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radDropDownAlignment.ThemeName = "StyleBuilder";
	      // 
	      // radMenuItem10
	      // 
	      this.radMenuItem10.AccessibleDescription = "";
	      this.radMenuItem10.Class = "RadMenuItem";
	      this.radMenuItem10.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem10.Image")));
	      this.radMenuItem10.IsMainMenuItem = false;
	      this.radMenuItem10.KeyTip = "";
	      this.radMenuItem10.Tag = "0";
	      this.radMenuItem10.Text = "TopLeft";
	      this.radMenuItem10.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem10.ToggleState = ToggleState.Off;
	      this.radMenuItem10.ToolTipText = null;
	      this.radMenuItem10.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem11
	      // 
	      this.radMenuItem11.AccessibleDescription = "";
	      this.radMenuItem11.Class = "RadMenuItem";
	      this.radMenuItem11.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem11.Image")));
	      this.radMenuItem11.IsMainMenuItem = false;
	      this.radMenuItem11.KeyTip = "";
	      this.radMenuItem11.Tag = "1";
	      this.radMenuItem11.Text = "TopCenter";
	      this.radMenuItem11.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem11.ToggleState = ToggleState.Off;
	      this.radMenuItem11.ToolTipText = null;
	      this.radMenuItem11.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem12
	      // 
	      this.radMenuItem12.AccessibleDescription = "";
	      this.radMenuItem12.Class = "RadMenuItem";
	      this.radMenuItem12.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem12.Image")));
	      this.radMenuItem12.IsMainMenuItem = false;
	      this.radMenuItem12.KeyTip = "";
	      this.radMenuItem12.Tag = "2";
	      this.radMenuItem12.Text = "TopRight";
	      this.radMenuItem12.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem12.ToggleState = ToggleState.Off;
	      this.radMenuItem12.ToolTipText = null;
	      this.radMenuItem12.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem13
	      // 
	      this.radMenuItem13.AccessibleDescription = "";
	      this.radMenuItem13.Class = "RadMenuItem";
	      this.radMenuItem13.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem13.Image")));
	      this.radMenuItem13.IsMainMenuItem = false;
	      this.radMenuItem13.KeyTip = "";
	      this.radMenuItem13.Tag = "3";
	      this.radMenuItem13.Text = "MiddleLeft";
	      this.radMenuItem13.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem13.ToggleState = ToggleState.Off;
	      this.radMenuItem13.ToolTipText = null;
	      this.radMenuItem13.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem14
	      // 
	      this.radMenuItem14.AccessibleDescription = "";
	      this.radMenuItem14.Class = "RadMenuItem";
	      this.radMenuItem14.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem14.Image")));
	      this.radMenuItem14.IsMainMenuItem = false;
	      this.radMenuItem14.KeyTip = "";
	      this.radMenuItem14.Tag = "4";
	      this.radMenuItem14.Text = "MiddleCenter";
	      this.radMenuItem14.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem14.ToggleState = ToggleState.Off;
	      this.radMenuItem14.ToolTipText = null;
	      this.radMenuItem14.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem15
	      // 
	      this.radMenuItem15.AccessibleDescription = "";
	      this.radMenuItem15.Class = "RadMenuItem";
	      this.radMenuItem15.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem15.Image")));
	      this.radMenuItem15.IsMainMenuItem = false;
	      this.radMenuItem15.KeyTip = "";
	      this.radMenuItem15.Tag = "5";
	      this.radMenuItem15.Text = "MiddleRight";
	      this.radMenuItem15.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem15.ToggleState = ToggleState.Off;
	      this.radMenuItem15.ToolTipText = null;
	      this.radMenuItem15.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem16
	      // 
	      this.radMenuItem16.AccessibleDescription = "";
	      this.radMenuItem16.Class = "RadMenuItem";
	      this.radMenuItem16.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem16.Image")));
	      this.radMenuItem16.IsMainMenuItem = false;
	      this.radMenuItem16.KeyTip = "";
	      this.radMenuItem16.Tag = "6";
	      this.radMenuItem16.Text = "BottomLeft";
	      this.radMenuItem16.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem16.ToggleState = ToggleState.Off;
	      this.radMenuItem16.ToolTipText = null;
	      this.radMenuItem16.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem17
	      // 
	      this.radMenuItem17.AccessibleDescription = "";
	      this.radMenuItem17.Class = "RadMenuItem";
	      this.radMenuItem17.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem17.Image")));
	      this.radMenuItem17.IsMainMenuItem = false;
	      this.radMenuItem17.KeyTip = "";
	      this.radMenuItem17.Tag = "7";
	      this.radMenuItem17.Text = "BottomCenter";
	      this.radMenuItem17.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem17.ToggleState = ToggleState.Off;
	      this.radMenuItem17.ToolTipText = null;
	      this.radMenuItem17.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radMenuItem18
	      // 
	      this.radMenuItem18.AccessibleDescription = "";
	      this.radMenuItem18.Class = "RadMenuItem";
	      this.radMenuItem18.Image = ((System.Drawing.Image)(resources.GetObject("radMenuItem18.Image")));
	      this.radMenuItem18.IsMainMenuItem = false;
	      this.radMenuItem18.KeyTip = "";
	      this.radMenuItem18.Tag = "8";
	      this.radMenuItem18.Text = "BottomRight";
	      this.radMenuItem18.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem18.ToggleState = ToggleState.Off;
	      this.radMenuItem18.ToolTipText = null;
	      this.radMenuItem18.Click += new System.EventHandler(this.radMenuAlignment_Click);
	      // 
	      // radDropDownRendering
	      // 
	      this.radDropDownRendering.BackColor = System.Drawing.Color.White;
	      this.radDropDownRendering.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radDropDownRendering.DropDownDirection = RadDirection.Down;
	      this.radDropDownRendering.ImageAlignment = ContentAlignment.MiddleLeft;
	      this.radDropDownRendering.ImageList = null;
	      this.radDropDownRendering.Items.AddRange(new RadItem[] {
	            this.radMenuItem4,
	            this.radMenuItem5,
	            this.radMenuItem6,
	            this.radMenuItem7,
	            this.radMenuItem8,
	            this.radMenuItem9});
	      this.radDropDownRendering.Location = new System.Drawing.Point(48, 45);
	      this.radDropDownRendering.Name = "radDropDownRendering";
	      this.radDropDownRendering.RootElement.AccessibleDescription = "";
	      this.radDropDownRendering.RootElement.BackColor = System.Drawing.Color.White;
	      this.radDropDownRendering.RootElement.KeyTip = "";
	      this.radDropDownRendering.RootElement.ToolTipText = null;
	      this.radDropDownRendering.ShowArrow = true;
	      this.radDropDownRendering.Size = new System.Drawing.Size(120, 23);
	      this.radDropDownRendering.SmallImageList = null;
	      this.radDropDownRendering.TabIndex = 39;
	      this.radDropDownRendering.Text = "System Default";
	      this.radDropDownRendering.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radDropDownRendering.TextImageRelation = TextImageRelation.Overlay;
	      this.radDropDownRendering.ThemeName = "StyleBuilder";
	      // 
	      // radMenuItem4
	      // 
	      this.radMenuItem4.AccessibleDescription = "";
	      this.radMenuItem4.Class = "RadMenuItem";
	      this.radMenuItem4.IsMainMenuItem = false;
	      this.radMenuItem4.KeyTip = "";
	      this.radMenuItem4.Tag = "0";
	      this.radMenuItem4.Text = "SystemDefault";
	      this.radMenuItem4.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem4.ToggleState = ToggleState.Off;
	      this.radMenuItem4.ToolTipText = null;
	      this.radMenuItem4.Click += new System.EventHandler(this.radMenuItemRendering_Click);
	      // 
	      // radMenuItem5
	      // 
	      this.radMenuItem5.AccessibleDescription = "";
	      this.radMenuItem5.Class = "RadMenuItem";
	      this.radMenuItem5.IsMainMenuItem = false;
	      this.radMenuItem5.KeyTip = "";
	      this.radMenuItem5.Tag = "1";
	      this.radMenuItem5.Text = "SingleBitPerPixelGridFit";
	      this.radMenuItem5.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem5.ToggleState = ToggleState.Off;
	      this.radMenuItem5.ToolTipText = null;
	      this.radMenuItem5.Click += new System.EventHandler(this.radMenuItemRendering_Click);
	      // 
	      // radMenuItem6
	      // 
	      this.radMenuItem6.AccessibleDescription = "";
	      this.radMenuItem6.Class = "RadMenuItem";
	      this.radMenuItem6.IsMainMenuItem = false;
	      this.radMenuItem6.KeyTip = "";
	      this.radMenuItem6.Tag = "2";
	      this.radMenuItem6.Text = "SingleBitPerPixel";
	      this.radMenuItem6.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem6.ToggleState = ToggleState.Off;
	      this.radMenuItem6.ToolTipText = null;
	      this.radMenuItem6.Click += new System.EventHandler(this.radMenuItemRendering_Click);
	      // 
	      // radMenuItem7
	      // 
	      this.radMenuItem7.AccessibleDescription = "";
	      this.radMenuItem7.Class = "RadMenuItem";
	      this.radMenuItem7.IsMainMenuItem = false;
	      this.radMenuItem7.KeyTip = "";
	      this.radMenuItem7.Tag = "3";
	      this.radMenuItem7.Text = "AntiAliasGridFit";
	      this.radMenuItem7.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem7.ToggleState = ToggleState.Off;
	      this.radMenuItem7.ToolTipText = null;
	      this.radMenuItem7.Click += new System.EventHandler(this.radMenuItemRendering_Click);
	      // 
	      // radMenuItem8
	      // 
	      this.radMenuItem8.AccessibleDescription = "";
	      this.radMenuItem8.Class = "RadMenuItem";
	      this.radMenuItem8.IsMainMenuItem = false;
	      this.radMenuItem8.KeyTip = "";
	      this.radMenuItem8.Tag = "4";
	      this.radMenuItem8.Text = "AntiAlias";
	      this.radMenuItem8.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem8.ToggleState = ToggleState.Off;
	      this.radMenuItem8.ToolTipText = null;
	      this.radMenuItem8.Click += new System.EventHandler(this.radMenuItemRendering_Click);
	      // 
	      // radMenuItem9
	      // 
	      this.radMenuItem9.AccessibleDescription = "";
	      this.radMenuItem9.Class = "RadMenuItem";
	      this.radMenuItem9.IsMainMenuItem = false;
	      this.radMenuItem9.KeyTip = "";
	      this.radMenuItem9.Tag = "5";
	      this.radMenuItem9.Text = "ClearTypeGridFit";
	      this.radMenuItem9.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItem9.ToggleState = ToggleState.Off;
	      this.radMenuItem9.ToolTipText = null;
	      this.radMenuItem9.Click += new System.EventHandler(this.radMenuItemRendering_Click);
	      // 
	      // pictureBox2
	      // 
	      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
	      this.pictureBox2.Location = new System.Drawing.Point(12, 45);
	      this.pictureBox2.Name = "pictureBox2";
	      this.pictureBox2.Size = new System.Drawing.Size(30, 23);
	      this.pictureBox2.TabIndex = 38;
	      this.pictureBox2.TabStop = false;
	      // 
	      // pictureBox1
	      // 
	      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
	      this.pictureBox1.Location = new System.Drawing.Point(12, 19);
	      this.pictureBox1.Name = "pictureBox1";
	      this.pictureBox1.Size = new System.Drawing.Size(30, 16);
	      this.pictureBox1.TabIndex = 37;
	      this.pictureBox1.TabStop = false;
	      // 
	      // pictureBox3
	      // 
	      this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
	      this.pictureBox3.Location = new System.Drawing.Point(12, 74);
	      this.pictureBox3.Name = "pictureBox3";
	      this.pictureBox3.Size = new System.Drawing.Size(30, 23);
	      this.pictureBox3.TabIndex = 36;
	      this.pictureBox3.TabStop = false;
	      // 
	      // radDropDownButtonVisibility
	      // 
	      this.radDropDownButtonVisibility.BackColor = System.Drawing.Color.White;
	      this.radDropDownButtonVisibility.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radDropDownButtonVisibility.DropDownDirection = RadDirection.Down;
	      this.radDropDownButtonVisibility.ImageAlignment = ContentAlignment.MiddleLeft;
	      this.radDropDownButtonVisibility.ImageList = null;
	      this.radDropDownButtonVisibility.Items.AddRange(new RadItem[] {
	            this.radMenuItemVisible,
	            this.radMenuItemHidden,
	            this.radMenuItemColapsed});
	      this.radDropDownButtonVisibility.Location = new System.Drawing.Point(48, 74);
	      this.radDropDownButtonVisibility.Name = "radDropDownButtonVisibility";
	      this.radDropDownButtonVisibility.RootElement.AccessibleDescription = "";
	      this.radDropDownButtonVisibility.RootElement.BackColor = System.Drawing.Color.White;
	      this.radDropDownButtonVisibility.RootElement.KeyTip = "";
	      this.radDropDownButtonVisibility.RootElement.ToolTipText = null;
	      this.radDropDownButtonVisibility.ShowArrow = true;
	      this.radDropDownButtonVisibility.Size = new System.Drawing.Size(120, 23);
	      this.radDropDownButtonVisibility.SmallImageList = null;
	      this.radDropDownButtonVisibility.TabIndex = 6;
	      this.radDropDownButtonVisibility.Text = "Visible";
	      this.radDropDownButtonVisibility.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radDropDownButtonVisibility.TextImageRelation = TextImageRelation.Overlay;
	      this.radDropDownButtonVisibility.ThemeName = "StyleBuilder";
	      // 
	      // radMenuItemVisible
	      // 
	      this.radMenuItemVisible.AccessibleDescription = "";
	      this.radMenuItemVisible.Class = "RadMenuItem";
	      this.radMenuItemVisible.IsMainMenuItem = false;
	      this.radMenuItemVisible.KeyTip = "";
	      this.radMenuItemVisible.Text = "Visible";
	      this.radMenuItemVisible.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItemVisible.ToggleState = ToggleState.Off;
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
	      this.radMenuItemHidden.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItemHidden.ToggleState = ToggleState.Off;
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
	      this.radMenuItemColapsed.TextImageRelation = TextImageRelation.ImageBeforeText;
	      this.radMenuItemColapsed.ToggleState = ToggleState.Off;
	      this.radMenuItemColapsed.ToolTipText = null;
	      this.radMenuItemColapsed.Click += new System.EventHandler(this.radMenuItemColapsed_Click);
	      // 
	      // radButtonColor
	      // 
	      this.radButtonColor.BackColor = System.Drawing.Color.White;
	      this.radButtonColor.DisplayStyle = DisplayStyle.ImageAndText;
	      this.radButtonColor.ImageAlignment = ContentAlignment.MiddleLeft;
	      this.radButtonColor.ImageList = null;
	      this.radButtonColor.Location = new System.Drawing.Point(301, 19);
	      this.radButtonColor.Name = "radButtonColor";
	      this.radButtonColor.RootElement.AccessibleDescription = "";
	      this.radButtonColor.RootElement.BackColor = System.Drawing.Color.White;
	      this.radButtonColor.RootElement.KeyTip = "";
	      this.radButtonColor.RootElement.ToolTipText = null;
	      this.radButtonColor.Size = new System.Drawing.Size(38, 20);
	      this.radButtonColor.SmallImageList = null;
	      this.radButtonColor.TabIndex = 5;
	      this.radButtonColor.TextAlignment = ContentAlignment.MiddleCenter;
	      this.radButtonColor.TextImageRelation = TextImageRelation.Overlay;
	      this.radButtonColor.ThemeName = "StyleBuilder";
	      this.radButtonColor.Click += new System.EventHandler(this.radButtonColor_Click);
	      // 
	      // radComboBox2
	      // 
	      this.radComboBox2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
	      this.radComboBox2.BackColor = System.Drawing.Color.White;
	      this.radComboBox2.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
	      this.radComboBox2.ImageList = null;
	      this.radComboBox2.Location = new System.Drawing.Point(233, 20);
	      this.radComboBox2.MaxLength = 32767;
	      this.radComboBox2.Name = "radComboBox2";
	      this.radComboBox2.NullText = "";
	      this.radComboBox2.RootElement.AccessibleDescription = "";
	      this.radComboBox2.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
	      this.radComboBox2.RootElement.BackColor = System.Drawing.Color.White;
	      this.radComboBox2.RootElement.KeyTip = "";
	      this.radComboBox2.RootElement.ToolTipText = null;
	      this.radComboBox2.Size = new System.Drawing.Size(40, 15);
	      this.radComboBox2.SmallImageList = null;
	      this.radComboBox2.TabIndex = 3;
	      this.radComboBox2.TabStop = false;
	      this.radComboBox2.Text = "10";
	      this.radComboBox2.SelectedIndexChanged += new System.EventHandler(this.radComboBox2_SelectedIndexChanged);
	      // 
	      // radComboBox1
	      // 
	      this.radComboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
	      this.radComboBox1.BackColor = System.Drawing.Color.White;
	      this.radComboBox1.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
	      this.radComboBox1.ImageList = null;
	      this.radComboBox1.Location = new System.Drawing.Point(48, 20);
	      this.radComboBox1.MaxLength = 32767;
	      this.radComboBox1.Name = "radComboBox1";
	      this.radComboBox1.NullText = "";
	      this.radComboBox1.RootElement.AccessibleDescription = "";
	      this.radComboBox1.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
	      this.radComboBox1.RootElement.BackColor = System.Drawing.Color.White;
	      this.radComboBox1.RootElement.KeyTip = "";
	      this.radComboBox1.RootElement.ToolTipText = null;
	      this.radComboBox1.Size = new System.Drawing.Size(179, 15);
	      this.radComboBox1.SmallImageList = null;
	      this.radComboBox1.TabIndex = 2;
	      this.radComboBox1.TabStop = false;
	      this.radComboBox1.Text = "MS Sans Serif";
	      this.radComboBox1.SelectedIndexChanged += new System.EventHandler(this.radComboBox1_SelectedIndexChanged);
	      // 
	      // groupBox2
	      // 
	      this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
	      this.groupBox2.Controls.Add(this.numericPaddingRight);
	      this.groupBox2.Controls.Add(this.numericPaddingLeft);
	      this.groupBox2.Controls.Add(this.numericPaddingBottom);
	      this.groupBox2.Controls.Add(this.numericPaddingTop);
	      this.groupBox2.Controls.Add(this.label16);
	      this.groupBox2.Controls.Add(this.label17);
	      this.groupBox2.Controls.Add(this.label18);
	      this.groupBox2.Controls.Add(this.label19);
	      this.groupBox2.Controls.Add(this.label8);
	      this.groupBox2.Location = new System.Drawing.Point(493, 3);
	      this.groupBox2.Name = "groupBox2";
	      this.groupBox2.Size = new System.Drawing.Size(345, 117);
	      this.groupBox2.TabIndex = 4;
	      this.groupBox2.TabStop = false;
	      this.groupBox2.Text = "Layout";
	      // 
	      // numericPaddingRight
	      // 
	      this.numericPaddingRight.Location = new System.Drawing.Point(170, 73);
	      this.numericPaddingRight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
	      this.numericPaddingRight.Minimum = new decimal(new int[] { 1000, 0, 0, int.MinValue });
	      this.numericPaddingRight.Name = "numericPaddingRight";
	      this.numericPaddingRight.Size = new System.Drawing.Size(48, 20);
	      this.numericPaddingRight.TabIndex = 41;
	      this.numericPaddingRight.ValueChanged += new System.EventHandler(this.numericPaddingRight_ValueChanged);
	      // 
	      // numericPaddingLeft
	      // 
	      this.numericPaddingLeft.Location = new System.Drawing.Point(170, 46);
	      this.numericPaddingLeft.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
	      this.numericPaddingLeft.Minimum = new decimal(new int[] { 1000, 0, 0, int.MinValue });
	      this.numericPaddingLeft.Name = "numericPaddingLeft";
	      this.numericPaddingLeft.Size = new System.Drawing.Size(48, 20);
	      this.numericPaddingLeft.TabIndex = 40;
	      this.numericPaddingLeft.ValueChanged += new System.EventHandler(this.numericPaddingLeft_ValueChanged);
	      // 
	      // numericPaddingBottom
	      // 
	      this.numericPaddingBottom.Location = new System.Drawing.Point(79, 73);
	      this.numericPaddingBottom.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
	      this.numericPaddingBottom.Minimum = new decimal(new int[] { 1000, 0, 0, int.MinValue });
	      this.numericPaddingBottom.Name = "numericPaddingBottom";
	      this.numericPaddingBottom.Size = new System.Drawing.Size(48, 20);
	      this.numericPaddingBottom.TabIndex = 39;
	      this.numericPaddingBottom.ValueChanged += new System.EventHandler(this.numericPaddingBottom_ValueChanged);
	      // 
	      // numericPaddingTop
	      // 
	      this.numericPaddingTop.Location = new System.Drawing.Point(79, 46);
	      this.numericPaddingTop.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
	      this.numericPaddingTop.Minimum = new decimal(new int[] { 1000, 0, 0, int.MinValue });
	      this.numericPaddingTop.Name = "numericPaddingTop";
	      this.numericPaddingTop.Size = new System.Drawing.Size(48, 20);
	      this.numericPaddingTop.TabIndex = 38;
	      this.numericPaddingTop.ValueChanged += new System.EventHandler(this.numericPaddingTop_ValueChanged);
	      // 
	      // label16
	      // 
	      this.label16.AutoSize = true;
	      this.label16.Location = new System.Drawing.Point(136, 75);
	      this.label16.Name = "label16";
	      this.label16.Size = new System.Drawing.Size(30, 13);
	      this.label16.TabIndex = 37;
	      this.label16.Text = "right:";
	      // 
	      // label17
	      // 
	      this.label17.AutoSize = true;
	      this.label17.Location = new System.Drawing.Point(142, 48);
	      this.label17.Name = "label17";
	      this.label17.Size = new System.Drawing.Size(24, 13);
	      this.label17.TabIndex = 36;
	      this.label17.Text = "left:";
	      // 
	      // label18
	      // 
	      this.label18.AutoSize = true;
	      this.label18.Location = new System.Drawing.Point(34, 75);
	      this.label18.Name = "label18";
	      this.label18.Size = new System.Drawing.Size(42, 13);
	      this.label18.TabIndex = 35;
	      this.label18.Text = "bottom:";
	      // 
	      // label19
	      // 
	      this.label19.AutoSize = true;
	      this.label19.Location = new System.Drawing.Point(48, 48);
	      this.label19.Name = "label19";
	      this.label19.Size = new System.Drawing.Size(25, 13);
	      this.label19.TabIndex = 34;
	      this.label19.Text = "top:";
	      // 
	      // label8
	      // 
	      this.label8.AutoSize = true;
	      this.label8.Location = new System.Drawing.Point(17, 19);
	      this.label8.Name = "label8";
	      this.label8.Size = new System.Drawing.Size(49, 13);
	      this.label8.TabIndex = 33;
	      this.label8.Text = "Padding:";
	      // 
	      // TextSettingsControl
	      // 
	      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
	      this.AutoScaleMode = AutoScaleMode.Font;
	      this.BackColor = System.Drawing.Color.White;
	      this.Controls.Add(this.groupBox2);
	      this.Controls.Add(this.groupBox1);
	      this.Name = "TextSettingsControl";
	      this.Size = new System.Drawing.Size(847, 130);
	      this.groupBox1.ResumeLayout(false);
	      this.groupBox1.PerformLayout();
	      ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxPaint)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radToggleUnderline)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radToggleItalic)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radToggleBold)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radDropDownAlignment)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radDropDownRendering)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radDropDownButtonVisibility)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radButtonColor)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radComboBox2)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.radComboBox1)).EndInit();
	      this.groupBox2.ResumeLayout(false);
	      this.groupBox2.PerformLayout();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingRight)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingLeft)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingBottom)).EndInit();
	      ((System.ComponentModel.ISupportInitialize)(this.numericPaddingTop)).EndInit();
	      this.ResumeLayout(false);
	    }
	    private GroupBox groupBox1;
	    /// <summary>
	    /// radComboBox2 holds the font sizes and radComboBox1 holds the font family names.
	    /// </summary>
	    private RadComboBox radComboBox2;
	    private RadComboBox radComboBox1;
	    private RadButton radButtonColor;
	    private RadDropDownButton radDropDownButtonVisibility;
	    private GroupBox groupBox2;
	    private PictureBox pictureBox2;
	    private PictureBox pictureBox1;
	    private PictureBox pictureBox3;
	    private RadDropDownButton radDropDownAlignment;
	    private RadDropDownButton radDropDownRendering;
	    private NumericUpDown numericPaddingRight;
	    private NumericUpDown numericPaddingLeft;
	    private NumericUpDown numericPaddingBottom;
	    private NumericUpDown numericPaddingTop;
	    private Label label16;
	    private Label label17;
	    private Label label18;
	    private Label label19;
	    private Label label8;
	    private RadMenuItem radMenuItemVisible;
	    private RadMenuItem radMenuItemHidden;
	    private RadMenuItem radMenuItemColapsed;
	    private RadMenuItem radMenuItem4;
	    private RadMenuItem radMenuItem5;
	    private RadMenuItem radMenuItem6;
	    private RadMenuItem radMenuItem7;
	    private RadMenuItem radMenuItem8;
	    private RadMenuItem radMenuItem9;
	    private RadMenuItem radMenuItem10;
	    private RadMenuItem radMenuItem11;
	    private RadMenuItem radMenuItem12;
	    private RadMenuItem radMenuItem13;
	    private RadMenuItem radMenuItem14;
	    private RadMenuItem radMenuItem15;
	    private RadMenuItem radMenuItem16;
	    private RadMenuItem radMenuItem17;
	    private RadMenuItem radMenuItem18;
	    private RadToggleButton radToggleUnderline;
	    private RadToggleButton radToggleItalic;
	    private RadToggleButton radToggleBold;
	    private RadCheckBox radCheckBoxPaint;
	    #endregion
  }
}
