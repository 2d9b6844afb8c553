/*
 * Base for recent-item menus, whose CanExecute serves two callers. Given a list of paths, it
 * rebuilds the submenu under the item made by CreateMenuItem. Given the command itself, as sent by
 * a submenu click, it checks the clicked path, offers to save and unloads the current theme.
 * Subclasses read SelectedPath in ExecuteCore before calling the base, which clears it.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Collections.Generic;
    using Telerik.WinControls.UI;

    public abstract class RecentItemCommand : VsbCommandBase
    {
        private IList<string> paths;
        private string selectedPath;
        private RadMenuItem mainItem;

        public RecentItemCommand(CommandID id)
            : base(id)
        {
        }

        public RecentItemCommand(CommandID id, IList<string> paths)
            : this(id)
        {
            this.paths = paths;
        }

        internal string SelectedPath
        {
            get
            {
                return this.selectedPath;
            }
        }

        protected override RadMenuItem CreateMenuItem()
        {
            // Kept so that CanExecute can fill its submenu later. A path list must not arrive
            // before this runs, as there would be no item to fill.
            this.mainItem = base.CreateMenuItem();
            return this.mainItem;
        }

        private void OnCurrentClick(object sender, EventArgs e)
        {
            RadMenuItem item = (RadMenuItem)sender;
            // The Tag holds the bare path, while the Text holds the numbered label. Execute(this)
            // sends the command itself as context into CanExecute.
            this.selectedPath = (string)item.Tag;
            this.Execute(this);
        }

        /// <summary>
        /// CanExecute has side effects: the command branch may run PromptSave and Unload, and the
        /// list branch edits the menu.
        /// </summary>
        public override bool CanExecute(object context)
        {
            if (context == null)
            {
                return false;
            }

            bool isCanExecute = false;
            if (context is RecentItemCommand)
            {
                isCanExecute = !string.IsNullOrEmpty(this.SelectedPath);

                if (VSBApplication.Instance.StorageManager.ThemeModified
                    && VSBApplication.Instance.Settings.PromptForSave)
                {
                    // A cancelled or failed prompt clears the flag, so nothing is unloaded.
                    isCanExecute &= VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.PromptSave);
                }

                if (isCanExecute)
                {
                    VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.Unload);
                }
            }
            else if (context is IList<string>)
            {
                IList<string> paths = (IList<string>)context;
                this.mainItem.Visibility = paths.Count > 0
                                        ? Telerik.WinControls.ElementVisibility.Visible
                                        : Telerik.WinControls.ElementVisibility.Collapsed;
                if (paths.Count == 0)
                {
                    this.mainItem.Items.Clear();
                }
                else
                {
                    // Existing items are reused in place, and new ones are added with the click
                    // handler. For example, 3 items and 2 paths update two items labelled "1.
                    // path" and "2. path", and the loop below removes the third.
                    for (int index = 0; index < paths.Count; ++index)
                    {
                        string fileName = paths[index];
                        string path = string.Format("{0}. {1}", index + 1, fileName);
                        if (this.mainItem.Items.Count > 0 && this.mainItem.Items.Count > index)
                        {
                            this.mainItem.Items[index].Text = path;
                            this.mainItem.Items[index].Tag = fileName;
                        }
                        else
                        {
                            RadMenuItem recentItem = new RadMenuItem(path);
                            recentItem.Tag = fileName;
                            recentItem.Click += this.OnCurrentClick;
                            this.mainItem.Items.Add(recentItem);
                        }
                    }

                    while (this.mainItem.Items.Count > paths.Count)
                    {
                        this.mainItem.Items.RemoveAt(this.mainItem.Items.Count - 1);
                    }

                    // A non-empty list enables the command. An empty one collapses the item and
                    // clears its children.
                    isCanExecute = true;
                }
            }

            return isCanExecute;
        }

        protected override bool ExecuteCore(object context)
        {
            // Cleared after the subclass has used it, so each later click must supply a path
            // again.
            this.selectedPath = string.Empty;
            return base.ExecuteCore(context);
        }
    }
}
