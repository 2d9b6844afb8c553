/*
 * Declares a class whose only member is an empty public constructor.
 */
using System.Windows.Forms;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class UpdatePreviewThemeCommand
    {
        public UpdatePreviewThemeCommand()
        {

        }
    }
}
