/*
 * Control that hosts one Telerik.WinForms.RichTextEditor.RadRichTextBox element as its root child,
 * with settable layout mode and read-only flags.
 */
using Telerik.WinForms.RichTextEditor;

namespace Telerik.WinControls.UI
{
    internal class RadRichTextEditor : RadControl
    {
        /// <summary>
        /// The fully qualified name separates this type from the same-named class in
        /// Telerik.WinControls.RichTextBox. The field is null until CreateChildItems runs.
        /// </summary>
        private Telerik.WinForms.RichTextEditor.RadRichTextBox element;
        internal Telerik.WinForms.RichTextEditor.RadRichTextBox RichTextBoxElement
        {
            get
            {
                return element;
            }
            set
            {
                element = value;
            }
        }

        protected override void CreateChildItems(RadElement parent)
        {
            element = new Telerik.WinForms.RichTextEditor.RadRichTextBox();
            parent.Children.Add(element);
        }

        /// <summary>
        /// Defaults to Flow, the enum's zero value.
        /// </summary>
        internal VisualStyleBuilder.Design.DocumentLayoutMode LayoutMode { get; set; }


        internal void Insert(string p)
        {
        }

        public bool IsReadOnly { get; set; }

        public RadRichTextEditor()
        {
        }
    }
}
