// Stand-in for design-time editors of the control library: the item collection editor
// (Telerik.WinControls.UI) and the color editor and its converter (Telerik.WinControls.Design)
// that property grids use for element properties.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>Edits a collection of items in a property grid.</summary>
    public partial class RadItemCollectionEditor : CollectionEditor
    {
        public RadItemCollectionEditor(Type type) : base(type) { }
    }
}

namespace Telerik.WinControls.Design
{
    /// <summary>Edits a color in a property grid with the color dialog.</summary>
    public partial class RadColorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (ColorDialog dialog = new ColorDialog { FullOpen = true })
            {
                if (value is Color color)
                {
                    dialog.Color = color;
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : value;
            }
        }
    }

    /// <summary>Converts colors to and from text in a property grid.</summary>
    public partial class RadColorEditorConverter : ColorConverter { }
}
