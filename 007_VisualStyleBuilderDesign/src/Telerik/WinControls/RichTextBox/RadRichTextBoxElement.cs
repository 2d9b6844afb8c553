/*
 * Defines the styleable rich text box element as a scroll view whose content is a
 * DocumentEditorElement. It registers theme properties for drawing the page shadow and border, and
 * for the text, page background, page border and caret colors. A static constructor ties the type
 * to an editor state manager so that theme states resolve for it.
 */
using System.Drawing;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.Drawing.Drawing2D;
using Telerik.WinControls.Paint;
using Telerik.WinControls.RichTextEditor.UI;
using System.Windows.Forms;
using Telerik.WinControls.Elements;

namespace Telerik.WinControls.RichTextBox   
{
    internal class RadRichTextBoxElement : ScrollViewElement<DocumentEditorElement>
    {
        #region Dependency properties 
        
        /// <summary>
        /// Page shadow drawing defaults to on, while page border drawing below defaults to off.
        /// </summary>
        public static readonly RadProperty DrawPageShadowProperty = RadProperty.Register("DrawPageShadow",
            typeof(bool), typeof(RadRichTextBoxElement), new RadElementPropertyMetadata(true));
        public static readonly RadProperty DrawPageBorderProperty = RadProperty.Register("DrawPageBorder",
           typeof(bool), typeof(RadRichTextBoxElement), new RadElementPropertyMetadata(false));
        public static readonly RadProperty DefaultTextColorProperty = RadProperty.Register("DefaultTextColor",
            typeof(Color), typeof(RadRichTextBoxElement), new RadElementPropertyMetadata(Color.Black));
        public static readonly RadProperty PageBackgroundProperty = RadProperty.Register("PageBackground",
            typeof(Color), typeof(RadRichTextBoxElement), new RadElementPropertyMetadata(Color.White));
        public static readonly RadProperty PageBorderColorProperty = RadProperty.Register("PageBorderColor",
            typeof(Color), typeof(RadRichTextBoxElement), new RadElementPropertyMetadata(Color.Black));
        public static readonly RadProperty CaretColorProperty = RadProperty.Register("CaretColor",
            typeof(Color), typeof(RadRichTextBoxElement), new RadElementPropertyMetadata(Color.Black));

        #endregion

        /// <summary>
        /// Runs once before the type is first used, so the state manager factory is registered
        /// before any instance is styled.
        /// </summary>
        static RadRichTextBoxElement()
        {
            ItemStateManagerFactoryRegistry.AddStateManagerFactory(new EditorElementStateManager(), typeof(RadRichTextBoxElement));
        }
    }
}
