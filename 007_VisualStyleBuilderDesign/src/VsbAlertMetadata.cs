/*
 * Lets the style builder preview and style a desktop alert without showing a real popup.
 * VsbAlertMetadata creates an AlertPreviewWindow, a RadControl that hosts a RadDesktopAlertElement
 * filled with sample caption and content text. It adds one sample button to the alert's buttons
 * panel and registers the alert element tree for styling under the name DesktopAlertElement. The
 * window reports the popup's class as its theme class name, so the styles it shows are those a
 * DesktopAlertPopup would get.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Alert;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class VsbAlertMetadata : VsbGenericControlMetadata<AlertPreviewWindow>
    {
        private AlertPreviewWindow previewControl;

        public VsbAlertMetadata():base("RadDesktopAlert")
        {
            
        }

        protected override AlertPreviewWindow CreatePreviewControl()
        {
            previewControl = new AlertPreviewWindow();
            // One sample RadButtonElement goes into the buttons panel, so button styles inside the
            // alert have an element to appear on.
            RadButtonElement button = new RadButtonElement();
            button.Text = "Sample Alert Button";
            previewControl.AlertElement.ButtonsPanel.Items.Add(button);

            return previewControl;
        }

        protected override void RegisterChildInfos(AlertPreviewWindow control)
        {
            base.RegisterChildInfos(control);
            // The alert element and its descendants are added recursively after the base
            // registrations, and the returned node is renamed for the builder's tree.
            this.AddItemInfoFromElementRecursive(control.AlertElement).DisplayText = "DesktopAlertElement";
        }

        protected override Type ToolboxBitmapType
        {
            get
            {
                return typeof(RadDesktopAlert);
            }
        }
    }

    [ToolboxItem(false)]
    public class AlertPreviewWindow : RadControl
    {
        private RadDesktopAlertElement alertElement;

        /// <summary>
        /// Only these three exact element types are claimed. The check compares runtime types with
        /// Equals, so a subclass of any of them falls through to the base answer.
        /// </summary>
        public override bool ControlDefinesThemeForElement(RadElement element)
        {
            Type elementType = element.GetType();
            if (elementType.Equals(typeof(RadButtonElement)))
            {
                return true;
            }
            if (elementType.Equals(typeof(RadDropDownButtonElement)))
            {
                return true;
            }
            if (elementType.Equals(typeof(RadToggleButtonElement)))
            {
                return true;
            }
            return base.ControlDefinesThemeForElement(element);
        }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.alertElement = new RadDesktopAlertElement();
            this.alertElement.CaptionText = "Alert Caption Text";
            this.alertElement.ContentText = "Here comes the alert's content. You can use HTML formatting to style the appearance of this content.";
            parent.Children.Add(this.alertElement);
        }

        /// <summary>
        /// The getter always returns the DesktopAlertPopup type name, so a value passed to the
        /// setter reaches the base but does not change what this property reports.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof(DesktopAlertPopup).FullName;
            }
            set
            {
                base.ThemeClassName = value;
            }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(330, 97);
            }
        }

        public RadDesktopAlertElement AlertElement
        {
            get
            {
                return this.alertElement;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }
    }
}
