/*
 * Provides a settings panel that edits a fill element's margin, padding, shape, visibility,
 * gradient colors, paint flag and back-color animation, all through the IVisualStyleBuilder held
 * in Designer. Assigning Element pulls each value from Designer.GetValue into the controls, with
 * the loading flag raised so the numeric boxes do not write back while being filled. Each user
 * action then writes one property with Designer.SetProperty and calls EditedStyleChanged. The
 * animate checkbox instead rewrites the entries of Designer.CurrentGroup in place. Designer must
 * be assigned before Element, because the Element setter and every handler dereference it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.Themes.Design
{
    /// <summary>
    /// IsSupportedElementType accepts only the exact FillPrimitive type, so subclasses are not
    /// offered this panel.
    /// </summary>
    public class FillSettingsControl : UserControl, ISettingsControl
    {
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
        private RadDropDownButton radDropDownButtonVisibility;
        private RadButton radButtonColor;
        private RadMenuItem radMenuItemVisible;
        private RadMenuItem radMenuItemHidden;
        private RadMenuItem radMenuItemColapsed;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private RadDropDownButton radDropDownShape;
        private RadCheckBox radCheckBoxPaint;
        private RadCheckBox radCheckBoxAnimate;
        /// <summary>
        /// Every read and write of style values goes through this builder rather than through the
        /// element itself.
        /// </summary>
        private VisualStyleBuilder.Design.IVisualStyleBuilder designer;
        private RadElement element;
        /// <summary>
        /// Preview swatch shown inside radButtonColor; it mirrors the element's gradient values so
        /// the button shows the current fill.
        /// </summary>
        private FillPrimitive colorPrimitive;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True only while the Element setter fills the numeric boxes. Assigning
        /// NumericUpDown.Value raises ValueChanged, and this flag stops those handlers from writing
        /// the values straight back.
        /// </summary>
        bool loading = false;

        public FillSettingsControl()
        {
            // Must run first, because the code below adds to radButtonColor and radDropDownShape,
            // which InitializeComponent creates.
            this.InitializeComponent();

            
            // Create Color Primitive
            RadElement colorContainer = new RadElement();
            colorContainer.AutoSize = true;
            colorContainer.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            colorContainer.Size = new Size(20, 10);
            colorContainer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            colorContainer.Alignment = ContentAlignment.MiddleCenter;

            BorderPrimitive border = new BorderPrimitive();
            border.ForeColor = System.Drawing.Color.Black;
            border.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            border.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            colorContainer.Children.Add(border);

            colorPrimitive = new FillPrimitive();
            colorPrimitive.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            colorPrimitive.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            colorContainer.Children.Add(colorPrimitive);

            // Placing the container in the button's element tree makes the border and swatch
            // render inside the button.
            radButtonColor.ButtonElement.Children.Add(colorContainer);


            // Add Shapes Menu
            this.radDropDownShape.Items.Add(new RadMenuItem("Auto", 1));
            // Each item's Tag drives radButtonShape_Click: a Type here creates that shape, "Auto"
            // carries the non-Type tag 1 which maps to no shape, and "Custom Shape" has no tag and
            // opens the editor.
            this.radDropDownShape.Items.Add(new RadMenuItem("RoundRectShape", typeof(RoundRectShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("EllipseShape", typeof(EllipseShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("DonutShape", typeof(Telerik.WinControls.Tests.DonutShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("TabOffice12Shape", typeof(TabOffice12Shape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("TabVsShape", typeof(TabVsShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("Custom Shape"));

            // The shape drop-down gets no items in InitializeComponent, so this loop wires exactly
            // the seven items added above to one shared handler.
            foreach (RadMenuItem menuItem in this.radDropDownShape.Items)
                menuItem.Click += new EventHandler(this.radButtonShape_Click);
        }

        public VisualStyleBuilder.Design.IVisualStyleBuilder Designer
        {
            get
            {
                return this.designer;
            }
            set
            {
                this.designer = value;
            }
        }
        public RadElement Element
        {
            get
            {
                return this.element;
            }
            set
            {
                // Raised before any NumericUpDown.Value assignment so the eight ValueChanged
                // handlers skip their writes. The assignments also need each side to lie within
                // the boxes' range of -1000 to 1000, or NumericUpDown rejects them.
                this.loading = true;
                this.element = value;

                // Margin and Padding
                Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
                this.numericPaddingLeft.Value = padding.Left;
                this.numericPaddingRight.Value = padding.Right;
                this.numericPaddingTop.Value = padding.Top;
                this.numericPaddingBottom.Value = padding.Bottom;

                Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
                this.numericMarginLeft.Value = margin.Left;
                this.numericMarginRight.Value = margin.Right;
                this.numericMarginTop.Value = margin.Top;
                this.numericMarginBottom.Value = margin.Bottom;


                // Shape
                ElementShape shape = null;
                // Maps the shape to the drop-down text that radButtonShape_Click would set. For
                // example, null becomes "Auto", a CustomShape becomes "Custom Shape", and an
                // EllipseShape becomes its type name "EllipseShape", matching the menu text.
                shape = this.element.Shape;
                if (shape == null)
                {
                    this.radDropDownShape.Text = "Auto";
                }
                else if (shape is CustomShape)
                {
                    this.radDropDownShape.Text = "Custom Shape";
                }
                else
                {
                    this.radDropDownShape.Text = shape.GetType().Name;
                }

                // Visibility
                this.radDropDownButtonVisibility.Text = this.Designer.GetValue(this.element, "Visibility").ToString();

                // Color
                colorPrimitive.GradientStyle = (Telerik.WinControls.GradientStyles)this.Designer.GetValue(Element, "GradientStyle");
                // These are unboxing casts, so the stored value must be exactly a float; an int or
                // double in the setting would fail the cast.
                colorPrimitive.GradientAngle = (float)this.Designer.GetValue(Element, "GradientAngle");
                colorPrimitive.GradientPercentage = (float)this.Designer.GetValue(Element, "GradientPercentage");
                colorPrimitive.GradientPercentage2 = (float)this.Designer.GetValue(Element, "GradientPercentage2");
                colorPrimitive.BackColor = (Color)this.Designer.GetValue(Element, "BackColor");
                colorPrimitive.BackColor2 = (Color)this.Designer.GetValue(Element, "BackColor2");
                colorPrimitive.BackColor3 = (Color)this.Designer.GetValue(Element, "BackColor3");
                colorPrimitive.BackColor4 = (Color)this.Designer.GetValue(Element, "BackColor4");
                // The swatch is filled from the same nine values that radButtonColor_Click edits,
                // so both paths keep the preview consistent.
                colorPrimitive.NumberOfColors = (int)this.Designer.GetValue(Element, "NumberOfColors");

                // Paint
                this.radCheckBoxPaint.ToggleState = ((bool)this.Designer.GetValue(Element, "ShouldPaint")) ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                
                // Animation
                this.radCheckBoxAnimate.ToggleState = this.Designer.IsValueAnimated(element, "BackColor") ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;


                // Cleared once every control holds the element's values, so later edits by the
                // user are written through the designer again.
                this.loading = false;
            }
        }

        public bool IsSupportedElementType(Type type)
        {
            return (type == typeof(FillPrimitive));
        }

        #region Animation

        /// <summary>
        /// Only enables or disables the checkbox; the toggle state itself is set in the Element
        /// setter from Designer.IsValueAnimated on BackColor.
        /// </summary>
        public bool EnableAnimation
        {
            get
            {
                return radCheckBoxAnimate.Enabled;
            }
            set
            {
                radCheckBoxAnimate.Enabled = value;
            }
        }

        /// <summary>
        /// Turns every plain setting in the current group whose property type has an animation
        /// calculator into an animated setting. Each one steps from the current value (Value null)
        /// to the setting's old value in 5 frames at interval 50. Entries are replaced by index, so
        /// the group keeps its count and order, and settings that are already animated are left as
        /// they are.
        /// </summary>
        public void AnimateSetting()
        {
            /*This function is reentrant - since we're modifying the state of the settings group, 
             * we should can recurse in the measuring methods. To eliminate this we don't recalculate 
             * element settings and styles here.
             * */

            XmlPropertySettingGroup set = this.Designer.CurrentGroup;
            for (int i = 0; i < set.PropertySettings.Count; i++)
            {
                XmlPropertySetting pair = set.PropertySettings[i];

                if (pair is XmlAnimatedPropertySetting)
                {
                    continue;
                }

                if (!IsPropertyAnimatable(pair))
                {
                    continue;
                }

                XmlAnimatedPropertySetting newSetting = new XmlAnimatedPropertySetting();
                newSetting.Property = pair.Property;
                newSetting.Value = null;
                // The old fixed value becomes the animation's end value, so ResetAnimatedSettings
                // can restore it exactly.
                newSetting.EndValue = pair.Value;
                newSetting.Interval = 50;
                newSetting.NumFrames = 5;
                newSetting.AnimationType = RadAnimationType.ByStep;
                set.PropertySettings[i] = newSetting;
            }
        }

        /// <summary>
        /// Maps a setting's Property string to a boxed bool recording whether that property can be
        /// animated, so the deserialization and calculator lookup run once per property name.
        /// </summary>
        Hashtable animatableCache = new Hashtable();

        private bool IsPropertyAnimatable(XmlPropertySetting property)
        {
            // Hashtable yields null for a missing key, which casts to a bool? with no value and
            // falls through to the lookup below.
            bool? result = (bool?)animatableCache[property.Property];
            if (result.HasValue)
            {
                return result.Value;
            }

            RadProperty rp = property.GetDeserializedProperty();
            // A property counts as animatable exactly when the factory has a value calculator for
            // its type; for example, a property whose type has no calculator is cached as false
            // and skipped by AnimateSetting.
            bool isPropertyAnimatable = AnimationValueCalculatorFactory.GetCalculator(rp.PropertyType) != null;

            if (isPropertyAnimatable)
                animatableCache[property.Property] = BooleanBoxes.TrueBox;
            else
                animatableCache[property.Property] = BooleanBoxes.FalseBox;

            return isPropertyAnimatable;
        }

        /// <summary>
        /// Inverse of AnimateSetting: each animated setting in the current group becomes a plain
        /// setting holding its EndValue. A plain value V round-trips as V, then an animated setting
        /// ending at V, then V again.
        /// </summary>
        private void ResetAnimatedSettings()
        {
            XmlPropertySettingGroup set = this.Designer.CurrentGroup;
            for (int i = 0; i < set.PropertySettings.Count; i++)
            {
                XmlPropertySetting pair = set.PropertySettings[i];

                XmlAnimatedPropertySetting animatedSetting = pair as XmlAnimatedPropertySetting;
                if (animatedSetting != null)
                {
                    XmlPropertySetting newSetting = new XmlPropertySetting();
                    newSetting.Property = animatedSetting.Property;
                    newSetting.Value = animatedSetting.EndValue;
                    set.PropertySettings[i] = newSetting;
                }
            }
        }
        #endregion
        /// <summary>
        /// Seeds the gradient dialog with the element's nine fill values. Only on OK does it write
        /// them back, update the swatch and notify the designer; a cancel changes nothing.
        /// </summary>
        private void radButtonColor_Click(object sender, EventArgs e)
        {
            RadElement element = this.Element;

            RadGradientDialog dialog = new RadGradientDialog();
            dialog.Fill.GradientPercentage = (float)this.Designer.GetValue(element, "GradientPercentage");
            dialog.Fill.GradientPercentage2 = (float)this.Designer.GetValue(element, "GradientPercentage2");
            dialog.Fill.GradientAngle = (float)this.Designer.GetValue(element, "GradientAngle");
            dialog.Fill.BackColor = (Color)this.Designer.GetValue(element, "BackColor");
            dialog.Fill.BackColor2 = (Color)this.Designer.GetValue(element, "BackColor2");
            dialog.Fill.BackColor3 = (Color)this.Designer.GetValue(element, "BackColor3");
            dialog.Fill.BackColor4 = (Color)this.Designer.GetValue(element, "BackColor4");
            dialog.Fill.GradientStyle = (GradientStyles)this.Designer.GetValue(element, "GradientStyle");
            dialog.Fill.NumberOfColors = (int)this.Designer.GetValue(element, "NumberOfColors");

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // All nine values are written even if only one changed, because the dialog reports
                // no per-field changes.
                this.Designer.SetProperty(element, "GradientStyle", dialog.Fill.GradientStyle);
                this.Designer.SetProperty(element, "GradientAngle", dialog.Fill.GradientAngle);
                this.Designer.SetProperty(element, "GradientPercentage", dialog.Fill.GradientPercentage);
                this.Designer.SetProperty(element, "GradientPercentage2", dialog.Fill.GradientPercentage2);
                this.Designer.SetProperty(element, "BackColor", dialog.Fill.BackColor);
                this.Designer.SetProperty(element, "BackColor2", dialog.Fill.BackColor2);
                this.Designer.SetProperty(element, "BackColor3", dialog.Fill.BackColor3);
                this.Designer.SetProperty(element, "BackColor4", dialog.Fill.BackColor4);
                this.Designer.SetProperty(element, "NumberOfColors", dialog.Fill.NumberOfColors);

                // The Element setter is not rerun after the write, so the swatch must be updated
                // here by hand to match.
                colorPrimitive.GradientStyle = dialog.Fill.GradientStyle;
                colorPrimitive.GradientAngle = dialog.Fill.GradientAngle;
                colorPrimitive.GradientPercentage = dialog.Fill.GradientPercentage;
                colorPrimitive.GradientPercentage2 = dialog.Fill.GradientPercentage2;
                colorPrimitive.BackColor = dialog.Fill.BackColor;
                colorPrimitive.BackColor2 = dialog.Fill.BackColor2;
                colorPrimitive.BackColor3 = dialog.Fill.BackColor3;
                colorPrimitive.BackColor4 = dialog.Fill.BackColor4;
                colorPrimitive.NumberOfColors = dialog.Fill.NumberOfColors;

                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Resolves the clicked menu item to a shape and stores it on the element, then shows the
        /// item's text. A Type tag that does not derive from ElementShape leaves shape null, the
        /// same result as "Auto".
        /// </summary>
        private void radButtonShape_Click(object sender, EventArgs e)
        {
            RadMenuItem menuItem = (RadMenuItem)sender;
            ElementShape shape = null;

            if (menuItem.Tag != null)
            {
                if (menuItem.Tag is Type)
                {
                    if (typeof(ElementShape).IsAssignableFrom((Type)menuItem.Tag))
                        shape = (ElementShape)Activator.CreateInstance((Type)menuItem.Tag);
                }
                else
                {
                    // A non-Type tag, as on "Auto", stores a null shape, which the Element setter
                    // later shows as "Auto".
                    shape = null;
                }
            }
            else
            {
                CustomShapeEditorForm shapeEditor = new CustomShapeEditorForm();

                // Editing starts from the element's existing CustomShape when there is one,
                // otherwise from a new empty CustomShape.
                shape = new CustomShape();
                ElementShape currentShape = (ElementShape)this.Designer.GetValue(this.element, "Shape");
                if (currentShape is CustomShape)
                {
                    shape = (CustomShape)currentShape;
                }

                shape = shapeEditor.EditShape(shape as CustomShape);

                // Leaving before SetProperty keeps the previous shape and drop-down text when the
                // editor is not confirmed.
                if (shapeEditor.Result != DialogResult.OK)
                    return;
            }

            this.Designer.SetProperty(this.element, "Shape", shape);
            this.Designer.EditedStyleChanged();
            // Setting the text from the menu item reproduces what the Element setter shows for the
            // same shape, for example "TabVsShape".
            this.radDropDownShape.Text = menuItem.Text;
        }

        /// <summary>
        /// The three visibility handlers write to the designer's selected node element and show the
        /// enum name. That name matches what the Element setter displays, so the "Colapsed" item
        /// shows as "Collapsed".
        /// </summary>
        private void radMenuItemVisible_Click(object sender, EventArgs e)
        {
            this.radDropDownButtonVisibility.Text = ElementVisibility.Visible.ToString();
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Visibility", ElementVisibility.Visible);
            this.Designer.EditedStyleChanged();
        }

        private void radMenuItemHidden_Click(object sender, EventArgs e)
        {
            this.radDropDownButtonVisibility.Text = ElementVisibility.Hidden.ToString();
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Visibility", ElementVisibility.Hidden);
            this.Designer.EditedStyleChanged();
        }

        private void radMenuItemColapsed_Click(object sender, EventArgs e)
        {
            this.radDropDownButtonVisibility.Text = ElementVisibility.Collapsed.ToString();
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Visibility", ElementVisibility.Collapsed);
            this.Designer.EditedStyleChanged();
        }

        #region MarginAndPadding
        /// <summary>
        /// Padding is a struct, so the unboxed value is a copy; one side is changed and the whole
        /// value is stored back. For example, a margin of left 2, top 3, right 4, bottom 5 with top
        /// set to 8 is written as 2, 8, 4, 5.
        /// </summary>
        private void numericMarginTop_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
                margin.Top = (int)this.numericMarginTop.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Same read-modify-write as the top margin, changing only Bottom; skipped while loading.
        /// </summary>
        private void numericMarginBottom_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
                margin.Bottom = (int)this.numericMarginBottom.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Same read-modify-write, changing only Left.
        /// </summary>
        private void numericMarginLeft_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
                margin.Left = (int)this.numericMarginLeft.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Same read-modify-write, changing only Right.
        /// </summary>
        private void numericMarginRight_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
                margin.Right = (int)this.numericMarginRight.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Padding follows the margin pattern: it reads the element's current Padding, replaces one
        /// side and writes the whole struct.
        /// </summary>
        private void numericPaddingTop_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
                padding.Top = (int)this.numericPaddingTop.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Changes only Bottom of the padding; skipped while the Element setter is filling the
        /// boxes.
        /// </summary>
        private void numericPaddingBottom_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
                padding.Bottom = (int)this.numericPaddingBottom.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Changes only Left of the padding.
        /// </summary>
        private void numericPaddingLeft_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
                padding.Left = (int)this.numericPaddingLeft.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Changes only Right of the padding.
        /// </summary>
        private void numericPaddingRight_ValueChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
                padding.Right = (int)this.numericPaddingRight.Value;
                this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
                this.Designer.EditedStyleChanged();
            }
        }
        #endregion

        /// <summary>
        /// The branch treats the toggle state as it was before this click: Off means the user is
        /// turning animation on, so the group is animated; otherwise the animated settings are
        /// reverted to plain ones.
        /// </summary>
        private void radCheckBoxAnimate_Click(object sender, EventArgs e)
        {
            if (this.radCheckBoxAnimate.ToggleState != Telerik.WinControls.Enumerations.ToggleState.On)
            {
                this.AnimateSetting();
                this.Designer.EditedStyleChanged();
            }
            else
            {
                this.ResetAnimatedSettings();
                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Same convention as the animate checkbox: a state that is not On before the click means
        /// ShouldPaint becomes true.
        /// </summary>
        private void radCheckBoxPaint_Click(object sender, EventArgs e)
        {
            bool flag = (radCheckBoxPaint.ToggleState != Telerik.WinControls.Enumerations.ToggleState.On);
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "ShouldPaint", flag);
            this.Designer.EditedStyleChanged();
        }

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization, and
            // only when a container was created.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillSettingsControl));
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
            this.radDropDownShape = new Telerik.WinControls.UI.RadDropDownButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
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
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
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
            this.groupBox2.Location = new System.Drawing.Point(381, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(517, 117);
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
            this.groupBox1.Controls.Add(this.radDropDownShape);
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.radDropDownButtonVisibility);
            this.groupBox1.Controls.Add(this.radButtonColor);
            this.groupBox1.Location = new System.Drawing.Point(5, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 117);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Appearance";
            // 
            // radCheckBoxPaint
            // 
            this.radCheckBoxPaint.BackColor = System.Drawing.Color.White;
            this.radCheckBoxPaint.CheckAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxPaint.Behavior.DisableMouseEvents = false;
            this.radCheckBoxPaint.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radCheckBoxPaint.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxPaint.ImageList = null;
            this.radCheckBoxPaint.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxPaint.Location = new System.Drawing.Point(252, 77);
            this.radCheckBoxPaint.Name = "radCheckBoxPaint";
            this.radCheckBoxPaint.RootElement.AccessibleDescription = null;
            this.radCheckBoxPaint.RootElement.BackColor = System.Drawing.Color.White;
            this.radCheckBoxPaint.RootElement.KeyTip = null;
            this.radCheckBoxPaint.RootElement.ToolTipText = null;
            this.radCheckBoxPaint.Size = new System.Drawing.Size(109, 23);
            this.radCheckBoxPaint.SmallImageList = null;
            this.radCheckBoxPaint.TabIndex = 44;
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
            this.radCheckBoxAnimate.Behavior.DisableMouseEvents = false;
            this.radCheckBoxAnimate.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radCheckBoxAnimate.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radCheckBoxAnimate.ImageList = null;
            this.radCheckBoxAnimate.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxAnimate.Location = new System.Drawing.Point(252, 47);
            this.radCheckBoxAnimate.Name = "radCheckBoxAnimate";
            this.radCheckBoxAnimate.RootElement.AccessibleDescription = null;
            this.radCheckBoxAnimate.RootElement.BackColor = System.Drawing.Color.White;
            this.radCheckBoxAnimate.RootElement.KeyTip = null;
            this.radCheckBoxAnimate.RootElement.ToolTipText = null;
            this.radCheckBoxAnimate.Size = new System.Drawing.Size(109, 24);
            this.radCheckBoxAnimate.SmallImageList = null;
            this.radCheckBoxAnimate.TabIndex = 43;
            this.radCheckBoxAnimate.Text = "Animate";
            this.radCheckBoxAnimate.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radCheckBoxAnimate.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radCheckBoxAnimate.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radCheckBoxAnimate.Click += new System.EventHandler(this.radCheckBoxAnimate_Click);
            // 
            // radDropDownShape
            // 
            this.radDropDownShape.BackColor = System.Drawing.Color.White;
            this.radDropDownShape.Behavior.DisableMouseEvents = false;
            this.radDropDownShape.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radDropDownShape.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.radDropDownShape.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radDropDownShape.ImageList = null;
            this.radDropDownShape.Location = new System.Drawing.Point(49, 46);
            this.radDropDownShape.Name = "radDropDownShape";
            this.radDropDownShape.RootElement.AccessibleDescription = null;
            this.radDropDownShape.RootElement.BackColor = System.Drawing.Color.White;
            this.radDropDownShape.RootElement.KeyTip = null;
            this.radDropDownShape.RootElement.ToolTipText = null;
            this.radDropDownShape.ShowArrow = true;
            this.radDropDownShape.Size = new System.Drawing.Size(118, 23);
            this.radDropDownShape.SmallImageList = null;
            this.radDropDownShape.TabIndex = 36;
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
            // radDropDownButtonVisibility
            // 
            this.radDropDownButtonVisibility.BackColor = System.Drawing.Color.White;
            this.radDropDownButtonVisibility.Behavior.DisableMouseEvents = false;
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
            this.radDropDownButtonVisibility.RootElement.AccessibleDescription = null;
            this.radDropDownButtonVisibility.RootElement.BackColor = System.Drawing.Color.White;
            this.radDropDownButtonVisibility.RootElement.KeyTip = null;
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
            this.radMenuItemVisible.AccessibleDescription = null;
            this.radMenuItemVisible.Class = "RadMenuItem";
            this.radMenuItemVisible.IsMainMenuItem = false;
            this.radMenuItemVisible.KeyTip = null;
            this.radMenuItemVisible.Text = "Visible";
            this.radMenuItemVisible.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemVisible.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemVisible.ToolTipText = null;
            this.radMenuItemVisible.Click += new System.EventHandler(this.radMenuItemVisible_Click);
            // 
            // radMenuItemHidden
            // 
            this.radMenuItemHidden.AccessibleDescription = null;
            this.radMenuItemHidden.Class = "RadMenuItem";
            this.radMenuItemHidden.IsMainMenuItem = false;
            this.radMenuItemHidden.KeyTip = null;
            this.radMenuItemHidden.Text = "Hidden";
            this.radMenuItemHidden.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemHidden.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemHidden.ToolTipText = null;
            this.radMenuItemHidden.Click += new System.EventHandler(this.radMenuItemHidden_Click);
            // 
            // radMenuItemColapsed
            // 
            this.radMenuItemColapsed.AccessibleDescription = null;
            this.radMenuItemColapsed.Class = "RadMenuItem";
            this.radMenuItemColapsed.IsMainMenuItem = false;
            this.radMenuItemColapsed.KeyTip = null;
            this.radMenuItemColapsed.Text = "Colapsed";
            this.radMenuItemColapsed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItemColapsed.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.radMenuItemColapsed.ToolTipText = null;
            this.radMenuItemColapsed.Click += new System.EventHandler(this.radMenuItemColapsed_Click);
            // 
            // radButtonColor
            // 
            this.radButtonColor.BackColor = System.Drawing.Color.White;
            this.radButtonColor.Behavior.DisableMouseEvents = false;
            this.radButtonColor.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButtonColor.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonColor.ImageList = null;
            this.radButtonColor.Location = new System.Drawing.Point(48, 19);
            this.radButtonColor.Name = "radButtonColor";
            this.radButtonColor.RootElement.AccessibleDescription = null;
            this.radButtonColor.RootElement.BackColor = System.Drawing.Color.White;
            this.radButtonColor.RootElement.KeyTip = null;
            this.radButtonColor.RootElement.ToolTipText = null;
            this.radButtonColor.Size = new System.Drawing.Size(38, 23);
            this.radButtonColor.SmallImageList = null;
            this.radButtonColor.TabIndex = 3;
            this.radButtonColor.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButtonColor.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButtonColor.ThemeName = "StyleBuilder";
            this.radButtonColor.Click += new System.EventHandler(this.radButtonColor_Click);
            // 
            // FillSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "FillSettingsControl";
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
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxPaint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBoxAnimate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownShape)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDropDownButtonVisibility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButtonColor)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
