/*
 * Row models for the designer's repository grids and the cell that edits a state's repository
 * associations. Each row class wraps a RepositoryItemViewModelBase, and its setters raise
 * PropertyChanged so a bound grid refreshes. The command cell builds AvailableRepositoryItem rows
 * from the application's repository binding list and shows them in a popup. When the popup closes,
 * it compares each row's check mark with the state's current associations. Each non-empty set of
 * additions or removals is recorded as one history action, then dispatched one message per item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// A row of the repository extractor: a generated repository item and whether to keep it.
    /// </summary>
    public class SaveableRepositoryItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Rows start checked, so every extracted item is kept unless the user unchecks it.
        /// </summary>
        private bool isSelected = true;

        public SaveableRepositoryItem(RepositoryItemViewModelBase item)
        {
            this.Item = item;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                // The event is raised on every set, even when the value is unchanged.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        public Image ItemPreview { get; set; }

        public string ItemName
        {
            get { return this.Item.ItemDisplayName; }
        }

        public string ItemType
        {
            get { return this.Item.ItemType; }
        }

        /// <summary>
        /// Browsable(false) keeps the wrapped view model out of the columns generated from the
        /// row's public properties.
        /// </summary>
        [Browsable(false)]
        public RepositoryItemViewModelBase Item { get; private set; }
    }

    /// <summary>
    /// A row of the conflict resolver: a loaded repository item whose key an item of the
    /// destination repository already has; it stays conflicting until its key is changed to a free one.
    /// </summary>
    public class ConflictingRepositoryItem : INotifyPropertyChanged
    {
        /// <summary>
        /// The list is held by reference, so IsConflicting reflects later changes to the
        /// destination.
        /// </summary>
        private readonly List<StyleRepository> destination;
        private bool isSelected;

        public ConflictingRepositoryItem(List<StyleRepository> destination, RepositoryItemViewModelBase item)
        {
            this.destination = destination;
            this.Item = item;
            // The destination preview is computed once, here, and stays null when no clashing item
            // exists at construction.
            StyleRepository existing = this.FindDestinationItem();
            this.DestinationItemPreview = existing != null
                ? PreviewHelper.GetPreviewImageForRepositoryItem(existing, VsbConstants.BoundsConstants.DefaultPreviewSize) : null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        public string ItemName
        {
            get { return this.Item.ItemDisplayName; }
        }

        public string RepositoryItemKey
        {
            get { return this.Item.Key; }
            // IsConflicting is derived from the key, so it is announced too; without it the grid
            // would keep showing the old conflict state after a rename.
            set
            {
                this.Item.Key = value;
                this.OnPropertyChanged("RepositoryItemKey");
                this.OnPropertyChanged("IsConflicting");
            }
        }

        public Image DestinationItemPreview { get; private set; }

        public Image ItemPreview { get; set; }

        [Browsable(false)]
        public bool IsConflicting
        {
            // This is recomputed on each read by a linear scan of the destination.
            get { return this.FindDestinationItem() != null; }
        }

        [Browsable(false)]
        public RepositoryItemViewModelBase Item { get; private set; }

        private StyleRepository FindDestinationItem()
        {
            foreach (StyleRepository item in this.destination)
            {
                // The item's own StyleRepository does not count as a clash. For example, if the
                // destination holds another item with key "x" and this item is renamed to "x",
                // that other item is returned; if the only "x" is this item itself, null is
                // returned.
                if (item.Key == this.Item.Key && item != this.Item.RepositoryItem)
                {
                    return item;
                }
            }

            return null;
        }

        private void OnPropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// A row of the available repository items popup of a state: an item and whether the state is
    /// based on it.
    /// </summary>
    public class AvailableRepositoryItem : INotifyPropertyChanged
    {
        private bool isSelected;

        public AvailableRepositoryItem(RepositoryItemViewModelBase item, bool isSelected)
        {
            this.Item = item;
            // The field is assigned directly, so construction raises no PropertyChanged.
            this.isSelected = isSelected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        public Image ItemPreview
        {
            // The preview is read from the view model on each access rather than stored in the
            // row.
            get { return this.Item.Preview; }
        }

        public string ItemName
        {
            get { return this.Item.ItemDisplayName; }
        }

        [Browsable(false)]
        public RepositoryItemViewModelBase Item { get; private set; }
    }

    /// <summary>
    /// The "associate" cell of a state row: its button opens the popup of the repository items the
    /// selected element accepts, checked where the state is based on them; closing the popup
    /// associates the newly checked items with the state and removes the unchecked ones (one undo step).
    /// </summary>
    public class AvailableRepositoryItemsCommandCell : GridCommandCellElement
    {
        /// <summary>
        /// The popup is created on the first click and then reused, so the closed handler is
        /// attached only once.
        /// </summary>
        private AvailableRepositoryItemsPopup popup;
        /// <summary>
        /// The rows and state hold the values from the latest click; OnPopupClosed reads them to
        /// compute the changes.
        /// </summary>
        private BindingList<AvailableRepositoryItem> rows;
        private ItemStateViewModel state;

        public AvailableRepositoryItemsCommandCell(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.CommandButton.Click += this.OnCommandButtonClick;
        }

        private void OnCommandButtonClick(object sender, System.EventArgs e)
        {
            VsbViewSelection selection = VSBApplication.Instance.ViewSelection;
            this.state = this.RowInfo != null ? this.RowInfo.DataBoundItem as ItemStateViewModel : null;
            if (this.state == null || selection.SelectedElementMetadata == null)
            {
                return;
            }

            // The clicked row's state becomes the selected state before its associations are read.
            selection.SelectedState = this.state;
            string options = VSBApplication.Instance.ViewModel.FilteredRepositoryOptions;
            // Wrapping the list in commas lets Contains match whole keys only. For example,
            // "Fill,Border" becomes ",Fill,Border,", so key "Fill" matches as ",Fill," but "Fil"
            // does not. A null list becomes ",," and matches no key.
            string applied = "," + (this.state.GetAssociatedRepositoryItems(selection) ?? string.Empty) + ",";
            this.rows = new BindingList<AvailableRepositoryItem>();
            foreach (RepositoryItemViewModelBase item in VSBApplication.Instance.ViewModel.RepositoryBindingList)
            {
                // Only item types the selected element accepts are offered; empty options let
                // every item through.
                if (string.IsNullOrEmpty(options) || Telerik.WinControls.Themes.ElementRepositoryOptions.SupportsRepositoryOption(options, item.ItemType))
                {
                    this.rows.Add(new AvailableRepositoryItem(item, applied.Contains("," + item.Key + ",")));
                }
            }

            if (this.popup == null)
            {
                this.popup = new AvailableRepositoryItemsPopup(this.CommandButton);
                this.popup.PopupClosed += this.OnPopupClosed;
            }

            this.popup.GridViewControl.DataSource = this.rows;
            this.popup.ShowPopup(this.CommandButton.ControlBoundingRectangle);
        }

        private void OnPopupClosed(object sender, RadPopupClosedEventArgs args)
        {
            VsbViewSelection selection = VSBApplication.Instance.ViewSelection;
            // Associations are read again at close, so the comparison uses the state as it is now
            // rather than the snapshot taken at the click.
            string applied = "," + (this.state.GetAssociatedRepositoryItems(selection) ?? string.Empty) + ",";
            List<StyleRepository> added = new List<StyleRepository>();
            List<StyleRepository> removed = new List<StyleRepository>();
            foreach (AvailableRepositoryItem row in this.rows)
            {
                // Only rows whose check mark differs from the current association produce a
                // change; unchanged rows are ignored.
                bool wasApplied = applied.Contains("," + row.Item.Key + ",");
                if (row.IsSelected && !wasApplied)
                {
                    added.Add(row.Item.RepositoryItem);
                }
                else if (!row.IsSelected && wasApplied)
                {
                    removed.Add(row.Item.RepositoryItem);
                }
            }

            // Additions are sent before removals, each through its own Send call.
            this.Send(MessageIds.ADD_REPOSITORY_ASSOCIATION_MESSAGE_ID, added);
            this.Send(MessageIds.REMOVE_REPOSITORY_ASSOCIATION_MESSAGE_ID, removed);
        }

        private void Send(int messageId, List<StyleRepository> items)
        {
            // An empty list records no history action and dispatches nothing.
            if (items.Count == 0)
            {
                return;
            }

            // One history action holds the state and the whole list. Each item is then dispatched
            // in its own message, with the state as the third argument.
            VSBApplication.Instance.HistoryService.RecordAction(new RepositoryAssociationBatchHistoryAction(
                new VsbMessage(messageId, new object[] { this.state, items }, this)));
            foreach (StyleRepository item in items)
            {
                VSBApplication.Instance.DispatchMessage(new VsbMessage(messageId, item, this.state));
            }

            // The state's preview cache is reset after all dispatches, so its preview is rebuilt
            // with the changed associations.
            this.state.ResetPreviewCache(true);
        }
    }
}
