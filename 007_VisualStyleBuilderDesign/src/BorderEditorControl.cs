/*
 * Edits a border style-repository item through a preview panel whose border primitive is the
 * object being changed. Each spin editor, drop-down and color box has a Tag holding the
 * RadProperty it controls. When the user changes an editor, its handler passes that property's
 * name and the new value to SetPropertyValue. OnEditorValueChanged writes named values onto the
 * preview border, so the preview follows the edits. Initialize and SynchronizeWithPropertyGrid
 * push the cloned repository item's settings onto the border, and the latter also refreshes the
 * editors. WireEvents and UnwireEvents attach and detach the same set of handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Layout comes from InitializeComponent and property bindings from InitializeEditors. Both run
    /// in the constructor, before any repository item is supplied through Initialize.
    /// </summary>
    public class BorderEditorControl : VisualElementEditorBase
    {
        /// <summary>
        /// The designer limits this editor to a maximum of 360 with one decimal place. The matching
        /// property is assigned through its Tag in InitializeEditors.
        /// </summary>
        private Telerik.WinControls.UI.RadSpinEditor spinGradientAngle;
        private Telerik.WinControls.UI.RadSpinEditor spinBottomWidth;
        private Telerik.WinControls.UI.RadSpinEditor spinRightWidth;
        private Telerik.WinControls.UI.RadSpinEditor spinTopWidth;
        private Telerik.WinControls.UI.RadSpinEditor spinLeftWidth;
        private Telerik.WinControls.UI.RadSpinEditor spinBorderWidth;
        private Telerik.WinControls.UI.RadLabel radLabel14;
        private Telerik.WinControls.UI.RadLabel radLabel13;
        private Telerik.WinControls.UI.RadLabel radLabel12;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        /// <summary>
        /// Each color box shows its current color as its BackColor. Its Tag names the border
        /// property it edits, so one shared handler serves all twelve boxes.
        /// </summary>
        private ColorBox bottomColorBox;
        private ColorBox innerColor4Box;
        private ColorBox foreColor4Box;
        private ColorBox rightColorBox;
        private ColorBox innerColor3Box;
        private ColorBox foreColor3Box;
        private ColorBox topColorBox;
        private ColorBox innerColor2Box;
        private ColorBox foreColor2Box;
        private ColorBox leftColorBox;
        private ColorBox innerColorBox;
        private ColorBox foreColorBox;
        private Telerik.WinControls.UI.RadDropDownList comboGradientStyle;
        private Telerik.WinControls.UI.RadDropDownList comboBorderStyle;
        private Telerik.WinControls.UI.RadLabel lblGradientAngle;
        private Telerik.WinControls.UI.RadLabel radLabel15;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel19;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel18;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel16;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        /// <summary>
        /// The edited border is read from this panel's PanelElement.PanelBorder, so the preview is
        /// also the live target of every edit.
        /// </summary>
        private Telerik.WinControls.UI.RadPanel panelPreview;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;


        /// <summary>
        /// InitializeComponent must run first, because InitializeEditors sets Tag on controls that
        /// only exist once InitializeComponent has created them; swapping the two calls would cause
        /// a NullReferenceException.
        /// </summary>
        public BorderEditorControl()
        {
            InitializeComponent();
            this.InitializeEditors();
        }

        /// <summary>
        /// Re-reads and casts the panel border on every access rather than caching it. The direct
        /// cast throws InvalidCastException if the panel border is not a BorderPrimitive.
        /// </summary>
        internal BorderPrimitive EditedBorder
        {
            get { return (BorderPrimitive)this.panelPreview.PanelElement.PanelBorder; }
        }

        /// <summary>
        /// The same "Border" string is returned by GetPropertyOwnerType below.
        /// </summary>
        public override string RepositoryType
        {
            get
            {
                return "Border";
            }
        }

        /// <summary>
        /// The base call runs first. The preview border is then paired with the cloned item as the
        /// editable object, and the item's stored settings are applied, so the preview opens
        /// showing the item's current look.
        /// </summary>
        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);

            this.EditableObject = new EditableRepositoryObject(this.EditedBorder, clonedItem);
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.EditedBorder, clonedItem);
        }

        /// <summary>
        /// The border is brought up to date from the cloned item before ResetEditorsValues runs.
        /// The editors are therefore refreshed after the preview has taken the property grid's
        /// values.
        /// </summary>
        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);

            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.EditedBorder, clonedItem);

            this.ResetEditorsValues();
        }

        /// <summary>
        /// Chooses how to show a stored value by checking which control is being filled. The two
        /// drop-downs are matched by identity, and the remaining controls by type: ColorBox, then
        /// RadSpinEditor. Controls of any other kind fall through to the base class. Every branch
        /// looks up the value by the name of the RadProperty held in the control's Tag.
        /// </summary>
        protected override void SetEditorInitialValue(Control control)
        {
            if (this.comboBorderStyle == control)
            {
                // The stored value is assigned directly as SelectedValue. This relies on the list
                // having been filled with the enum values in InitializeEditors.
                this.comboBorderStyle.SelectedValue = GetPropertyValue((control.Tag as RadProperty).Name).PropertyValue;
            }
            else if (this.comboGradientStyle == control)
            {
                this.comboGradientStyle.SelectedValue = GetPropertyValue((control.Tag as RadProperty).Name).PropertyValue;
            }
            else if (control is ColorBox)
            {
                ColorBox colorBox = control as ColorBox;
                Color color = Color.Empty;
                object value = GetPropertyValue((control.Tag as RadProperty).Name).PropertyValue;
                // A null stored value leaves the color as Color.Empty, and that is what the box's
                // BackColor shows; otherwise the value is unboxed as a Color.
                if (value != null)
                {
                    color = (Color)value;
                }
                colorBox.BackColor = color;
            }
            else if (control is Telerik.WinControls.UI.RadSpinEditor)
            {
                (control as Telerik.WinControls.UI.RadSpinEditor).Value = decimal.Parse(GetPropertyValue((control.Tag as RadProperty).Name).PropertyValue.ToString());
            }
            else
            {
                // Reached only for controls that are neither drop-downs nor color boxes nor spin
                // editors.
                base.SetEditorInitialValue(control);
            }
        }

        /// <summary>
        /// Same string as RepositoryType.
        /// </summary>
        protected override string GetPropertyOwnerType()
        {
            return "Border";
        }

        /// <summary>
        /// All six spin editors share one ValueChanged handler, and both drop-downs share one
        /// SelectedIndexChanged handler. Each color box gets both ColorChanged and
        /// ColorDialogCreated. The shared handlers tell editors apart by the sender's Tag, so a new
        /// editor needs a Tag set in InitializeEditors as well as a line here.
        /// </summary>
        protected override void WireEvents()
        {
            this.spinGradientAngle.ValueChanged += new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinBorderWidth.ValueChanged += new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.comboBorderStyle.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnComboEditor_SelectedIndexChanged);
            this.comboGradientStyle.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnComboEditor_SelectedIndexChanged);
            this.spinLeftWidth.ValueChanged += new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinTopWidth.ValueChanged += new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinRightWidth.ValueChanged += new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinBottomWidth.ValueChanged += new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.foreColorBox.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColorBox.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.foreColor2Box.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColor2Box.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.foreColor3Box.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColor3Box.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.foreColor4Box.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColor4Box.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColorBox.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColorBox.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColor2Box.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColor2Box.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColor3Box.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColor3Box.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColor4Box.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColor4Box.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.leftColorBox.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.leftColorBox.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.topColorBox.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.topColorBox.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.rightColorBox.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.rightColorBox.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.bottomColorBox.ColorChanged += new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.bottomColorBox.ColorDialogCreated += new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal when their
        /// target and method match. The list must mirror WireEvents exactly, or a handler stays
        /// attached and fires while the editors are being reset.
        /// </summary>
        protected override void UnwireEvents()
        {
            this.spinGradientAngle.ValueChanged -= new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinBorderWidth.ValueChanged -= new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.comboBorderStyle.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnComboEditor_SelectedIndexChanged);
            this.comboGradientStyle.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.OnComboEditor_SelectedIndexChanged);
            this.spinLeftWidth.ValueChanged -= new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinTopWidth.ValueChanged -= new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinRightWidth.ValueChanged -= new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.spinBottomWidth.ValueChanged -= new System.EventHandler(this.OnSpinEditor_ValueChanged);
            this.foreColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColorBox.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.foreColor2Box.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColor2Box.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.foreColor3Box.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColor3Box.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.foreColor4Box.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.foreColor4Box.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColorBox.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColor2Box.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColor2Box.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColor3Box.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColor3Box.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.innerColor4Box.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.innerColor4Box.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.leftColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.leftColorBox.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.topColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.topColorBox.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.rightColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.rightColorBox.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
            this.bottomColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnColorEditor_ColorChanged);
            this.bottomColorBox.ColorDialogCreated -= new ColorDialogCreatedEventHandler(this.OnColorBox_ColorDialogCreated);
        }

        /// <summary>
        /// Each Tag holds the RadProperty an editor controls, which is how
        /// GetPropertyNameFromEditor and SetEditorInitialValue find the property name. The main
        /// fore color box uses VisualElement.ForeColorProperty, while every other editor uses a
        /// BorderPrimitive property.
        /// </summary>
        private void InitializeEditors()
        {
            this.comboBorderStyle.Tag = BorderPrimitive.BorderBoxStyleProperty;
            // Fills the drop-down with the BorderBoxStyle enum values, so SelectedValue can later
            // be set straight from the stored value.
            this.InitializeComboEditorWithEnumValues(this.comboBorderStyle, typeof(BorderBoxStyle));

            this.comboGradientStyle.Tag = BorderPrimitive.GradientStyleProperty;
            this.InitializeComboEditorWithEnumValues(this.comboGradientStyle, typeof(GradientStyles));

            this.spinGradientAngle.Tag = BorderPrimitive.GradientAngleProperty;
            this.spinBorderWidth.Tag = BorderPrimitive.WidthProperty;
            this.spinLeftWidth.Tag = BorderPrimitive.LeftWidthProperty;
            this.spinTopWidth.Tag = BorderPrimitive.TopWidthProperty;
            this.spinRightWidth.Tag = BorderPrimitive.RightWidthProperty;
            this.spinBottomWidth.Tag = BorderPrimitive.BottomWidthProperty;
            this.foreColorBox.Tag = VisualElement.ForeColorProperty;
            this.foreColor2Box.Tag = BorderPrimitive.ForeColor2Property;
            this.foreColor3Box.Tag = BorderPrimitive.ForeColor3Property;
            this.foreColor4Box.Tag = BorderPrimitive.ForeColor4Property;
            this.innerColorBox.Tag = BorderPrimitive.InnerColorProperty;
            this.innerColor2Box.Tag = BorderPrimitive.InnerColor2Property;
            this.innerColor3Box.Tag = BorderPrimitive.InnerColor3Property;
            this.innerColor4Box.Tag = BorderPrimitive.InnerColor4Property;
            this.leftColorBox.Tag = BorderPrimitive.LeftColorProperty;
            this.topColorBox.Tag = BorderPrimitive.TopColorProperty;
            this.rightColorBox.Tag = BorderPrimitive.RightColorProperty;
            this.bottomColorBox.Tag = BorderPrimitive.BottomColorProperty;
        }

        /// <summary>
        /// Styles each color dialog that a box creates, passing this control's BackColor to the
        /// theme helper.
        /// </summary>
        private void OnColorBox_ColorDialogCreated(object sender, ColorDialogEventArgs args)
        {
            VsbHelperMethods.ApplyCurrentThemeToColorDialogForm(args.Dialog, this.BackColor);
        }

        /// <summary>
        /// The base handler runs first. The property name is then resolved to the RadProperty
        /// registered on the border, and the value is set on the preview border, which updates the
        /// preview.
        /// </summary>
        protected override void OnEditorValueChanged(EditorValueChangedEventArgs args)
        {
            base.OnEditorValueChanged(args);
            this.EditedBorder.SetValue(this.EditedBorder.GetRegisteredRadProperty(args.PropertyName), args.PropertyValue);
        }

        /// <summary>
        /// Sends the drop-down's SelectedValue, which is one of the enum values loaded in
        /// InitializeEditors.
        /// </summary>
        private void OnComboEditor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetPropertyValue(this.GetPropertyNameFromEditor(sender as Control), (sender as Telerik.WinControls.UI.RadDropDownList).SelectedValue);
        }

        /// <summary>
        /// Sends the chosen color from the event arguments, not the box's BackColor.
        /// </summary>
        private void OnColorEditor_ColorChanged(object sender, ColorChangedEventArgs args)
        {
            this.SetPropertyValue(this.GetPropertyNameFromEditor(sender as Control), args.SelectedColor);
        }

        /// <summary>
        /// The spin editor's decimal Value is converted to float before it is passed on; for
        /// example, a value of 2.5m is sent as 2.5f.
        /// </summary>
        private void OnSpinEditor_ValueChanged(object sender, System.EventArgs e)
        {
            this.SetPropertyValue(this.GetPropertyNameFromEditor(sender as Control), (float)(sender as Telerik.WinControls.UI.RadSpinEditor).Value);
        }

        /// <summary>
        /// Creates, positions and groups the controls between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout, so layout runs once at the end. The gradient angle and overall
        /// width editors allow one decimal place, and the angle is capped at 360. The four
        /// side-width editors keep the default decimal places. Every color box starts White until
        /// SetEditorInitialValue shows the stored color. The spin editors have TabStop set to
        /// false.
        /// </summary>
        private void InitializeComponent()
        {
            this.spinGradientAngle = new Telerik.WinControls.UI.RadSpinEditor();
            this.spinBottomWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.spinRightWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.spinTopWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.spinLeftWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.spinBorderWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.bottomColorBox = new ColorBox();
            this.innerColor4Box = new ColorBox();
            this.foreColor4Box = new ColorBox();
            this.rightColorBox = new ColorBox();
            this.innerColor3Box = new ColorBox();
            this.foreColor3Box = new ColorBox();
            this.topColorBox = new ColorBox();
            this.innerColor2Box = new ColorBox();
            this.foreColor2Box = new ColorBox();
            this.leftColorBox = new ColorBox();
            this.innerColorBox = new ColorBox();
            this.foreColorBox = new ColorBox();
            this.comboGradientStyle = new Telerik.WinControls.UI.RadDropDownList();
            this.comboBorderStyle = new Telerik.WinControls.UI.RadDropDownList();
            this.lblGradientAngle = new Telerik.WinControls.UI.RadLabel();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel19 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.panelPreview = new Telerik.WinControls.UI.RadPanel();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.spinGradientAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBottomWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRightWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTopWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLeftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboGradientStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBorderStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGradientAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // spinGradientAngle
            // 
            this.spinGradientAngle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinGradientAngle.DecimalPlaces = 1;
            this.spinGradientAngle.Location = new System.Drawing.Point(319, 64);
            this.spinGradientAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinGradientAngle.Name = "spinGradientAngle";
            this.spinGradientAngle.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinGradientAngle.Size = new System.Drawing.Size(106, 20);
            this.spinGradientAngle.TabIndex = 46;
            this.spinGradientAngle.TabStop = false;
            // 
            // spinBottomWidth
            // 
            this.spinBottomWidth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinBottomWidth.Location = new System.Drawing.Point(313, 241);
            this.spinBottomWidth.Name = "spinBottomWidth";
            this.spinBottomWidth.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinBottomWidth.Size = new System.Drawing.Size(79, 20);
            this.spinBottomWidth.TabIndex = 45;
            this.spinBottomWidth.TabStop = false;
            // 
            // spinRightWidth
            // 
            this.spinRightWidth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinRightWidth.Location = new System.Drawing.Point(228, 241);
            this.spinRightWidth.Name = "spinRightWidth";
            this.spinRightWidth.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinRightWidth.Size = new System.Drawing.Size(79, 20);
            this.spinRightWidth.TabIndex = 44;
            this.spinRightWidth.TabStop = false;
            // 
            // spinTopWidth
            // 
            this.spinTopWidth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinTopWidth.Location = new System.Drawing.Point(143, 241);
            this.spinTopWidth.Name = "spinTopWidth";
            this.spinTopWidth.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinTopWidth.Size = new System.Drawing.Size(79, 20);
            this.spinTopWidth.TabIndex = 49;
            this.spinTopWidth.TabStop = false;
            // 
            // spinLeftWidth
            // 
            this.spinLeftWidth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinLeftWidth.Location = new System.Drawing.Point(58, 241);
            this.spinLeftWidth.Name = "spinLeftWidth";
            this.spinLeftWidth.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinLeftWidth.Size = new System.Drawing.Size(79, 20);
            this.spinLeftWidth.TabIndex = 48;
            this.spinLeftWidth.TabStop = false;
            // 
            // spinBorderWidth
            // 
            this.spinBorderWidth.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinBorderWidth.DecimalPlaces = 1;
            this.spinBorderWidth.Location = new System.Drawing.Point(71, 64);
            this.spinBorderWidth.Name = "spinBorderWidth";
            this.spinBorderWidth.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.spinBorderWidth.Size = new System.Drawing.Size(106, 20);
            this.spinBorderWidth.TabIndex = 47;
            this.spinBorderWidth.TabStop = false;
            // 
            // radLabel14
            // 
            this.radLabel14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel14.Location = new System.Drawing.Point(313, 217);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.Size = new System.Drawing.Size(77, 18);
            this.radLabel14.TabIndex = 41;
            this.radLabel14.Text = "Bottom Width";
            // 
            // radLabel13
            // 
            this.radLabel13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel13.Location = new System.Drawing.Point(228, 217);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(66, 18);
            this.radLabel13.TabIndex = 40;
            this.radLabel13.Text = "Right Width";
            // 
            // radLabel12
            // 
            this.radLabel12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel12.Location = new System.Drawing.Point(143, 217);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(59, 18);
            this.radLabel12.TabIndex = 43;
            this.radLabel12.Text = "Top Width";
            // 
            // radLabel11
            // 
            this.radLabel11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel11.Location = new System.Drawing.Point(58, 217);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(58, 18);
            this.radLabel11.TabIndex = 42;
            this.radLabel11.Text = "Left Width";
            // 
            // bottomColorBox
            // 
            this.bottomColorBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bottomColorBox.BackColor = System.Drawing.Color.White;
            this.bottomColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bottomColorBox.Location = new System.Drawing.Point(313, 288);
            this.bottomColorBox.Name = "bottomColorBox";
            this.bottomColorBox.Size = new System.Drawing.Size(79, 20);
            this.bottomColorBox.TabIndex = 33;
            // 
            // innerColor4Box
            // 
            this.innerColor4Box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.innerColor4Box.BackColor = System.Drawing.Color.White;
            this.innerColor4Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.innerColor4Box.Location = new System.Drawing.Point(313, 172);
            this.innerColor4Box.Name = "innerColor4Box";
            this.innerColor4Box.Size = new System.Drawing.Size(79, 20);
            this.innerColor4Box.TabIndex = 34;
            // 
            // foreColor4Box
            // 
            this.foreColor4Box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.foreColor4Box.BackColor = System.Drawing.Color.White;
            this.foreColor4Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.foreColor4Box.Location = new System.Drawing.Point(313, 128);
            this.foreColor4Box.Name = "foreColor4Box";
            this.foreColor4Box.Size = new System.Drawing.Size(79, 20);
            this.foreColor4Box.TabIndex = 32;
            // 
            // rightColorBox
            // 
            this.rightColorBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rightColorBox.BackColor = System.Drawing.Color.White;
            this.rightColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rightColorBox.Location = new System.Drawing.Point(228, 288);
            this.rightColorBox.Name = "rightColorBox";
            this.rightColorBox.Size = new System.Drawing.Size(79, 20);
            this.rightColorBox.TabIndex = 30;
            // 
            // innerColor3Box
            // 
            this.innerColor3Box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.innerColor3Box.BackColor = System.Drawing.Color.White;
            this.innerColor3Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.innerColor3Box.Location = new System.Drawing.Point(228, 172);
            this.innerColor3Box.Name = "innerColor3Box";
            this.innerColor3Box.Size = new System.Drawing.Size(79, 20);
            this.innerColor3Box.TabIndex = 31;
            // 
            // foreColor3Box
            // 
            this.foreColor3Box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.foreColor3Box.BackColor = System.Drawing.Color.White;
            this.foreColor3Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.foreColor3Box.Location = new System.Drawing.Point(228, 128);
            this.foreColor3Box.Name = "foreColor3Box";
            this.foreColor3Box.Size = new System.Drawing.Size(79, 20);
            this.foreColor3Box.TabIndex = 38;
            // 
            // topColorBox
            // 
            this.topColorBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.topColorBox.BackColor = System.Drawing.Color.White;
            this.topColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.topColorBox.Location = new System.Drawing.Point(143, 288);
            this.topColorBox.Name = "topColorBox";
            this.topColorBox.Size = new System.Drawing.Size(79, 20);
            this.topColorBox.TabIndex = 39;
            // 
            // innerColor2Box
            // 
            this.innerColor2Box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.innerColor2Box.BackColor = System.Drawing.Color.White;
            this.innerColor2Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.innerColor2Box.Location = new System.Drawing.Point(143, 172);
            this.innerColor2Box.Name = "innerColor2Box";
            this.innerColor2Box.Size = new System.Drawing.Size(79, 20);
            this.innerColor2Box.TabIndex = 37;
            // 
            // foreColor2Box
            // 
            this.foreColor2Box.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.foreColor2Box.BackColor = System.Drawing.Color.White;
            this.foreColor2Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.foreColor2Box.Location = new System.Drawing.Point(143, 128);
            this.foreColor2Box.Name = "foreColor2Box";
            this.foreColor2Box.Size = new System.Drawing.Size(79, 20);
            this.foreColor2Box.TabIndex = 35;
            // 
            // leftColorBox
            // 
            this.leftColorBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.leftColorBox.BackColor = System.Drawing.Color.White;
            this.leftColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.leftColorBox.Location = new System.Drawing.Point(58, 288);
            this.leftColorBox.Name = "leftColorBox";
            this.leftColorBox.Size = new System.Drawing.Size(79, 20);
            this.leftColorBox.TabIndex = 36;
            // 
            // innerColorBox
            // 
            this.innerColorBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.innerColorBox.BackColor = System.Drawing.Color.White;
            this.innerColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.innerColorBox.Location = new System.Drawing.Point(58, 172);
            this.innerColorBox.Name = "innerColorBox";
            this.innerColorBox.Size = new System.Drawing.Size(79, 20);
            this.innerColorBox.TabIndex = 28;
            // 
            // foreColorBox
            // 
            this.foreColorBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.foreColorBox.BackColor = System.Drawing.Color.White;
            this.foreColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.foreColorBox.Location = new System.Drawing.Point(58, 128);
            this.foreColorBox.Name = "foreColorBox";
            this.foreColorBox.Size = new System.Drawing.Size(79, 20);
            this.foreColorBox.TabIndex = 29;
            // 
            // comboGradientStyle
            // 
            this.comboGradientStyle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboGradientStyle.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.comboGradientStyle.Location = new System.Drawing.Point(319, 27);
            this.comboGradientStyle.Name = "comboGradientStyle";
            this.comboGradientStyle.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.comboGradientStyle.Size = new System.Drawing.Size(106, 20);
            this.comboGradientStyle.TabIndex = 26;
            // 
            // comboBorderStyle
            // 
            this.comboBorderStyle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBorderStyle.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.comboBorderStyle.Location = new System.Drawing.Point(71, 27);
            this.comboBorderStyle.Name = "comboBorderStyle";
            this.comboBorderStyle.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.comboBorderStyle.Size = new System.Drawing.Size(106, 20);
            this.comboBorderStyle.TabIndex = 27;
            // 
            // lblGradientAngle
            // 
            this.lblGradientAngle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGradientAngle.Location = new System.Drawing.Point(232, 66);
            this.lblGradientAngle.Name = "lblGradientAngle";
            this.lblGradientAngle.Size = new System.Drawing.Size(81, 18);
            this.lblGradientAngle.TabIndex = 15;
            this.lblGradientAngle.Text = "Gradient Angle";
            // 
            // radLabel15
            // 
            this.radLabel15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel15.Location = new System.Drawing.Point(13, 66);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(36, 18);
            this.radLabel15.TabIndex = 14;
            this.radLabel15.Text = "Width";
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel2.Location = new System.Drawing.Point(200, 29);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(113, 18);
            this.radLabel2.TabIndex = 17;
            this.radLabel2.Text = "Border Gradient Style";
            // 
            // radLabel19
            // 
            this.radLabel19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel19.Location = new System.Drawing.Point(313, 267);
            this.radLabel19.Name = "radLabel19";
            this.radLabel19.Size = new System.Drawing.Size(73, 18);
            this.radLabel19.TabIndex = 16;
            this.radLabel19.Text = "Bottom Color";
            // 
            // radLabel10
            // 
            this.radLabel10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel10.Location = new System.Drawing.Point(313, 151);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(71, 18);
            this.radLabel10.TabIndex = 11;
            this.radLabel10.Text = "Inner Color 4";
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel6.Location = new System.Drawing.Point(313, 107);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(67, 18);
            this.radLabel6.TabIndex = 10;
            this.radLabel6.Text = "Fore Color 4";
            // 
            // radLabel18
            // 
            this.radLabel18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel18.Location = new System.Drawing.Point(228, 267);
            this.radLabel18.Name = "radLabel18";
            this.radLabel18.Size = new System.Drawing.Size(63, 18);
            this.radLabel18.TabIndex = 13;
            this.radLabel18.Text = "Right Color";
            // 
            // radLabel9
            // 
            this.radLabel9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel9.Location = new System.Drawing.Point(228, 151);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(71, 18);
            this.radLabel9.TabIndex = 12;
            this.radLabel9.Text = "Inner Color 3";
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel5.Location = new System.Drawing.Point(228, 107);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(67, 18);
            this.radLabel5.TabIndex = 23;
            this.radLabel5.Text = "Fore Color 3";
            // 
            // radLabel17
            // 
            this.radLabel17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel17.Location = new System.Drawing.Point(143, 267);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(55, 18);
            this.radLabel17.TabIndex = 22;
            this.radLabel17.Text = "Top Color";
            // 
            // radLabel8
            // 
            this.radLabel8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel8.Location = new System.Drawing.Point(143, 151);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(71, 18);
            this.radLabel8.TabIndex = 25;
            this.radLabel8.Text = "Inner Color 2";
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel4.Location = new System.Drawing.Point(143, 107);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(67, 18);
            this.radLabel4.TabIndex = 24;
            this.radLabel4.Text = "Fore Color 2";
            // 
            // radLabel16
            // 
            this.radLabel16.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel16.Location = new System.Drawing.Point(58, 267);
            this.radLabel16.Name = "radLabel16";
            this.radLabel16.Size = new System.Drawing.Size(55, 18);
            this.radLabel16.TabIndex = 19;
            this.radLabel16.Text = "Left Color";
            // 
            // radLabel7
            // 
            this.radLabel7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel7.Location = new System.Drawing.Point(58, 151);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(62, 18);
            this.radLabel7.TabIndex = 18;
            this.radLabel7.Text = "Inner Color";
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel3.Location = new System.Drawing.Point(58, 107);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(58, 18);
            this.radLabel3.TabIndex = 21;
            this.radLabel3.Text = "Fore Color";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radLabel1.Location = new System.Drawing.Point(13, 29);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(52, 18);
            this.radLabel1.TabIndex = 20;
            this.radLabel1.Text = "Box Style";
            // 
            // panelPreview
            // 
            this.panelPreview.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelPreview.Location = new System.Drawing.Point(140, 16);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(191, 58);
            this.panelPreview.TabIndex = 1;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox1.Controls.Add(this.panelPreview);
            this.radGroupBox1.HeaderText = "Preview";
            this.radGroupBox1.Location = new System.Drawing.Point(16, 14);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.radGroupBox1.Size = new System.Drawing.Size(454, 81);
            this.radGroupBox1.TabIndex = 50;
            this.radGroupBox1.Text = "Preview";
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox2.Controls.Add(this.radLabel1);
            this.radGroupBox2.Controls.Add(this.radLabel3);
            this.radGroupBox2.Controls.Add(this.spinGradientAngle);
            this.radGroupBox2.Controls.Add(this.radLabel7);
            this.radGroupBox2.Controls.Add(this.spinBottomWidth);
            this.radGroupBox2.Controls.Add(this.radLabel16);
            this.radGroupBox2.Controls.Add(this.spinRightWidth);
            this.radGroupBox2.Controls.Add(this.radLabel4);
            this.radGroupBox2.Controls.Add(this.spinTopWidth);
            this.radGroupBox2.Controls.Add(this.radLabel8);
            this.radGroupBox2.Controls.Add(this.spinLeftWidth);
            this.radGroupBox2.Controls.Add(this.radLabel17);
            this.radGroupBox2.Controls.Add(this.spinBorderWidth);
            this.radGroupBox2.Controls.Add(this.radLabel5);
            this.radGroupBox2.Controls.Add(this.radLabel14);
            this.radGroupBox2.Controls.Add(this.radLabel9);
            this.radGroupBox2.Controls.Add(this.radLabel13);
            this.radGroupBox2.Controls.Add(this.radLabel18);
            this.radGroupBox2.Controls.Add(this.radLabel12);
            this.radGroupBox2.Controls.Add(this.radLabel6);
            this.radGroupBox2.Controls.Add(this.radLabel11);
            this.radGroupBox2.Controls.Add(this.radLabel10);
            this.radGroupBox2.Controls.Add(this.bottomColorBox);
            this.radGroupBox2.Controls.Add(this.radLabel19);
            this.radGroupBox2.Controls.Add(this.innerColor4Box);
            this.radGroupBox2.Controls.Add(this.radLabel2);
            this.radGroupBox2.Controls.Add(this.foreColor4Box);
            this.radGroupBox2.Controls.Add(this.radLabel15);
            this.radGroupBox2.Controls.Add(this.rightColorBox);
            this.radGroupBox2.Controls.Add(this.lblGradientAngle);
            this.radGroupBox2.Controls.Add(this.innerColor3Box);
            this.radGroupBox2.Controls.Add(this.comboBorderStyle);
            this.radGroupBox2.Controls.Add(this.foreColor3Box);
            this.radGroupBox2.Controls.Add(this.comboGradientStyle);
            this.radGroupBox2.Controls.Add(this.topColorBox);
            this.radGroupBox2.Controls.Add(this.foreColorBox);
            this.radGroupBox2.Controls.Add(this.innerColor2Box);
            this.radGroupBox2.Controls.Add(this.innerColorBox);
            this.radGroupBox2.Controls.Add(this.foreColor2Box);
            this.radGroupBox2.Controls.Add(this.leftColorBox);
            this.radGroupBox2.HeaderText = "Settings";
            this.radGroupBox2.Location = new System.Drawing.Point(16, 111);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.radGroupBox2.Size = new System.Drawing.Size(454, 325);
            this.radGroupBox2.TabIndex = 51;
            this.radGroupBox2.Text = "Settings";
            // 
            // BorderEditorControl
            // 
            this.Controls.Add(this.radGroupBox2);
            this.Controls.Add(this.radGroupBox1);
            this.Name = "BorderEditorControl";
            this.Size = new System.Drawing.Size(486, 450);
            ((System.ComponentModel.ISupportInitialize)(this.spinGradientAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBottomWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRightWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTopWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLeftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboGradientStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBorderStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGradientAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            this.radGroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
