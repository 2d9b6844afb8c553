/*
 * A menu item tied to a CommandID: a click runs that command through the application's command
 * manager, passing the item's Tag. A shortcut is handled only when both the base menu item and the
 * registered command accept it. Themes treat the item as a plain RadMenuItem.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using VisualStyleBuilder.Core;

namespace VisualStyleBuilder.Design
{
    class RadMenuCommandItem : RadMenuItem
    {
		CommandID commandID;
		public RadMenuCommandItem(CommandID commandID) :
			this(string.Empty, commandID)
		{

		}

		public RadMenuCommandItem(string text, CommandID commandID) :
			base(text)
		{
			this.commandID = commandID;
		}
		public RadMenuCommandItem() : base() 
		{
				
		}
		
		public CommandID CommandID
		{
			get
			{
				return this.commandID;
			}
		}

		protected override bool CanHandleShortcut(ShortcutEventArgs e)
		{
			IVsbCommand command = VSBApplication.Instance.CommandManager.GetCommand(this.commandID);

			return base.CanHandleShortcut(e) && command.CanHandleShortcut(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);

			VSBApplication.Instance.CommandManager.ExecuteCommand(this.commandID, this.Tag);
		}

		protected override Type ThemeEffectiveType
		{
			get
			{
				// Reporting RadMenuItem lets theme styles written for ordinary menu items apply
				// here.
				return typeof(RadMenuItem);
			}
		}

	}
}
