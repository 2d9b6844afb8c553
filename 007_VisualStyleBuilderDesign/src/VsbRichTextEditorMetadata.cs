/*
 * Sets up a small read-only RadRichTextEditor as the style builder's preview and exposes three
 * parts for styling: its main element, its first page and its first header/footer container.
 * CreatePreviewControl inserts sample text and forces the element tree and layout to be built,
 * which creates the Page and HeaderFooterContainer descendants that the later lookups search for.
 * CreateDefaultRegistrations reads TypedPreviewControl, so the preview control must exist before
 * it runs.
 */
using System;
using Telerik.WinForms.Documents.Common.FormatProviders;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;
using Telerik.WinForms.Documents.FormatProviders;
using Telerik.WinForms.Documents.Model;
using Telerik.WinForms.Documents.FormatProviders.Rtf;
using Telerik.WinControls.RichTextEditor.UI;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{		
    internal class VsbRichTextEditorMetadata : VsbGenericControlMetadata<RadRichTextEditor>
    {

        public VsbRichTextEditorMetadata() : base("RadRichTextEditor")
        {
        }

        protected override RadRichTextEditor CreatePreviewControl()
        {
            RadRichTextEditor control = new RadRichTextEditor();
            control.Width = 400;
            control.Height = 600;
            // Uses FlowNoWrap layout with a single inserted line. The text is inserted before
            // IsReadOnly is set.
            control.LayoutMode = DocumentLayoutMode.FlowNoWrap;
            control.Insert("RadRichTextEditor");
            control.IsReadOnly = true;

            // Loading the tree and running a measure and layout pass builds the document's visual
            // elements now, instead of waiting until the control is first shown.
            control.LoadElementTree();
            control.RootElement.InvalidateMeasure(true);
            control.RootElement.UpdateLayout();

            return control;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            Telerik.WinControls.StyleGroup group = GetStyleBuilderRegistration();

            // GetThemeEffectiveType gives the type each element is themed under. Its full name is
            // what each Default registration records, once each for the editor element, the page
            // and the header/footer container.
            Type richTextEditorTypeThemeType = this.TypedPreviewControl.RichTextBoxElement.GetThemeEffectiveType();
            Type pageTypeThemeType = this.TypedPreviewControl.RichTextBoxElement.FindDescendant<Page>().GetThemeEffectiveType();
            Type headerFooterTypeThemeType = this.TypedPreviewControl.RichTextBoxElement.FindDescendant<HeaderFooterContainer>().GetThemeEffectiveType();

            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Default.ToString(), richTextEditorTypeThemeType.FullName, String.Empty, String.Empty, String.Empty));
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Default.ToString(), pageTypeThemeType.FullName, String.Empty, String.Empty, String.Empty));
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Default.ToString(), headerFooterTypeThemeType.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(RadRichTextEditor control)
        {
            this.AddChildMetadata(this.CreateChildElementMetadata(control.RichTextBoxElement));
            this.AddChildMetadata(this.CreateChildElementMetadata(control.RichTextBoxElement.FindDescendant<Page>()));
            this.AddChildMetadata(this.CreateChildElementMetadata(control.RichTextBoxElement.FindDescendant<HeaderFooterContainer>()));
        }
    }
}
