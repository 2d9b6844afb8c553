using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// The repository panel: the repository items of the theme with their previews; the items the
    /// selected element state is based on are shown in bold, and "Show only applied" hides the
    /// others. Selecting a row makes it the selected repository item. New/Edit open the repository
    /// item dialog, Delete (button or key) removes the selected rows, Usages lists where an item is
    /// used. Items are added and removed here when the add/remove messages (with their batch) are
    /// sent, so undo and redo of those messages add and remove them too.
    /// </summary>
    public class RepositoryUI : UserControl, IVsbMessageListener
    {
        private readonly RadGridView grid = new RadGridView();
        private readonly RadCheckBox showOnlyAppliedCheckBox = new RadCheckBox();
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly HashSet<string> appliedKeys = new HashSet<string>();

        public RepositoryUI()
        {
            this.AddButton("New...", (sender, e) => this.CreateItem());
            this.AddButton("Edit...", (sender, e) => this.EditCurrentItem());
            this.AddButton("Delete", (sender, e) => this.DeleteSelectedItems());
            this.AddButton("Usages...", (sender, e) => this.FindCurrentItemUsages());

            this.showOnlyAppliedCheckBox.Text = "Show only applied";
            this.showOnlyAppliedCheckBox.Dock = DockStyle.Top;
            this.showOnlyAppliedCheckBox.ToggleStateChanged += (sender, args) => this.ShowOnlyAppliedRepositories();

            this.grid.Dock = DockStyle.Fill;
            this.grid.ReadOnly = true;
            this.grid.AllowAddNewRow = false;
            this.grid.ShowGroupPanel = false;
            this.grid.MultiSelect = true;
            this.grid.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.grid.GridBehavior = new RepositoryUIGridBehavior();
            this.grid.CurrentRowChanged += this.OnGridCurrentRowChanged;
            this.grid.CellFormatting += this.OnGridCellFormatting;

            this.Controls.Add(this.grid);
            this.Controls.Add(this.showOnlyAppliedCheckBox);
            this.Controls.Add(this.buttons);
        }

        private void AddButton(string text, EventHandler click)
        {
            RadButton button = new RadButton { Text = text, AutoSize = true };
            button.Click += click;
            this.buttons.Controls.Add(button);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.grid.DataSource = VSBApplication.Instance.ViewModel.RepositoryBindingList;
            VSBApplication.Instance.AddMessageListener(MessageIds.ADD_REPOSITORY_ITEM_MESSAGE_ID, this);
            VSBApplication.Instance.AddMessageListener(MessageIds.REMOVE_REPOSITORY_ITEM_MESSAGE_ID, this);
            VSBApplication.Instance.AddMessageListener(MessageType.ElementGridSelectionChanged, this);
            VSBApplication.Instance.ViewModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == "FilteredRepositoryOptions")
                {
                    this.ShowOnlyAppliedRepositories();
                }
            };
        }

        private RepositoryItemViewModelBase GetItem(GridViewRowInfo row)
        {
            return row != null ? row.DataBoundItem as RepositoryItemViewModelBase : null;
        }

        private void OnGridCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.RepositoryItemSelectionChanged, this.GetItem(e.CurrentRow), this));
        }

        private void OnGridCellFormatting(object sender, CellFormattingEventArgs e)
        {
            RepositoryItemViewModelBase item = this.GetItem(e.Row);
            bool applied = item != null && this.appliedKeys.Contains(item.Key);
            e.CellElement.Font = applied ? new Font(this.Font, FontStyle.Bold) : this.Font;
        }

        /// <summary>
        /// Marks the items whose keys are listed ("k1,k2"; null for none) as applied.
        /// </summary>
        public void SetCurrentBasedOnString(string keys)
        {
            this.appliedKeys.Clear();
            if (!string.IsNullOrEmpty(keys))
            {
                foreach (string key in keys.Split(','))
                {
                    this.appliedKeys.Add(key.Trim());
                }
            }

            this.grid.TableElement.Update(GridUINotifyAction.StateChanged);
        }

        public void ScrollToKey(string key)
        {
            foreach (GridViewRowInfo row in this.grid.Rows)
            {
                RepositoryItemViewModelBase item = this.GetItem(row);
                if (item != null && item.Key == key)
                {
                    this.grid.TableElement.ScrollToRow(row);
                    return;
                }
            }
        }

        /// <summary>
        /// Shows the items of the types the selected element accepts, and only the applied ones
        /// when "Show only applied" is checked.
        /// </summary>
        public void ShowOnlyAppliedRepositories()
        {
            string options = VSBApplication.Instance.ViewModel.FilteredRepositoryOptions;
            foreach (GridViewRowInfo row in this.grid.Rows)
            {
                RepositoryItemViewModelBase item = this.GetItem(row);
                if (item == null)
                {
                    continue;
                }

                bool typeSupported = string.IsNullOrEmpty(options) || ElementRepositoryOptions.SupportsRepositoryOption(options, item.ItemType);
                row.IsVisible = typeSupported && (!this.showOnlyAppliedCheckBox.Checked || this.appliedKeys.Contains(item.Key));
            }
        }

        /// <summary>
        /// Removes the selected items from the repository (after confirmation when the settings ask
        /// for it), recording the removal for undo.
        /// </summary>
        public void DeleteSelectedItems()
        {
            List<AddRemoveRepositoryItemCommandContext> items = new List<AddRemoveRepositoryItemCommandContext>();
            bool removeAssociations = true;
            if (VSBApplication.Instance.Settings.ShowDeleteRepositoryConfirmationDialog)
            {
                DeleteRepositoryItemDialog dialog = new DeleteRepositoryItemDialog();
                if (VSBApplication.Instance.ShowDialog(dialog) != DialogResult.OK)
                {
                    return;
                }

                removeAssociations = dialog.RemoveStateAssociations;
            }

            foreach (GridViewRowInfo row in this.grid.SelectedRows)
            {
                RepositoryItemViewModelBase item = this.GetItem(row);
                if (item != null)
                {
                    items.Add(new AddRemoveRepositoryItemCommandContext(item, removeAssociations,
                        StylesheetHelper.Instance.GetRepositoryItemAssociationInfo(item.RepositoryItem)));
                }
            }

            if (items.Count == 0)
            {
                return;
            }

            AddRemoveRepositoryItemBatchCommandContext batch = new AddRemoveRepositoryItemBatchCommandContext(items);
            VsbMessage message = new VsbMessage(MessageIds.REMOVE_REPOSITORY_ITEM_MESSAGE_ID, batch, this);
            VSBApplication.Instance.HistoryService.RecordAction(new RemoveRepositoryItemBatchHistoryAction(message));
            VSBApplication.Instance.DispatchMessage(message);
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
        }

        /// <summary>
        /// Adds or removes the items of a batch sent with the add/remove messages; follows the
        /// selected element's item types.
        /// </summary>
        void IVsbMessageListener.ProcessMessage(VsbMessage message)
        {
            // A selected element offers the item types it accepts.
            if (message.Id == MessageType.ElementGridSelectionChanged)
            {
                VsbElementMetadata element = VSBApplication.Instance.ViewSelection.SelectedElementMetadata;
                if (element != null)
                {
                    VSBApplication.Instance.ViewModel.FilteredRepositoryOptions = element.GetSupportedRepositoryOptions();
                }

                return;
            }

            AddRemoveRepositoryItemBatchCommandContext batch = message.Data as AddRemoveRepositoryItemBatchCommandContext;
            if (batch == null)
            {
                return;
            }

            CommandID command = message.Id == MessageIds.ADD_REPOSITORY_ITEM_MESSAGE_ID ? CommandID.AddRepositoryItem : CommandID.RemoveRepositoryItem;
            VSBApplication.Instance.CommandManager.ExecuteCommand(command, batch);
            this.ShowOnlyAppliedRepositories();
        }

        /// <summary>
        /// A new item of a type the selected element accepts, edited in the repository item dialog.
        /// </summary>
        private void CreateItem()
        {
            RepositoryItemTypeDialog typeDialog = new RepositoryItemTypeDialog(VSBApplication.Instance.ViewModel.FilteredRepositoryOptions);
            if (VSBApplication.Instance.ShowDialog(typeDialog) != DialogResult.OK)
            {
                return;
            }

            string type = typeDialog.SelectedRepositoryItemType;
            string key = type + "Item";
            for (int i = 1; !StylesheetHelper.Instance.ValidateRepositoryItem(VSBApplication.Instance.ViewModel.Repository, null, new StyleRepository(type, key, key)); i++)
            {
                key = type + "Item" + i;
            }

            RepositoryItemViewModelBase item = RepositoryItemViewModelFactory.CreateRepositoryItemModel(new StyleRepository(type, key, key));
            if (VSBApplication.Instance.ShowDialog(new EditRepositoryItemDialog(VSBApplication.Instance.ViewModel, item, true)) != DialogResult.OK)
            {
                return;
            }

            // Added through the add message with its batch, recorded for undo.
            AddRemoveRepositoryItemBatchCommandContext batch = new AddRemoveRepositoryItemBatchCommandContext(new[] { new AddRemoveRepositoryItemCommandContext(item, true, null) });
            VsbMessage message = new VsbMessage(MessageIds.ADD_REPOSITORY_ITEM_MESSAGE_ID, batch, this);
            VSBApplication.Instance.HistoryService.RecordAction(new AddRepositoryHistoryAction(message));
            VSBApplication.Instance.DispatchMessage(message);
        }

        private void EditCurrentItem()
        {
            RepositoryItemViewModelBase item = this.GetItem(this.grid.CurrentRow);
            if (item != null && VSBApplication.Instance.ShowDialog(new EditRepositoryItemDialog(VSBApplication.Instance.ViewModel, item, false)) == DialogResult.OK)
            {
                item.ResetPreviewCache();
                // The edited (maybe renamed) item restyles the preview and modifies the theme.
                VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.ItemRenamed, item.RepositoryItem, this));
            }
        }

        private void FindCurrentItemUsages()
        {
            RepositoryItemViewModelBase item = this.GetItem(this.grid.CurrentRow);
            if (item != null)
            {
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.FindRepositoryItemUsages, new FindRepositoryItemUsagesCommandContext(item.RepositoryItem));
            }
        }
    }
}
