/*
 * Supplies style-builder metadata for a RadBrowseEditor by building a small preview control,
 * registering its browse element's theme type, and turning that element's tree into child
 * metadata.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    class VsbBrowseEditorMetadata : VsbGenericControlMetadata<RadBrowseEditor>
    {
        RadBrowseEditor browseEditor;

        public VsbBrowseEditorMetadata()
            : base("RadBrowseEditor")
        {            
        }

        protected override RadBrowseEditor CreatePreviewControl()
        {
            // The instance is kept in a field as well as returned.
            this.browseEditor = new RadBrowseEditor();
            this.browseEditor.Size = new Size(200, 24);
            // Loads the element tree now so that BrowseElement and its children exist before the
            // registration code reads them.
            this.browseEditor.LoadElementTree();
            return browseEditor;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup group = this.GetStyleBuilderRegistration();
            // Uses the element's theme-effective type rather than calling GetType on it.
            Type type = this.TypedPreviewControl.BrowseElement.GetThemeEffectiveType();
            // Added after the base registrations and keyed by the type's full name, with the last
            // three arguments left empty.
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeRegistration.ToString(), type.FullName, String.Empty, String.Empty, String.Empty));
        }

        protected override void RegisterChildInfos(Telerik.WinControls.UI.RadBrowseEditor control)
        {
            RadBrowseEditorElement container = control.BrowseElement;
            VsbItemMetadata childInfo = new VsbItemMetadata(container);
            // The metadata returned by the recursive walk replaces the starting object, and only
            // that result is added.
            childInfo = childInfo.AddItemInfoFromElementRecursive(container);
            this.AddChildMetadata(childInfo);
        }
    }
}
