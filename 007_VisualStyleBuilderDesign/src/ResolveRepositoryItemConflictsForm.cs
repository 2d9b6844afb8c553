/*
 * Shows style repository items whose keys clash with an existing repository, lets the user rename
 * their keys in a grid, and on OK moves every item that no longer conflicts from the conflicting
 * list into the repository list. The constructor wraps each incoming item in a
 * ConflictingRepositoryItem with a preview image and binds the wrappers to the grid. Key edits are
 * checked against the other rows before they are accepted. After each committed value change, the
 * resolved list is rebuilt and the action radios are enabled only while some row still conflicts.
 * Callers read ConflictResolvingAction and ConflictingItems after the dialog closes.
 */
namespace VisualStyleBuilder.Design
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Enumerations;
    using Telerik.WinControls.UI;
    using VisualStyleBuilder.Design;

    public partial class ResolveRepositoryItemConflictsForm : RadForm
    {
        #region Fields

        /// <summary>
        /// Caller-owned list kept by reference; the OK handler removes resolved items from it, so
        /// the caller sees the shortened list through ConflictingItems.
        /// </summary>
        private List<StyleRepository> conflictingItems;

        /// <summary>
        /// Rebuilt from scratch after each cell value change; holds the underlying repository items
        /// of rows whose wrapper reports no conflict.
        /// </summary>
        private List<StyleRepository> resolvedConflicts;

        /// <summary>
        /// Caller-owned destination list; resolved items are appended to it on OK.
        /// </summary>
        private List<StyleRepository> conflictingRepository;  

        #endregion

        #region Instance Constructors

        /// <summary>
        /// Leaves the grid unbound and conflictingRepository unset; the grid handlers and the OK
        /// handler read the grid's data source and these lists, which only the other constructor
        /// fills.
        /// </summary>
        public ResolveRepositoryItemConflictsForm()
        {
            this.InitializeComponent();

            this.conflictingItems = new List<StyleRepository>();
            this.resolvedConflicts = new List<StyleRepository>();
        }

        public ResolveRepositoryItemConflictsForm(List<StyleRepository> conflictingRepository, List<StyleRepository> conflictingItems)
        {
            // Must run before BindGrid, which configures the grid that InitializeComponent
            // creates.
            this.InitializeComponent();

            this.conflictingItems = conflictingItems;
            this.conflictingRepository = conflictingRepository;

            this.resolvedConflicts = new List<StyleRepository>();
            this.BindGrid();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only the middle radio maps to OverwriteConflictingItems; the skip radio and the
        /// override-all radio both yield SkipConflictingItems.
        /// </summary>
        public StylesheetHelper.ConflictResolvingAction ConflictResolvingAction
        {
            get
            {
                return this.radioOverrideDestinationConflicting.ToggleState == ToggleState.On
                    ? StylesheetHelper.ConflictResolvingAction.OverwriteConflictingItems
                    : StylesheetHelper.ConflictResolvingAction.SkipConflictingItems;
            }
        }

        public List<StyleRepository> ConflictingItems
        {
            get
            {
                return this.conflictingItems;
            }
        } 

        #endregion

        #region Methods

        /// <summary>
        /// Rows are compared by reference on their wrapped Item, so the row being renamed is
        /// excluded and keeping its own key passes. Example: rows A with key "btn" and B with key
        /// "lbl"; renaming B to "btn" returns false, renaming A to "btn" returns true.
        /// </summary>
        private bool ValidateItemKeyForInternalConflict(ConflictingRepositoryItem itemToRename, string newKey)
        {
            var itemsToCheck = (BindingList<ConflictingRepositoryItem>)this.gridConflicts.DataSource;
            foreach (var item in itemsToCheck)
            {
                if (((object)item.Item != (object)itemToRename.Item) && (newKey == item.RepositoryItemKey))
                {
                    return false;
                }
            }
            
            return true;
        }

        private void UpdateResolvedConflictsList()
        {
            // Cleared first so a row that becomes conflicting again drops out of the list.
            this.resolvedConflicts.Clear();

            var itemsToCheck = (BindingList<ConflictingRepositoryItem>)this.gridConflicts.DataSource; ;
            foreach (var item in itemsToCheck)
            {
                if (!item.IsConflicting)
                {
                    this.resolvedConflicts.Add(item.Item.RepositoryItem);
                }
            }
        }

        private void EvaluateActionRadiosAvailability()
        {
            // Stops at the first conflicting row; once every row is resolved, all three radios are
            // disabled.
            bool unresolvedConflictsExist = false;
            var itemsToCheck = (BindingList<ConflictingRepositoryItem>)this.gridConflicts.DataSource; ;
            foreach (var item in itemsToCheck)
            {
                if (item.IsConflicting)
                {
                    unresolvedConflictsExist = true;
                    break;
                }
            }

            this.radioOverrideAll.Enabled = this.radioOverrideDestinationConflicting.Enabled = this.radioSkipConflictingItems.Enabled = unresolvedConflictsExist;
        }

        /// <summary>
        /// Columns are looked up by name, so they exist only after the DataSource assignment below.
        /// </summary>
        private void BindGrid()
        {
            var conflictingItems = new BindingList<ConflictingRepositoryItem>();
            foreach (StyleRepository repositoryItem in this.conflictingItems)
            {
                var conflictingItem = new ConflictingRepositoryItem(this.conflictingRepository,
                    RepositoryItemViewModelFactory.CreateRepositoryItemModel(repositoryItem));
                conflictingItem.ItemPreview = PreviewHelper.GetPreviewImageForRepositoryItem(repositoryItem, VsbConstants.BoundsConstants.DefaultPreviewSize);
                conflictingItems.Add(conflictingItem);
            }

            // Resets the table element before the new data source replaces the rows.
            this.gridConflicts.TableElement.Update(GridUINotifyAction.SafeReset);

            this.gridConflicts.DataSource = conflictingItems;
            this.gridConflicts.Columns["ItemName"].ReadOnly = true;

            this.gridConflicts.Columns["IsSelected"].IsVisible = false;
            this.gridConflicts.Columns["ItemName"].IsVisible = false;

            this.gridConflicts.Columns["ItemPreview"].MinWidth = 36;
            this.gridConflicts.Columns["ItemPreview"].MaxWidth = 36;

            this.gridConflicts.Columns["DestinationItemPreview"].MinWidth = 36;
            this.gridConflicts.Columns["DestinationItemPreview"].MaxWidth = 36;

            // Done in this order, the destination preview lands second to last and the item
            // preview is then moved to the end, so the two previews become the final two columns.
            gridConflicts.Columns.Move(this.gridConflicts.Columns["DestinationItemPreview"].Index, this.gridConflicts.Columns.Count - 2);
            gridConflicts.Columns.Move(this.gridConflicts.Columns["ItemPreview"].Index, this.gridConflicts.Columns.Count - 1);

            this.gridConflicts.TableElement.RowHeight = 35;

            this.gridConflicts.CellFormatting += new CellFormattingEventHandler(this.gridConflicts_CellFormatting);
        }

        /// <summary>
        /// Styles only the RepositoryItemKey cells: local fore colour and font are reset for
        /// resolved rows so reused cell elements do not keep the red or bold styling.
        /// </summary>
        private void gridConflicts_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridDataCellElement)
            {
                GridViewDataColumn column = e.CellElement.ColumnInfo as GridViewDataColumn;
                if (column.Name == "RepositoryItemKey")
                {
                    ConflictingRepositoryItem dataBoundItem = e.CellElement.RowInfo.DataBoundItem as ConflictingRepositoryItem;
                    if (dataBoundItem.IsConflicting)
                    {
                        e.CellElement.ForeColor = Color.Red;
                        // Checks the row's ItemName, not its current key, against the keys of the
                        // other rows; a clash adds bold on top of the red colour.
                        if (!this.ValidateItemKeyForInternalConflict(dataBoundItem, dataBoundItem.ItemName))
                        {
                            e.CellElement.Font = new Font(e.CellElement.Font, FontStyle.Bold);
                        }
                        else
                        {
                            e.CellElement.ResetValue(VisualElement.FontProperty, Telerik.WinControls.ValueResetFlags.Local);
                        }
                    }
                    else
                    {
                        e.CellElement.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
                        e.CellElement.ResetValue(Telerik.WinControls.VisualElement.FontProperty, Telerik.WinControls.ValueResetFlags.Local);
                    }
                }
            }
        }

        private void OnGridConflictingItems_ValueChanged(object sender, GridViewCellEventArgs e)
        {
            // Only a change raised by a data cell triggers the recomputation.
            if (sender is GridDataCellElement)
            {
                this.UpdateResolvedConflictsList();
                this.EvaluateActionRadiosAvailability();
            }
        }

        private void OnGridConflictingItems_CellValidating(object sender, CellValidatingEventArgs e)
        {
            // Runs only while a cell is being edited; cancelling keeps the editor open with the
            // rejected value and shows an error.
            if (gridConflicts.IsInEditMode)
            {
                e.Cancel = !this.ValidateItemKeyForInternalConflict((e.Row.DataBoundItem as ConflictingRepositoryItem), e.Value.ToString());
                if (e.Cancel)
                {
                    VSBApplication.Instance.ShowMessageBox("There is already an item with the same key in the conflicting items collection",
                        "Conflicting Key", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// The duplicate-key scan runs only when the override-destination radio is chosen, because
        /// neither of the other two is on.
        /// </summary>
        private void btnResolve_Click(object sender, EventArgs e)
        {
            if (this.radioOverrideAll.ToggleState != ToggleState.On &&
                this.radioSkipConflictingItems.ToggleState != ToggleState.On)
            {
                bool noInternalConflictsExist = true;
                var itemsToCheck = (BindingList<ConflictingRepositoryItem>)this.gridConflicts.DataSource; ;
                foreach (var item in itemsToCheck)
                {
                    if (!this.ValidateItemKeyForInternalConflict(item, item.RepositoryItemKey))
                    {
                        noInternalConflictsExist = false;

                        VSBApplication.Instance.ShowMessageBox("There are conflicting items with the same key. Please, provide unique keys for conflicting items.",
                       "Conflicting Keys", MessageBoxButtons.OK, RadMessageIcon.Error);
                        // One message is enough; the first duplicate found aborts the scan and the
                        // dialog stays open.
                        break;
                    }
                }

                if (!noInternalConflictsExist)
                {
                    return;
                }
            }

            // Uses the list as it stood after the last committed cell change; rows resolved in
            // that way move from the conflicting list to the repository list.
            foreach (StyleRepository resolvedItem in this.resolvedConflicts)
            {
                this.conflictingItems.Remove(resolvedItem);
                this.conflictingRepository.Add(resolvedItem);
            }

            // Setting DialogResult closes a form shown modally and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
