using System;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.RichTextBox;

namespace VisualStyleBuilder.Design
{
    internal class VsbRichTextBoxMetadata : VsbGenericControlMetadata<RadRichTextBox>
    {
        /// <summary>
        /// Create an instance of the VsbRichTextBoxMetadata class.
        /// </summary>
        public VsbRichTextBoxMetadata()
            : base("RadRichTextBox")
        {
        }

        /// <summary>
        /// Creates preview control.
        /// </summary>
        protected override RadRichTextBox CreatePreviewControl()
        {
            // The fixed 400 by 600 size gives the designer a page-shaped preview area.
            RadRichTextBox richTextBox = new RadRichTextBox();            
            richTextBox.Width = 400;
            richTextBox.Height = 600;
            return richTextBox;
        }

        /// <summary>
        /// Create the default registrations
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            // The base registrations are added first, and then the type selector for the editor
            // element is added on top of them.
            base.CreateDefaultRegistrations();

            StyleGroup styleGroup = GetStyleBuilderRegistration();
            // The theme effective type is used instead of GetType, so the selector matches the
            // type name that themes resolve against.
            Type richEditor = this.TypedPreviewControl.RichTextBoxElement.GetThemeEffectiveType();
            styleGroup.Registrations.Add(new StyleRegistration(BuilderRegistrationType.TypeSelector.ToString(), richEditor.FullName, String.Empty, String.Empty, String.Empty));
        }

        /// <summary>
        /// Register all child elements of a spacific control.
        /// </summary>
        /// <param name="control">Keeps an instance of the control associated with this metadata.</param>
        protected override void RegisterChildInfos(RadRichTextBox control)
        {
            // The editor element is registered as a parent item so that its view element appears
            // beneath it in the designer tree.
            VsbItemMetadata parentMetadata = AddItemInfoFromElement(control.RichTextBoxElement);

            parentMetadata.AddItemInfoFromElement(control.RichTextBoxElement.ViewElement);
        }
    }
}
