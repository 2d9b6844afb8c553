/*
 * Builds and shows a context menu of an item's metadata actions at the mouse pointer. A single
 * RadContextMenu is created with the command and reused: each execution clears the previous
 * entries and their click handlers, then adds one entry per action. Clicking an entry runs the
 * action's callback with the item's metadata and broadcasts an ObjectStateChanged message.
 */
using System;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Windows.Forms;
using VisualStyleBuilder.Core;

namespace VisualStyleBuilder.Design
{
    public class DisplayContextMenuForItemCommand : VsbCommandBase
    {
        public DisplayContextMenuForItemCommand()
            : base(CommandID.DisplayContextMenuForItem)
        {
            this.menu = new RadContextMenu();
        }

        public override bool CanExecute(object context)
        {
            VsbItemMetadata md = context as VsbItemMetadata;
            if (md == null)
            {
                return false;
            }
            // Control metadata always qualifies; other item metadata needs an element theme type.
            if (md is VsbControlMetadata)
            {
                return true;
            }

            return md.ElementThemeType != null;
        }

        protected override bool ExecuteCore(object context)
        {
            VsbItemMetadata md = context as VsbItemMetadata;
            return this.HandleExecute(md);
        }

        protected virtual bool HandleExecute(VsbItemMetadata metadata)
        {
            this.ClearMenuItems();
            foreach (VsbMetadataAction action in metadata.Actions)
            {
                // An action whose display name is a single dash becomes a separator and gets no
                // initializer call or click handler.
                if (action.DisplayName == "-")
                {
                    this.menu.Items.Add(new RadMenuSeparatorItem());
                    continue;
                }
                // When an initializer is set, it fills these properties so the entry's checked and
                // enabled states can depend on the action and the metadata; otherwise the
                // UIProperties defaults apply.
                UIProperties properties = new UIProperties();
                if (action.UIInitializer != null)
                {
                    action.UIInitializer(action, new MetadataActionEventArgs(properties, metadata));
                }
                RadMenuActionItem item = new RadMenuActionItem();
                item.IsChecked = properties.IsChecked;
                item.Enabled = properties.IsEnabled;
                item.Text = action.DisplayName;
                item.Action = action;
                // The metadata is kept in Tag so the click handler can pass it back to the action
                // callback.
                item.Tag = metadata;
                item.Click += new EventHandler(OnMenuItem_Click);
                this.menu.Items.Add(item);
            }
            // The theme is reapplied from the current settings on every display, so a theme change
            // takes effect the next time the menu opens.
            this.menu.ThemeName = VSBApplication.Instance.Settings.ThemeName;
            menu.Show(Control.MousePosition);

            return true;
        }

        public const string ReuseItemStyleItemName = "ReuseItemStyle";
        public const string DefineCustomStyleItemName = "DefineCustomStyle";
        private RadContextMenu menu;

        /// <summary>
        /// Detaches handlers, removes items from the collection and disposes them, going from
        /// last to first.
        /// </summary>
        private void ClearMenuItems()
        {
            // Walking backwards keeps the indices of not-yet-visited items valid while RemoveAt
            // shifts the collection.
            for (int i = menu.Items.Count - 1; i >= 0; i--)
            {
                RadMenuItem mi = this.menu.Items[i] as RadMenuItem;
                if (mi != null)
                {
                    // A new delegate for the same method and target compares equal, so this
                    // detaches the handler added in HandleExecute.
                    mi.Click -= new EventHandler(this.OnMenuItem_Click);
                }
                RadItem oldItem = this.menu.Items[i];
                this.menu.Items.RemoveAt(i);
                oldItem.Dispose();
            }
        }

        private void OnMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is RadMenuActionItem)
            {
                RadMenuActionItem item = sender as RadMenuActionItem;
                // Entries whose action has no callback do nothing and send no message; the
                // callback receives the entry's current checked state.
                if (item.Action.ActionCallback != null)
                {
                    UIProperties properties = new UIProperties();
                    properties.IsChecked = item.IsChecked;
                    item.Action.ActionCallback(item.Action, new MetadataActionEventArgs(properties, item.Tag as VsbItemMetadata));
                    VSBApplication.Instance.DispatchMessage(new VsbMessage((short)VsbMessageKind.ObjectStateChanged, (sender as RadMenuActionItem).Action, this));
                }
                return;
            }
        }

    }
}
