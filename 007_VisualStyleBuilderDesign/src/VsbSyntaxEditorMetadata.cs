/*
 * Creates a RadSyntaxEditor preview filled to its parent. It registers C# folding and
 * classification taggers and loads a sample C# text from an embedded resource as the document.
 * RegisterChildInfos then adds metadata for the editor element and for the folding and line-number
 * margins, which it finds in the loaded element tree.
 */
using System.Reflection;
using System.IO;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinForms.Controls.SyntaxEditor.Taggers;
using Telerik.WinForms.SyntaxEditor.Core.Tagging;
using Telerik.WinForms.SyntaxEditor.Core.Text;

namespace VisualStyleBuilder.Design
{
    public class VsbSyntaxEditorMetadata : VsbGenericControlMetadata<RadSyntaxEditor>
    {
        #region Ctor

        public VsbSyntaxEditorMetadata()
            : base("RadSyntaxEditor")
        {
        }

        protected override RadSyntaxEditor CreatePreviewControl()
        {
            RadSyntaxEditor editor = new RadSyntaxEditor();

            // The taggers are registered before the document is assigned.
            RegisterCSharpTaggers(editor);

            //Loads resource file into stream 
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Manifest resource name of the sample. If no resource has this name,
            // GetManifestResourceStream returns null and the StreamReader constructor throws
            // ArgumentNullException.
            string resourceFileName = "VisualStyleBuilder.Design.Resources.File.cs";
            string cSharpCode = string.Empty;
            using (Stream stream = assembly.GetManifestResourceStream(resourceFileName))
            using (StreamReader reader = new StreamReader(stream))
            {
                cSharpCode = reader.ReadToEnd();
            }
            
            //Assigns a C# sample for document
            editor.SyntaxEditorElement.Document = new TextDocument(cSharpCode);
            editor.Dock = System.Windows.Forms.DockStyle.Fill;
            return editor;
        }

        /// <summary>
        /// Folding uses FoldingRegionTag and highlighting uses ClassificationTag. Folding is
        /// registered through the control's registry and highlighting through the element's
        /// registry.
        /// </summary>
        private void RegisterCSharpTaggers(RadSyntaxEditor editor)
        {
            //Registers tagger for collapsing code
            CSharpFoldingTagger foldingTagger = new CSharpFoldingTagger(editor.SyntaxEditorElement);
            editor.TaggersRegistry.RegisterTagger<FoldingRegionTag>(foldingTagger);

            //Registers Tagger for highlighting different tokens of the code
            CSharpTagger cSharpTagger = new CSharpTagger(editor.SyntaxEditorElement);
            editor.SyntaxEditorElement.TaggersRegistry.RegisterTagger<ClassificationTag>(cSharpTagger);
        }

        protected override void RegisterChildInfos(RadSyntaxEditor control)
        {
            base.RegisterChildInfos(control);

            this.AddChildMetadata(this.CreateChildElementMetadata(control.SyntaxEditorElement));
            // Loads the element tree before the margins are searched for, so FindDescendant can
            // find them.
            control.LoadElementTree();
            this.AddChildMetadata(this.CreateChildElementMetadata(control.SyntaxEditorElement.FindDescendant<Telerik.WinForms.Controls.SyntaxEditor.UI.Margins.FoldingMargin>()));
            this.AddChildMetadata(this.CreateChildElementMetadata(control.SyntaxEditorElement.FindDescendant<Telerik.WinForms.Controls.SyntaxEditor.UI.Margins.LineNumberMargin>()));
        }

        #endregion
    }
}
