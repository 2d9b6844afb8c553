/*
 * A LoadCommand with no text or shortcut, set to ThemeLoadMode.XmlFileFromCommandLine under the
 * OpenXmlFromFile command id.
 */
using Telerik.WinControls;
using System.Windows.Forms;
using Telerik.WinControls.Serialization;

namespace VisualStyleBuilder.Design
{
    public class LoadXmlFromFileCommand : LoadCommand
    {
        public LoadXmlFromFileCommand()
            : base(CommandID.OpenXmlFromFile)
        {
            this.LoadMode = ThemeLoadMode.XmlFileFromCommandLine;
        }
    }
}
