/*
 * Describes controls that the style builder can edit. Each class builds a preview control, may add
 * an AmbientValue registration for the theme-effective type of the control's main element, and
 * builds the tree of child item metadata that is offered for styling. CreateDefaultRegistrations
 * reads TypedPreviewControl, so the preview control must already exist when it runs. Some child
 * trees are built by hand to list chosen elements only, and others come from a recursive walk of
 * an element.
 */
using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using System.ComponentModel;
using System.Windows.Forms;
namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Metadata for RadTextBoxControl; its toolbox bitmap type is RadTextBox rather than its own
    /// type.
    /// </summary>
    public class VsbTextBoxControlMetadata : VsbGenericControlMetadata<RadTextBoxControl>
    {
        public VsbTextBoxControlMetadata() : base("RadTextBoxControl") { }

        protected override RadTextBoxControl CreatePreviewControl()
        {
            // ShowClearButton is on so the clear button that RegisterChildInfos lists is visible
            // in the preview.
            return new RadTextBoxControl { Width = 200, Text = "RadTextBoxControl", ShowClearButton = true, };
        }

        protected override Type ToolboxBitmapType
        {
            get
            {
                return typeof(RadTextBox);
            }
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sb = this.GetStyleBuilderRegistration();
            Type controlType = this.TypedPreviewControl.TextBoxElement.GetThemeEffectiveType();
            // The registration type is AmbientValue, keyed on the full name of the text box
            // element's theme-effective type; the other three strings are left empty.
            sb.Registrations.Add(new StyleRegistration(BuilderRegistrationType.AmbientValue.ToString(), controlType.FullName, String.Empty, String.Empty, String.Empty));
        }

        /// <summary>
        /// Builds the tree by hand: the control holds the text box element, which gets exactly
        /// three children, namely the view element, the null text view element (given a readable
        /// display text) and the clear button.
        /// </summary>
        protected override void RegisterChildInfos(RadTextBoxControl control)
        {
            VsbItemMetadata textBox = new VsbItemMetadata(control.TextBoxElement);
            this.AddChildMetadata(textBox);

            VsbItemMetadata textBoxElement = new VsbItemMetadata(control.TextBoxElement.ViewElement);
            textBox.AddChildMetadata(textBoxElement);

            VsbItemMetadata nullTextElement = new VsbItemMetadata(control.TextBoxElement.NullTextViewElement);
            nullTextElement.DisplayText = "NullTextViewElement";
            textBox.AddChildMetadata(nullTextElement);

            VsbItemMetadata clearBtn = new VsbItemMetadata(control.TextBoxElement.ClearButton);
            textBox.AddChildMetadata(clearBtn);
        }
    }

    public class VsbTextBoxMetadata : VsbGenericControlMetadata<RadTextBox>
    {
        public VsbTextBoxMetadata() : base("RadTextBox") { }

        protected override RadTextBox CreatePreviewControl()
        {
            return new RadTextBox() { Width = 200, Text = "RadTextBox", ShowClearButton = true, };
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sb = this.GetStyleBuilderRegistration();
            Type controlType = this.TypedPreviewControl.TextBoxElement.GetThemeEffectiveType();
            sb.Registrations.Add(new StyleRegistration(BuilderRegistrationType.AmbientValue.ToString(), controlType.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(RadTextBox control)
        {
            // Unlike RadTextBoxControl, the whole text box element subtree is added by a recursive
            // walk.
            this.AddItemInfoFromElementRecursive(control.TextBoxElement);
        }
    }

    public class VsbSizablePopupMetadata : VsbGenericControlMetadata<DummySizablePopup>
    {
        public VsbSizablePopupMetadata() : base("RadSizablePopup") { }

        protected override Type ToolboxBitmapType
        {
            get
            {
                return typeof(RadPanel);
            }
        }
        protected override DummySizablePopup CreatePreviewControl()
        {
            DummySizablePopup result = new DummySizablePopup { Size = new Size(300, 300) };
            // The popup is shown before it is returned, so the preview is already displayed when
            // it is handed over.
            result.Show();
            return result;
        }

        protected override void RegisterChildInfos(DummySizablePopup control)
        {
            base.RegisterChildInfos(control);

            // Base children come first, then the sizing grip subtree is added on top.
            this.AddItemInfoFromElementRecursive(control.SizingGrip);
        }
    }

    public class VsbPanoramaMetadata : VsbGenericControlMetadata<RadPanorama>
    {
        public VsbPanoramaMetadata() : base("RadPanorama") { }

        protected override RadPanorama CreatePreviewControl()
        {
            RadPanorama panorama = new RadPanorama();
            panorama.Size = new Size(500, 250);

            // Two 3x3 groups with titles. In group1, the tile at Column 0, Row 1 with ColSpan 2
            // covers columns 0 and 1 of row 1.
            TileGroupElement group1 = new TileGroupElement();
            group1.RowsCount = 3;
            group1.ColumnsCount = 3;
            group1.Text = "Group Title 1";

            TileGroupElement group2 = new TileGroupElement();
            group2.RowsCount = 3;
            group2.ColumnsCount = 3;
            group2.Text = "Group Title 2";

            panorama.PanoramaElement.Groups.Add(group1);
            panorama.PanoramaElement.Groups.Add(group2);

            group1.Items.Add(new RadTileElement() { Column = 0, Row = 0, RowSpan = 1, ColSpan = 1, Text = "Tile" });
            group1.Items.Add(new RadTileElement() { Column = 0, Row = 1, RowSpan = 1, ColSpan = 2, Text = "Tile" });
            group1.Items.Add(new RadTileElement() { Column = 1, Row = 0, RowSpan = 1, ColSpan = 1, Text = "Tile" });
            group1.Items.Add(new RadTileElement() { Column = 2, Row = 1, RowSpan = 1, ColSpan = 1, Text = "Tile" });
            group1.Items.Add(new RadTileElement() { Column = 2, Row = 0, RowSpan = 1, ColSpan = 1, Text = "Settings" });

            group2.Items.Add(new RadTileElement() { Column = 0, Row = 0, RowSpan = 1, ColSpan = 1, Text = "Paint" });
            group2.Items.Add(new RadTileElement() { Column = 0, Row = 1, RowSpan = 1, ColSpan = 1, Text = "Calculator" });
            group2.Items.Add(new RadTileElement() { Column = 1, Row = 1, RowSpan = 1, ColSpan = 1, Text = "Notepad" });
            // RowSpan 2 from Row 0 makes this tile fill rows 0 and 1 of column 2.
            group2.Items.Add(new RadTileElement() { Column = 2, Row = 0, RowSpan = 2, ColSpan = 1, Text = "Task Manager" });

            // Turned on so the group titles appear in the preview.
            panorama.ShowGroups = true;

            return panorama;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sb = this.GetStyleBuilderRegistration();
            Type controlType = this.TypedPreviewControl.PanoramaElement.GetThemeEffectiveType();
            sb.Registrations.Add(new StyleRegistration(BuilderRegistrationType.AmbientValue.ToString(), controlType.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(RadPanorama control)
        {
            // Lists only the first group and its first tile as samples, plus the background image
            // primitive. This relies on the preview having at least one TileGroupElement with one
            // item.
            VsbItemMetadata panorama = new VsbItemMetadata(control.PanoramaElement);
            VsbItemMetadata group1 = new VsbItemMetadata(control.Groups[0]);
            group1.AddChildMetadata(new VsbItemMetadata(((control.Groups[0] as TileGroupElement).Items[0])));

            panorama.AddChildMetadata(new VsbElementMetadata(control.PanoramaElement.BackgroundImagePrimitive));
            // The background primitive is added before the group, so it is listed first under the
            // panorama node.
            panorama.AddChildMetadata(group1);

            this.AddChildMetadata(panorama);
        }
    }

    public class VsbTimePickerContentMetadata : VsbGenericControlMetadata<RadTimePickerContent>
    {
        /// <summary>
        /// Created with the metadata object, and CreatePreviewControl configures and returns this
        /// same instance.
        /// </summary>
        RadTimePickerContent clock = new RadTimePickerContent();
        public VsbTimePickerContentMetadata() : base("RadTimePickerContent") { }

        protected override RadTimePickerContent CreatePreviewControl()
        {
            this.clock.Size = new Size(300, 300);
            this.clock.TimePickerElement.FooterPanel.ButtonElement.Click += new EventHandler(ButtonElement_Click);
            // The element tree is loaded up front so the elements read by the registration and
            // child methods exist.
            this.clock.LoadElementTree();
            return this.clock;
        }
        void ButtonElement_Click(object sender, EventArgs e)
        {
            // Each click on the footer button flips the order of the clock and the tables in the
            // preview.
            this.clock.TimePickerElement.ClockBeforeTables = !this.clock.TimePickerElement.ClockBeforeTables;
        }
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sb = this.GetStyleBuilderRegistration();
            Type controlType = this.TypedPreviewControl.TimePickerElement.GetThemeEffectiveType();
            sb.Registrations.Add(new StyleRegistration(BuilderRegistrationType.AmbientValue.ToString(), controlType.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(RadTimePickerContent control)
        {
            base.RegisterChildInfos(control);

            // Base children come first, then the time picker element subtree.
            this.AddItemInfoFromElementRecursive(control.TimePickerElement);
        }

        protected override System.Type ToolboxBitmapType
        {
            get
            {
                return typeof(RadTimePicker);
            }
        }
    }

    public class VsbTimePickerMetadata : VsbGenericControlMetadata<RadTimePicker>
    {
        RadTimePicker clock = new RadTimePicker();
        public VsbTimePickerMetadata() : base("RadTimePicker") { }

        protected override RadTimePicker CreatePreviewControl()
        {
            this.clock.Size = new Size(106, 20);
            this.clock.LoadElementTree();
            // The popup form's tree is also loaded so that the popup content and its footer button
            // are available before the popup opens.
            this.clock.TimePickerElement.PopupForm.LoadElementTree();
            this.clock.TimePickerElement.PopupContentElement.FooterPanel.ButtonElement.Click += new EventHandler(ButtonElement_Click);
            return this.clock;
        }

        void ButtonElement_Click(object sender, EventArgs e)
        {
            // Sets the picker element's flag to the opposite of the popup content's current value,
            // so each click flips the layout.
            this.clock.TimePickerElement.ClockBeforeTables = !this.clock.TimePickerElement.PopupContentElement.ClockBeforeTables;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sb = this.GetStyleBuilderRegistration();
            Type controlType = this.TypedPreviewControl.TimePickerElement.GetThemeEffectiveType();
            sb.Registrations.Add(new StyleRegistration(BuilderRegistrationType.AmbientValue.ToString(), controlType.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(RadTimePicker control)
        {
            base.RegisterChildInfos(control);

            // The recursive add returns the node it created, and the spin button layout is
            // attached under it.
            VsbItemMetadata timePickerInfo = this.AddItemInfoFromElementRecursive(control.TimePickerElement);

            VsbElementMetadata spinButtons = new VsbElementMetadata(control.TimePickerElement.SpinButtonsStackLayout);
            // Given an explicit display text, as is the system buttons layout in RadTitleBar.
            spinButtons.DisplayText = "SpinButtonsStackLayout";
            timePickerInfo.AddChildMetadata(spinButtons);
        }
    }

    public class VsbTitleBarMetadata : VsbGenericControlMetadata<RadTitleBar>
    {
        public VsbTitleBarMetadata() : base("RadTitleBar") { }

        protected override RadTitleBar CreatePreviewControl()
        {
            RadTitleBar control = new RadTitleBar() { Size = new Size(300, 30), AllowResize = false, CanManageOwnerForm = false };
            // The help button is made visible so it can be styled along with the other system
            // buttons.
            control.TitleBarElement.HelpButton.Visibility = ElementVisibility.Visible;
            return control;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup sb = this.GetStyleBuilderRegistration();
            Type controlType = this.TypedPreviewControl.TitleBarElement.GetThemeEffectiveType();
            sb.Registrations.Add(new StyleRegistration(BuilderRegistrationType.AmbientValue.ToString(), controlType.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(RadTitleBar control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata titleBar = this.AddItemInfoFromElementRecursive(control.TitleBarElement);

            // Adds the system buttons container as a separate node under the title bar element,
            // after its recursively added children.
            VsbElementMetadata buttons = new VsbElementMetadata(control.TitleBarElement.SystemButtons);
            buttons.DisplayText = "SystemButtonsLayout";
            titleBar.AddChildMetadata(buttons);
        }
    }
}
