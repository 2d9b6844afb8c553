/*
 * Edits the font and drop shadow of a "Text" style repository item, showing the result on the
 * preview panel's text primitive. Each editor control reads the current Font or ShadowSettings
 * with GetPropertyValue and writes a rebuilt value back with SetPropertyValue, and
 * OnEditorValueChanged then pushes that value onto the preview text and redraws it.
 * SetEditorInitialValue fills the controls from the stored values, and handlers are attached and
 * detached through the WireEvents and UnwireEvents overrides. The four style checkboxes carry
 * FontStyle flags in their Tag, and the font style is rebuilt by OR-ing the flags of the checked
 * boxes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Paint;

namespace VisualStyleBuilder.Design
{
    public partial class TextEditorControl : VisualElementEditorBase
    {
        /// <summary>
        /// Font sizes offered in the size combo; each becomes an item whose text is the size with
        /// "pt" appended (8.25 shows as "8.25pt") and whose value is the float itself.
        /// </summary>
        public static float[] AvailableFontSizes = new float[] { 8f, 8.25f, 9f, 10f, 11f, 12f, 14f, 16f, 18f, 20f, 22f, 24f, 26f, 28f, 36f, 48f, 72f };

        /// <summary>
        /// True while SetStyleCheckBoxChecked changes checkboxes from code, so the toggle handler
        /// returns at once and does not build a new font for each of those changes.
        /// </summary>
        private bool settingCheckBoxSilently;

        public TextEditorControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets Tag values on the controls created
            // there.
            this.InitializeEditors();
        }

        #region public

        /// <summary>
        /// The preview panel's text primitive; every edited value is applied to it, so the preview
        /// shows the item's current settings.
        /// </summary>
        public TextPrimitive EditedText
        {
            get
            {
                return this.panelPreview.PanelElement.PanelText;
            }
        }

        public override string RepositoryType
        {
            get
            {
                return "Text";
            }
        }

        #endregion

        #region Methods

        internal override void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            base.Initialize(itemModel, clonedItem);

            // The editable object wraps the preview text together with the cloned repository item.
            this.EditableObject = new EditableRepositoryObject(this.EditedText, clonedItem);

            // Copies the repository item's stored settings onto the preview text so the preview
            // starts from the item's values.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.EditedText, clonedItem); //NOTE: clonedItem is sent for the nested item index
        }

        internal override void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            base.SynchronizeWithPropertyGrid(clonedItem);

            StylesheetHelper.Instance.ApplyRepositoryItemSettings(this.EditedText, clonedItem); //NOTE: clonedItem is sent for the nested item index

            // Reapplying the settings alone would leave the combos and checkboxes showing old
            // values, so each editor is reloaded from the property values.
            this.ResetTextEditorsValues();
        }

        public void ResetTextEditorsValues()
        {
            this.CallSetEditorInitialValues(this);
        }

        private void InitializeEditors()
        {
            // Both combos and the style group edit the one Font property; the shadow group and the
            // drop shadow checkbox edit the Shadow property.
            this.comboFonts.Tag = VisualElement.FontProperty;
            this.comboFontSize.Tag = VisualElement.FontProperty;

            this.groupBoxFontStyles.Tag = VisualElement.FontProperty;
            this.groupBoxShadowProperties.Tag = TextPrimitive.ShadowProperty;
            // The toggle handler compares this Tag with TextPrimitive.ShadowProperty to tell the
            // shadow checkbox apart from the font style boxes.
            this.checkDropShadow.Tag = TextPrimitive.ShadowProperty;

            // Each style checkbox carries its FontStyle flag; the helpers at the end of the class
            // cast Tag to FontStyle to find a box by style.
            this.checkBoxUnderline.Tag = FontStyle.Underline;
            this.checkBoxBold.Tag = FontStyle.Bold;
            this.checkBoxItalic.Tag = FontStyle.Italic;
            this.checkBoxStrikeout.Tag = FontStyle.Strikeout;
        }

        protected override void WireEvents()
        {
            base.WireEvents();

            // Both combos share one handler, which tells them apart by sender.
            this.comboFonts.SelectedIndexChanged += new PositionChangedEventHandler(OnComboEditor_SelectedIndexChanged);
            this.comboFontSize.SelectedIndexChanged += new PositionChangedEventHandler(OnComboEditor_SelectedIndexChanged);

            this.checkBoxBold.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnCheckBoxEditor_ToggleStateChanged);
            this.checkBoxItalic.ToggleStateChanged += this.OnCheckBoxEditor_ToggleStateChanged;
            this.checkBoxUnderline.ToggleStateChanged += this.OnCheckBoxEditor_ToggleStateChanged;
            this.checkBoxStrikeout.ToggleStateChanged += this.OnCheckBoxEditor_ToggleStateChanged;
            this.checkDropShadow.ToggleStateChanged += this.OnCheckBoxEditor_ToggleStateChanged;

            this.shadowColorBox.ColorChanged += new ColorChangedEventHandler(this.OnFontColorBox_ColorChanged);
            this.shadowColorBox.ColorDialogCreated += ShadowColorBox_ColorDialogCreated;

            this.spinBorderXOffset.ValueChanged += this.OnSpinEditor_ValueChanged;
            this.spinBorderYOffset.ValueChanged += this.OnSpinEditor_ValueChanged;
        }

        protected override void UnwireEvents()
        {
            base.UnwireEvents();

            // Removing a freshly created delegate works because delegates compare equal when
            // target and method match, so this mirrors WireEvents exactly.
            this.comboFonts.SelectedIndexChanged -= new PositionChangedEventHandler(OnComboEditor_SelectedIndexChanged);
            this.comboFontSize.SelectedIndexChanged -= new PositionChangedEventHandler(OnComboEditor_SelectedIndexChanged);

            this.checkBoxBold.ToggleStateChanged -= new Telerik.WinControls.UI.StateChangedEventHandler(this.OnCheckBoxEditor_ToggleStateChanged);
            this.checkBoxItalic.ToggleStateChanged -= this.OnCheckBoxEditor_ToggleStateChanged;
            this.checkBoxUnderline.ToggleStateChanged -= this.OnCheckBoxEditor_ToggleStateChanged;
            this.checkBoxStrikeout.ToggleStateChanged -= this.OnCheckBoxEditor_ToggleStateChanged;
            this.checkDropShadow.ToggleStateChanged -= this.OnCheckBoxEditor_ToggleStateChanged;

            this.shadowColorBox.ColorChanged -= new ColorChangedEventHandler(this.OnFontColorBox_ColorChanged);
            this.shadowColorBox.ColorDialogCreated -= ShadowColorBox_ColorDialogCreated;

            this.spinBorderXOffset.ValueChanged -= this.OnSpinEditor_ValueChanged;
            this.spinBorderYOffset.ValueChanged -= this.OnSpinEditor_ValueChanged;
        }

        protected override void SetEditorInitialValue(Control control)
        {
            // The control argument picks which editor to load; a group box stands for all the
            // controls inside it.
            if (this.comboFonts == control)
            {
                this.comboFonts.Items.Clear();
                // Lists every font family installed on the machine, with the FontFamily object as
                // each item's value so selection can match the current font's family.
                foreach (FontFamily fam in FontFamily.Families)
                {
                    var itemFont = new RadListDataItem(fam.Name, fam);
                    this.comboFonts.Items.Add(itemFont);
                }

                this.comboFonts.SelectedValue = (this.GetPropertyValue(VisualElement.FontProperty.Name).PropertyValue as Font).FontFamily;
            }
            else if (this.comboFontSize == control)
            {
                this.comboFontSize.Items.Clear();
                foreach (float size in AvailableFontSizes)
                {
                    var itemFontSize = new RadListDataItem(String.Format("{0}pt", size), size);
                    this.comboFontSize.Items.Add(itemFontSize);
                }

                // Selects the size by the font's size in points; for example a 9pt font selects
                // the "9pt" item.
                this.comboFontSize.SelectedValue = (this.GetPropertyValue(VisualElement.FontProperty.Name).PropertyValue as Font).SizeInPoints;
            }
            else if (this.groupBoxFontStyles == control)
            {
                Font font = this.GetPropertyValue(VisualElement.FontProperty.Name).PropertyValue as Font;

                // Each box is checked when its bit is set in the font style (Bold|Italic checks
                // Bold and Italic) and enabled only when the family supports that style.
                this.checkBoxBold.Checked = (font.Style & FontStyle.Bold) != 0;
                this.checkBoxBold.Enabled = font.FontFamily.IsStyleAvailable(FontStyle.Bold);

                this.checkBoxItalic.Checked = (font.Style & FontStyle.Italic) != 0;
                this.checkBoxItalic.Enabled = font.FontFamily.IsStyleAvailable(FontStyle.Italic);

                this.checkBoxUnderline.Checked = (font.Style & FontStyle.Underline) != 0;
                this.checkBoxUnderline.Enabled = font.FontFamily.IsStyleAvailable(FontStyle.Underline);

                this.checkBoxStrikeout.Checked = (font.Style & FontStyle.Strikeout) != 0;
                this.checkBoxStrikeout.Enabled = font.FontFamily.IsStyleAvailable(FontStyle.Strikeout);
            }
            else if (this.groupBoxShadowProperties == control)
            {
                var shadowSettings = this.GetPropertyValue(TextPrimitive.ShadowProperty.Name).PropertyValue as ShadowSettings;
                // A null Shadow value means no drop shadow, so the checkbox state is taken from
                // whether settings exist.
                this.checkDropShadow.Checked = shadowSettings != null;

                // The X, Y and color editors are enabled only while the shadow is on.
                this.spinBorderYOffset.Enabled = this.spinBorderXOffset.Enabled = this.shadowColorBox.Enabled = this.checkDropShadow.Checked;

                if (this.checkDropShadow.Checked)
                {
                    Point depth = shadowSettings.Depth;
                    this.shadowColorBox.BackColor = shadowSettings.ShadowColor;
                    this.spinBorderXOffset.Value = depth.X;
                    this.spinBorderYOffset.Value = depth.Y;
                }
            }
        }

        private void ShadowColorBox_ColorDialogCreated(object sender, ColorDialogEventArgs args)
        {
            // Gives the color picker dialog the current theme, using this control's back color.
            VsbHelperMethods.ApplyCurrentThemeToColorDialogForm(args.Dialog, this.BackColor);
        }

        protected override void OnEditorValueChanged(EditorValueChangedEventArgs args)
        {
            base.OnEditorValueChanged(args);

            // Looks up the registered property on the preview text by its name, so any property
            // edited here is applied to the preview the same way.
            this.EditedText.SetValue(this.EditedText.GetRegisteredRadProperty(args.PropertyName), args.PropertyValue);
            this.EditedText.Invalidate();
            // Invalidating the element and refreshing the panel makes the preview redraw at once.
            this.panelPreview.Refresh();
        }

        #region Events

        private void OnFontColorBox_ColorChanged(object sender, ColorChangedEventArgs args)
        {
            ShadowSettings settings = this.GetPropertyValue(TextPrimitive.ShadowProperty.Name).PropertyValue as ShadowSettings;

            // Changes only the color of the stored shadow settings and writes the same object
            // back, keeping its depth.
            settings.ShadowColor = this.shadowColorBox.BackColor;

            SetPropertyValue(TextPrimitive.ShadowProperty.Name, settings);
        }

        private void OnSpinEditor_ValueChanged(object sender, EventArgs e)
        {
            ShadowSettings settings = this.GetPropertyValue(TextPrimitive.ShadowProperty.Name).PropertyValue as ShadowSettings;

            // Spin values are truncated to int, so 2.7 becomes a depth of 2.
            settings.Depth = new Point((int)this.spinBorderXOffset.Value, (int)this.spinBorderYOffset.Value);

            SetPropertyValue(TextPrimitive.ShadowProperty.Name, settings);
        }

        private void OnCheckBoxEditor_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (this.settingCheckBoxSilently)
            {
                return;
            }

            var checkBox = sender as RadCheckBox;
            if (checkBox.Tag == TextPrimitive.ShadowProperty)
            {
                this.spinBorderYOffset.Enabled = this.spinBorderXOffset.Enabled = this.shadowColorBox.Enabled = checkBox.Checked;

                if (checkBox.Checked)
                {
                    // Turning the shadow on builds fresh settings from the current X, Y and color
                    // editors.
                    ShadowSettings settings = new ShadowSettings(new Point((int)this.spinBorderXOffset.Value, (int)this.spinBorderYOffset.Value), this.shadowColorBox.BackColor);
                    SetPropertyValue(TextPrimitive.ShadowProperty.Name, settings);
                }
                else
                {
                    // Storing null turns the shadow off, matching how SetEditorInitialValue reads
                    // a missing shadow.
                    SetPropertyValue(TextPrimitive.ShadowProperty.Name, null);
                }

                return;
            }

            var oldFont = this.GetPropertyValue(VisualElement.FontProperty.Name).PropertyValue as Font;

            // The new style is built from all four checkboxes, not just the toggled one, while
            // family and size are kept.
            FontStyle currFontStyle = this.GetCurrentlySetFontStyle(oldFont.FontFamily);
            Font newFont = new Font(oldFont.FontFamily, oldFont.Size, currFontStyle);
            SetPropertyValue(VisualElement.FontProperty.Name, newFont);
        }

        private void OnComboEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == this.comboFonts)
            {
                FontFamily family = this.comboFonts.SelectedValue as FontFamily;
                Font oldFont = this.GetPropertyValue(VisualElement.FontProperty.Name).PropertyValue as Font;

                // Enables only the style boxes the new family supports; disabled boxes are
                // unchecked silently, so they drop out of the style computed next.
                this.InitializeStyleCheckboxes(family);

                FontStyle currFontStyle = this.GetCurrentlySetFontStyle(family);

                Font newFont = new Font(this.comboFonts.SelectedValue as FontFamily, oldFont.Size, currFontStyle);
                SetPropertyValue(VisualElement.FontProperty.Name, newFont);
            }
            else if (sender == this.comboFontSize)
            {
                Font oldFont = (this.GetPropertyValue(VisualElement.FontProperty.Name).PropertyValue as Font);
                // Keeps family and style and replaces only the size; SelectedValue holds the float
                // set as the item value.
                Font newFont = new Font(oldFont.FontFamily, (float)this.comboFontSize.SelectedValue, oldFont.Style);

                SetPropertyValue(VisualElement.FontProperty.Name, newFont);
            }
        }

        #region Font Styles checkboxes
        /// <summary>
        /// Finds the style checkbox whose Tag equals the given flag; returns false when none
        /// matches, as for Regular, which no box carries.
        /// </summary>
        private bool IsStyleCheckBoxChecked(FontStyle style)
        {
            foreach (Control ctrl in this.groupBoxFontStyles.Controls)
            {
                if ((ctrl is RadCheckBox) && (((FontStyle)ctrl.Tag) == style))
                {
                    return (ctrl as RadCheckBox).Checked;
                }
            }

            return false;
        }

        private void SetStyleCheckBoxEnabled(FontStyle style, bool enabled)
        {
            foreach (Control ctrl in this.groupBoxFontStyles.Controls)
            {
                if ((ctrl is RadCheckBox) && (((FontStyle)ctrl.Tag) == style))
                {
                    // A style that cannot be used is also unchecked, so it cannot stay in the
                    // composed font style.
                    if (!enabled)
                    {
                        this.SetStyleCheckBoxChecked(style, false);
                    }
                    ctrl.Enabled = enabled;
                }
            }
        }

        private void SetStyleCheckBoxChecked(FontStyle style, bool isChecked)
        {
            // Raised around the loop so each programmatic Checked change is ignored by the toggle
            // handler.
            this.settingCheckBoxSilently = true;

            foreach (Control ctrl in this.groupBoxFontStyles.Controls)
            {
                if ((ctrl is RadCheckBox) && (((FontStyle)ctrl.Tag) == style))
                {
                    (ctrl as RadCheckBox).Checked = isChecked;
                }
            }

            this.settingCheckBoxSilently = false;
        }

        private void InitializeStyleCheckboxes(FontFamily family)
        {
            // Walks every FontStyle value, Regular included; Regular matches no checkbox, so it
            // changes nothing.
            foreach (FontStyle fs in Enum.GetValues(typeof(FontStyle)))
            {
                this.SetStyleCheckBoxEnabled(fs, family.IsStyleAvailable(fs));
            }
        }

        /// <summary>
        /// Returns true as soon as one FontStyle value is not available for the family.
        /// </summary>
        private bool IsNotSupportedStylePresent(FontFamily family)
        {
            foreach (FontStyle fs in Enum.GetValues(typeof(FontStyle)))
            {
                if (!family.IsStyleAvailable(fs))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first available style in enum order Regular, Bold, Italic, Underline,
        /// Strikeout; for a family without Regular but with Bold it returns Bold, and Regular when
        /// none is available.
        /// </summary>
        private FontStyle GetLeastSupportedFontStyle(FontFamily family)
        {
            FontStyle result = FontStyle.Regular;
            foreach (FontStyle fs in Enum.GetValues(typeof(FontStyle)))
            {
                if (family.IsStyleAvailable(fs))
                {
                    return fs;
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from that base style and adds each checked box's flag; for example a family
        /// without Regular but with Bold, with Italic checked, gives Bold|Italic, and with Regular
        /// available and Bold plus Underline checked gives Bold|Underline.
        /// </summary>
        private FontStyle GetCurrentlySetFontStyle(FontFamily family)
        {
            FontStyle result = this.GetLeastSupportedFontStyle(family);

            foreach (FontStyle fs in Enum.GetValues(typeof(FontStyle)))
            {
                if (this.IsStyleCheckBoxChecked(fs))
                {
                    result = result | fs;
                }
            }

            return result;
        }
        #endregion

        #endregion

        #endregion
    }
}
