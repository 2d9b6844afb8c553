/*
 * Makes the main form an IThemeBuilder, and its explicit ShowDialog shows the form modally and
 * returns the user's result.
 */
using System.Windows.Forms;

using VisualStyleBuilder.Design;

using Telerik.WinControls.UI;

namespace Telerik.WinControls.Themes.Design
{
    public partial class VisualStyleBuilderMain : RadForm, IThemeBuilder
    {
        /// <summary>
        /// Because this is an explicit implementation, it can only be called through an
        /// IThemeBuilder reference.
        /// </summary>
        DialogResult IThemeBuilder.ShowDialog()
        {
            return base.ShowDialog();
        }

        private delegate void ActionGroupDelegate(XmlPropertySettingGroup group);
    }
}
