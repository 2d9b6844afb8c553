/*
 * Edits the border settings of a BorderPrimitive inside the style builder: shape, color gradient,
 * visibility, thickness, margin, padding, painting and color animation. Setting Element copies the
 * element's current values, read through Designer.GetValue, into the controls while the loading
 * flag is raised. Each handler then writes one changed value back with Designer.SetProperty and
 * calls Designer.EditedStyleChanged. Designer must be assigned before Element, because the Element
 * setter reads every value through it. Animation is switched by rewriting the property settings of
 * the designer's current group, swapping plain settings for animated ones and back.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Windows.Forms;

using VisualStyleBuilder.Design;
using Telerik.WinControls.Primitives;
using System.Reflection;
using Telerik.WinControls.Tests;
using Telerik.WinControls.UI;


namespace Telerik.WinControls.Themes.Design
{
    public partial class BorderSettingsControl : UserControl, ISettingsControl
    {
        #region fields
        /// <summary>
        /// The BorderPrimitive being edited; the numeric handlers read Margin and Padding from it,
        /// but write to the designer's selected node element.
        /// </summary>
        private RadElement element;

        private IVisualStyleBuilder designer;
        /// <summary>
        /// Raised while the Element setter fills the controls, so the ValueChanged handlers do not
        /// write the loaded values back as edits.
        /// </summary>
        bool loading = false;
        /// <summary>
        /// Fill drawn inside the color button as a swatch; it shows the edited ForeColor and, after
        /// the gradient dialog, the full chosen gradient.
        /// </summary>
        private FillPrimitive colorPrimitive;
        #endregion
        #region constructor
        public BorderSettingsControl()
        {
            // The swatch is built after InitializeComponent, because radButtonColor and
            // radDropDownShape must already exist when children and items are added to them.
            this.InitializeComponent();

            // Swatch container of 20 by 10 with a 4 margin; the black BorderPrimitive is added
            // first and the fill after it.
            RadElement fillRectangles = new RadElement();
            fillRectangles.AutoSize = true;
            fillRectangles.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            fillRectangles.Size = new Size(20, 10);
            fillRectangles.Margin = new Padding(4);
            fillRectangles.Alignment = ContentAlignment.MiddleCenter;

            BorderPrimitive startof = new BorderPrimitive();
            startof.ForeColor = Color.Black;
            startof.GradientStyle = GradientStyles.Solid;
            startof.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            fillRectangles.Children.Add(startof);


            colorPrimitive = new FillPrimitive();
            colorPrimitive.GradientStyle = GradientStyles.Solid;
            colorPrimitive.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            fillRectangles.Children.Add(colorPrimitive);

            this.radButtonColor.ButtonElement.Children.Add(fillRectangles);

            
            // The second argument is what radButtonShape_Click reads back as Tag: a Type creates
            // that shape, the 1 for Auto is not a Type so it gives no shape, and null opens the
            // custom shape editor.
            this.radDropDownShape.Items.Add(new RadMenuItem("Auto",1));
            this.radDropDownShape.Items.Add(new RadMenuItem("RoundRectShape", typeof(RoundRectShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("EllipseShape", typeof(EllipseShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("DonutShape", typeof(DonutShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("TabOffice12Shape", typeof(TabOffice12Shape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("TabVsShape", typeof(TabVsShape)));
            this.radDropDownShape.Items.Add(new RadMenuItem("Custom Shape", null));
            // One handler serves every shape item and tells them apart by the clicked item's Tag.
            foreach(RadMenuItem item in this.radDropDownShape.Items)
            item.Click+=new EventHandler(radButtonShape_Click);
        }
        #endregion
        #region ISettingsControl Members

        public IVisualStyleBuilder Designer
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
                // Each Value assignment below raises ValueChanged; the flag makes those handlers
                // return at once until it is cleared at the end.
                this.loading = true;

                this.element = value;

                // NumericUpDown rejects values outside its range, so each side must lie between
                // -1000 and 1000, the limits set in InitializeComponent.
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

                ElementShape shape = null;
                // The element is used as a BorderPrimitive here; IsSupportedElementType limits
                // this control to that exact type.
                BorderPrimitive borderPrimitive = this.element as Telerik.WinControls.Primitives.BorderPrimitive;

                shape = borderPrimitive.Shape;
                // No shape shows "Auto", a CustomShape shows "Custom Shape", any other shape shows
                // its class name, e.g. "RoundRectShape", which matches the menu item text.
                if (shape == null)
                    this.radDropDownShape.Text = "Auto";
                else if (shape is CustomShape)
                    this.radDropDownShape.Text = "Custom Shape";
                else
                    this.radDropDownShape.Text = shape.GetType().Name;



                Color color = (Color)this.Designer.GetValue(this.element, "ForeColor");
                // A named color shows its name, e.g. Color.Red gives "Red"; other colors show "#"
                // followed by the hex text from ColorProvider.ColorToHex.
                if (color.IsNamedColor)
                    this.labelColor.Text = color.Name;
                else if (color.IsKnownColor)
                    this.labelColor.Text = color.ToKnownColor().ToString();
                else
                    this.labelColor.Text = "#" + ColorProvider.ColorToHex(color);

                // The visibility value's ToString gives the button text, which matches the
                // "Visible", "Hidden" and "Collapsed" names the menu handlers write.
                this.radDropDownButtonVisibility.Text = this.Designer.GetValue(this.element, "Visibility").ToString();

                this.colorPrimitive.BackColor = (Color)this.Designer.GetValue(this.element, "ForeColor");

                // ShouldPaint is unboxed as bool and shown as On or Off.
                this.radCheckBoxPaint.ToggleState = ((bool)this.designer.GetValue(this.element, "ShouldPaint")) ? Enumerations.ToggleState.On : Enumerations.ToggleState.Off;
                // The box reflects whether ForeColor is animated, matching the ForeColor settings
                // the Animate click works on.
                this.radCheckBoxAnimate.ToggleState = this.Designer.IsValueAnimated(this.element, "ForeColor") ? Enumerations.ToggleState.On : Enumerations.ToggleState.Off;

                BorderPrimitive border = (BorderPrimitive)element;

                // Width comes back as a float and is truncated to int, e.g. 2.7 gives 2; values
                // above 10 are out of the box's range.
                numericUpDownThickness.Value =(int)(float) this.Designer.GetValue(border, "Width");
                this.loading = false;

            }
        }

        /// <summary>
        /// Only the exact BorderPrimitive type matches; a subclass returns false.
        /// </summary>
        public bool IsSupportedElementType(Type type)
        {
            return (type == typeof(Telerik.WinControls.Primitives.BorderPrimitive));
        }

        /// <summary>
        /// Lets the host enable or disable the Animate box without touching its state.
        /// </summary>
        public bool EnableAnimation
        {
            get
            {
                return this.radCheckBoxAnimate.Enabled;
            }
            set
            {
                this.radCheckBoxAnimate.Enabled = value;
            }
        }

        #endregion
        #region methods
        /// <summary>
        /// Turns the named setting of the selected element into an animated one running from no
        /// start value to the old value, with Interval 50 and 5 frames. If no setting exists or it
        /// is already animated, the Animate box is unticked and nothing changes.
        /// </summary>
        private void AnimateSetting(string name)
        {
            XmlPropertySetting setting = this.Designer.GetSetting(this.Designer.SelectedNode.Element, name);
            XmlPropertySettingGroup group = this.Designer.CurrentGroup;
            if (setting == null || setting is XmlAnimatedPropertySetting)
            {
                this.radCheckBoxAnimate.ToggleState = Enumerations.ToggleState.Off;
                return;
            }

            XmlAnimatedPropertySetting animatedSetting = new XmlAnimatedPropertySetting();
            animatedSetting.Property = setting.Property;
            animatedSetting.Value = null;
            animatedSetting.EndValue = setting.Value;
            animatedSetting.Interval = 50;
            animatedSetting.NumFrames = 5;
            animatedSetting.AnimationType = RadAnimationType.ByStartEndValues;

            // The plain setting is removed before the animated one is added, so the group never
            // holds both for one property; the new setting goes to the end of the list.
            group.PropertySettings.Remove(setting);
            group.PropertySettings.Add(animatedSetting);
        }

        /// <summary>
        /// Reverses AnimateSetting: an animated setting found by name is replaced by a plain
        /// setting whose value is the animation's EndValue; any other setting is left as it is.
        /// </summary>
        private void ResetAnimatedSetting(string name)
        {
            XmlPropertySettingGroup group = this.Designer.CurrentGroup;
            XmlPropertySetting baseSetting = this.Designer.GetSetting(name);
            if (baseSetting is XmlAnimatedPropertySetting)
            {
                group.PropertySettings.Remove(baseSetting);

                XmlPropertySetting setting = new XmlPropertySetting();
                setting.Property = baseSetting.Property;
                setting.Value = ((XmlAnimatedPropertySetting)baseSetting).EndValue;
                group.PropertySettings.Add(setting);
            }
        }
        #endregion
        #region event handlers

        /// <summary>
        /// Opens the gradient dialog seeded with the element's gradient style, angle and four
        /// ForeColors; percentages are fixed at 0.5 and the color count at 4. Cancel leaves
        /// everything unchanged.
        /// </summary>
        private void radButtonColor_Click(object sender, EventArgs e)
        {
          
            BorderPrimitive primitive = this.Element as BorderPrimitive;
            RadGradientDialog dlg = new RadGradientDialog();

            dlg.Fill.GradientStyle = (GradientStyles)this.Designer.GetValue(primitive, "GradientStyle");
            dlg.Fill.GradientAngle = (float)this.Designer.GetValue(primitive, "GradientAngle");

            dlg.Fill.BackColor = (Color)this.Designer.GetValue(primitive, "ForeColor");
            dlg.Fill.BackColor2 = (Color)this.Designer.GetValue(primitive, "ForeColor2");
            dlg.Fill.BackColor3 = (Color)this.Designer.GetValue(primitive, "ForeColor3");
            dlg.Fill.BackColor4 = (Color)this.Designer.GetValue(primitive, "ForeColor4");

            dlg.Fill.GradientPercentage = 0.5f;
            dlg.Fill.GradientPercentage2 = 0.5f;
            dlg.Fill.NumberOfColors = 4;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On OK the six values are written to the element, then copied onto the swatch
                // fill so the button matches the new gradient.
                this.Designer.SetProperty(primitive, "GradientStyle", dlg.Fill.GradientStyle);
                this.Designer.SetProperty(primitive, "GradientAngle", dlg.Fill.GradientAngle);

                this.Designer.SetProperty(primitive, "ForeColor", dlg.Fill.BackColor);
                this.Designer.SetProperty(primitive, "ForeColor2", dlg.Fill.BackColor2);
                this.Designer.SetProperty(primitive, "ForeColor3", dlg.Fill.BackColor3);
                this.Designer.SetProperty(primitive, "ForeColor4", dlg.Fill.BackColor4);

                this.colorPrimitive.GradientStyle = dlg.Fill.GradientStyle;
                this.colorPrimitive.GradientAngle = dlg.Fill.GradientAngle;
                this.colorPrimitive.GradientPercentage = dlg.Fill.GradientPercentage;
                this.colorPrimitive.GradientPercentage2 = dlg.Fill.GradientPercentage2;
                this.colorPrimitive.BackColor = dlg.Fill.BackColor;
                this.colorPrimitive.BackColor2 = dlg.Fill.BackColor2;
                this.colorPrimitive.BackColor3 = dlg.Fill.BackColor3;
                this.colorPrimitive.BackColor4 = dlg.Fill.BackColor4;
                this.colorPrimitive.NumberOfColors = dlg.Fill.NumberOfColors;

                this.Designer.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Sets the shape from the clicked menu item. A Type tag that derives from ElementShape is
        /// created through its parameterless constructor; a tag that is not a Type, like Auto's,
        /// gives a null shape, which clears it.
        /// </summary>
        private void radButtonShape_Click(object sender, EventArgs e)
        {
           RadMenuItem menuItem= (RadMenuItem)sender;
           ElementShape shape = null;
            if(menuItem.Tag!=null)
            {
                if(menuItem.Tag is Type)
                {
                    if(typeof(ElementShape).IsAssignableFrom((Type)menuItem.Tag))
                        shape = (ElementShape)Activator.CreateInstance((Type)menuItem.Tag);
                }
                else
                    shape = null;
            }
            else
            {
                // Custom Shape: the editor starts from the element's current CustomShape if it has
                // one, otherwise from a new CustomShape, and anything but OK returns before any
                // property is written.
                CustomShapeEditorForm dlg = new CustomShapeEditorForm();
                shape = new CustomShape();

                ElementShape elemenShape = (ElementShape)this.Designer.GetValue(this.element, "Shape");

                if (elemenShape is CustomShape)
                {
                    shape = (CustomShape)elemenShape;
                }

              shape = dlg.EditShape(shape as CustomShape);

                if (dlg.Result != DialogResult.OK)
                    return;
            }

            this.Designer.SetProperty(this.element, "Shape", shape);

            this.Designer.EditedStyleChanged();          

            // The drop-down text is set from the item only after the shape was written, so a
            // cancelled custom edit keeps the old text.
            this.radDropDownShape.Text = menuItem.Text;
        }
        /// <summary>
        /// Each visibility item updates the button text, writes its ElementVisibility to the
        /// selected node element and calls EditedStyleChanged.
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

        /// <summary>
        /// Margin and padding handlers share one pattern: read the whole Padding, replace one side
        /// and write it back. For example margin (2,3,4,5) with top changed to 7 becomes (2,7,4,5),
        /// listed left, top, right, bottom.
        /// </summary>
        private void numericMarginTop_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
            margin.Top = (int)this.numericMarginTop.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
            this.Designer.EditedStyleChanged();
        }

        private void numericMarginBottom_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
            margin.Bottom = (int)this.numericMarginBottom.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
            this.Designer.EditedStyleChanged();
        }

        private void numericMarginLeft_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
            margin.Left = (int)this.numericMarginLeft.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
            this.Designer.EditedStyleChanged();
        }

        private void numericMarginRight_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding margin = (Padding)this.Designer.GetValue(this.element, "Margin");
            margin.Right = (int)this.numericMarginRight.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Margin", margin);
            this.Designer.EditedStyleChanged();
        }

        private void numericPaddingTop_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
            padding.Top = (int)this.numericPaddingTop.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
            this.Designer.EditedStyleChanged();
        }

        private void numericPaddingBottom_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
            padding.Bottom = (int)this.numericPaddingBottom.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
            this.Designer.EditedStyleChanged();
        }

        private void numericPaddingLeft_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
            padding.Left = (int)this.numericPaddingLeft.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
            this.Designer.EditedStyleChanged();
        }

        private void numericPaddingRight_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            Padding padding = (Padding)this.Designer.GetValue(this.element, "Padding");
            padding.Right = (int)this.numericPaddingRight.Value;
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Padding", padding);
            
            this.Designer.EditedStyleChanged();
        }

        /// <summary>
        /// The decimal in the box is converted to float for Width, 0 to 10 in whole steps as set in
        /// InitializeComponent.
        /// </summary>
        private void numericUpDownThickness_ValueChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "Width",(float)this.numericUpDownThickness.Value);

            this.Designer.EditedStyleChanged();
        }

        /// <summary>
        /// If the box does not read On, the four ForeColor settings are made animated; otherwise
        /// the animated ones are turned back into plain settings, here also including GradientAngle
        /// and GradientStyle.
        /// </summary>
        private void radCheckBoxAnimate_Click(object sender, EventArgs e)
        {
            if (this.radCheckBoxAnimate.ToggleState != Enumerations.ToggleState.On)
            {
                this.AnimateSetting("ForeColor");
                this.AnimateSetting("ForeColor2");
                this.AnimateSetting("ForeColor3");
                this.AnimateSetting("ForeColor4");
                this.Designer.EditedStyleChanged();
            }
            else
            {
                this.ResetAnimatedSetting("ForeColor");
                this.ResetAnimatedSetting("ForeColor2");
                this.ResetAnimatedSetting("ForeColor3");
                this.ResetAnimatedSetting("ForeColor4");
                this.ResetAnimatedSetting("GradientAngle");
                this.ResetAnimatedSetting("GradientStyle");
                this.Designer.EditedStyleChanged();
            }

        }

        private void radCheckBoxPaint_Click(object sender, EventArgs e)
        {
            // The negation of the box's current state is written as ShouldPaint.
            bool value = !((this.radCheckBoxPaint.ToggleState == Enumerations.ToggleState.On));
            this.Designer.SetProperty(this.Designer.SelectedNode.Element, "ShouldPaint", value);
            this.Designer.EditedStyleChanged();
        }
        #endregion

    }
}

#pragma warning restore 1591
