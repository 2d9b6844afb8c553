/*
 * Shows the item-state grid, bound to the view model's state list, and keeps the application's
 * selected state in step with it through VSBApplication messages. On a tree or element-grid
 * selection message it refreshes the state filter, selects the first state and broadcasts
 * ItemStateGridSelectionChanged; a row change made in the grid sends the same message only when
 * the state differs from the view selection. Adding and removing a state run the AddState and
 * RemoveState commands and then broadcast StateAdded or StateRemoved. Dropping a repository item
 * on a row selects that row's state, records a history action and dispatches
 * AssociateRepositoryItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// The item states panel: the states of the selected item (its normal state first). Selecting
    /// a row selects the state; "Add State..." picks one of the item's states to show, Delete
    /// removes an added one; a repository item dropped on a state row is associated with it.
    /// </summary>
    public class ItemStatesUI : UserControl, IVsbMessageListener
    {
        private readonly RadGridView grid = new RadGridView();
        private readonly RadButton addStateButton = new RadButton();

        public ItemStatesUI()
        {
            this.addStateButton.Text = "Add State...";
            this.addStateButton.Dock = DockStyle.Top;
            this.addStateButton.Click += this.OnAddStateClick;

            this.grid.Dock = DockStyle.Fill;
            this.grid.ReadOnly = true;
            this.grid.AllowAddNewRow = false;
            this.grid.ShowGroupPanel = false;
            this.grid.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.grid.GridBehavior = new ItemStatesUIGridBehavior();
            this.grid.Columns.Add(new GridViewCommandColumn("AssociateCommand") { HeaderText = string.Empty, DefaultText = "...", UseDefaultText = true, Width = 30 });
            this.grid.CreateCell += (sender, e) => GridUIHelper.HandleCreateCellEvent(e);
            this.grid.CurrentRowChanged += this.OnGridCurrentRowChanged;
            this.grid.AllowDrop = true;
            this.grid.DragEnter += this.OnGridDragEnter;
            this.grid.DragDrop += this.OnGridDragDrop;

            // The Fill grid is added before the Top button. WinForms docks the later-added control
            // first, so the button takes the top strip and the grid fills the rest.
            this.Controls.Add(this.grid);
            this.Controls.Add(this.addStateButton);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Binding and both listener registrations wait until OnLoad, so no selection message
            // reaches the panel before then.
            this.grid.DataSource = VSBApplication.Instance.ViewModel.ItemStateList.States;
            VSBApplication.Instance.AddMessageListener(MessageType.MetadataTreeViewSelectionChanged, this);
            VSBApplication.Instance.AddMessageListener(MessageType.ElementGridSelectionChanged, this);
        }

        /// <summary>
        /// A new item or element selected: the list shows the item's states and its normal state
        /// becomes the selected one.
        /// </summary>
        void IVsbMessageListener.ProcessMessage(VsbMessage message)
        {
            // Both message types are handled alike, and the message itself is not read. The filter
            // is refreshed first so that states[0] is the new item's first state, or null when the
            // list is empty.
            BindingList<ItemStateViewModel> states = VSBApplication.Instance.ViewModel.ItemStateList.States;
            VSBApplication.Instance.ViewModel.ItemStateList.RefreshItemStateFilter();
            this.SelectState(states.Count > 0 ? states[0] : null);
        }

        private void SelectState(ItemStateViewModel state)
        {
            // Rows are matched by reference to the bound item. With no match, or a null state, the
            // current row stays as it was.
            foreach (GridViewRowInfo row in this.grid.Rows)
            {
                if (row.DataBoundItem == state)
                {
                    // Setting CurrentRow raises CurrentRowChanged, whose handler dispatches only
                    // when the view selection holds a different state.
                    this.grid.CurrentRow = row;
                    break;
                }
            }

            // Sent in every case, so listeners hear of the state even when no row matched or the
            // row was already current.
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.ItemStateGridSelectionChanged, state, this));
        }

        private void OnGridCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            ItemStateViewModel state = e.CurrentRow != null ? e.CurrentRow.DataBoundItem as ItemStateViewModel : null;
            // Skips the broadcast when the view selection already holds this state.
            if (state != VSBApplication.Instance.ViewSelection.SelectedState)
            {
                VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.ItemStateGridSelectionChanged, state, this));
            }
        }

        private void OnAddStateClick(object sender, EventArgs e)
        {
            VsbViewSelection selection = VSBApplication.Instance.ViewSelection;
            VsbItemMetadata item = selection.SelectedItemMetadata;
            AddRemoveStateCommandContext context = new AddRemoveStateCommandContext(selection);
            // CanExecute is asked with a context that holds only the selection, before any state
            // is chosen. With no item, or a refused command, no dialog is shown.
            if (item == null || !VSBApplication.Instance.CommandManager.GetCommand(CommandID.AddState).CanExecute(context))
            {
                return;
            }

            StateManagerView view = new StateManagerView(item);
            // Cancel, or OK with no state picked, ends here without running the command.
            if (VSBApplication.Instance.ShowDialog(view) != DialogResult.OK || string.IsNullOrEmpty(view.SelectedState))
            {
                return;
            }

            // The command gets a new context carrying the chosen name; StateAdded then tells
            // listeners which state was added.
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.AddState, new AddRemoveStateCommandContext(selection, view.SelectedState));
            VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.StateAdded, view.SelectedState, this));
        }

        /// <summary>
        /// Removes the selected state from the item's shown states, with the settings made for it.
        /// </summary>
        public void DeleteSelectedState()
        {
            VsbViewSelection selection = VSBApplication.Instance.ViewSelection;
            if (selection.SelectedState == null || selection.SelectedItemMetadata == null)
            {
                return;
            }

            AddRemoveStateCommandContext context = new AddRemoveStateCommandContext(selection);
            // The selection's styles are read before the command runs and passed to it in the
            // context.
            context.Settings = StylesheetHelper.Instance.GetSelectionStyles(selection);
            // Kept in a local for the StateRemoved message, which is sent after the command.
            string state = selection.SelectedState.StateName;
            if (VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.RemoveState, context))
            {
                VSBApplication.Instance.DispatchMessage(new VsbMessage(MessageType.StateRemoved, state, this));
                BindingList<ItemStateViewModel> states = VSBApplication.Instance.ViewModel.ItemStateList.States;
                // Runs only when the command succeeds: the message goes out and the first
                // remaining state is selected.
                this.SelectState(states.Count > 0 ? states[0] : null);
            }
        }

        private void OnGridDragEnter(object sender, DragEventArgs e)
        {
            // GetDataPresent checks only the format named after the base type. The scan in
            // GetDraggedItem also finds an item stored under another format, such as a derived
            // type's name.
            e.Effect = e.Data.GetDataPresent(typeof(RepositoryItemViewModelBase)) || this.GetDraggedItem(e) != null
                ? DragDropEffects.Link : DragDropEffects.None;
        }

        /// <summary>
        /// Associates the dropped repository item with the state under the mouse, for the selected element.
        /// </summary>
        private void OnGridDragDrop(object sender, DragEventArgs e)
        {
            RepositoryItemViewModelBase item = this.GetDraggedItem(e);
            // Drag coordinates are in screen pixels, hence PointToClient. The hit may be a cell or
            // another child of the row, so FindAncestor walks up to the row element.
            RadElement element = this.grid.ElementTree.GetElementAtPoint(this.grid.PointToClient(new System.Drawing.Point(e.X, e.Y)));
            GridRowElement rowElement = element as GridRowElement ?? (element != null ? element.FindAncestor<GridRowElement>() : null);
            GridViewRowInfo row = rowElement != null ? rowElement.RowInfo : null;
            ItemStateViewModel state = row != null ? row.DataBoundItem as ItemStateViewModel : null;
            // A drop needs a repository item, a state row under the mouse and a selected element;
            // without all three nothing happens.
            if (item == null || state == null || VSBApplication.Instance.ViewSelection.SelectedElementMetadata == null)
            {
                return;
            }

            // The state is selected first, so the association message that follows is sent with
            // that state selected.
            this.SelectState(state);
            VsbMessage message = new VsbMessage(MessageType.AssociateRepositoryItem, item.RepositoryItem, this);
            // The action is recorded before the dispatch, using the same message object.
            VSBApplication.Instance.HistoryService.RecordAction(new RepositoryAssociationHistoryAction(message));
            VSBApplication.Instance.DispatchMessage(message);
        }

        private RepositoryItemViewModelBase GetDraggedItem(DragEventArgs e)
        {
            // Returns the data of the first format that holds a RepositoryItemViewModelBase, or
            // null if none does.
            foreach (string format in e.Data.GetFormats())
            {
                RepositoryItemViewModelBase item = e.Data.GetData(format) as RepositoryItemViewModelBase;
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
