/*
 * Empty light visual element that serves as the content type of RadRichTextBoxElement's scroll
 * view.
 */
using Telerik.WinControls.UI;

namespace Telerik.WinControls.RichTextBox 
{
    internal class DocumentEditorElement : LightVisualElement
    {

    }
}
