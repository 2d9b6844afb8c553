/*
 * Command registered for opening the repository item generator, with G as menu access key and a
 * shortcut combining Control with G and R; executing it reports false.
 */
using VisualStyleBuilder.Core;
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class GenerateRepositoryItemsCommand : VsbCommandBase
    {
        public GenerateRepositoryItemsCommand()
			: base(CommandID.OpenRepositoryItemGenerator)
        {
			Text = "&Generate Repository...";	
			this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.G, Keys.R));
        }

        protected override bool ExecuteCore(object context)
        {
			return false;
        }
    }
}
