/*
 * Supplies a style builder with a live grid preview and a tree of metadata nodes that point at the
 * grid's visual elements, so those elements can be picked and styled. CreatePreviewControl builds
 * the sample grid and hooks its events. RegisterChildInfos sets up grouping and summary rows and
 * then builds the default and column chooser metadata, which read exactly those groups and rows.
 * Action items switch between normal, grouping and paging, hierarchy and self-reference views. The
 * fields currentView, selfReferenceRelation and pinnedStatus carry state between these actions,
 * and ResetControlState returns the view state to normal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbGridMetadata : VsbGenericControlMetadata<RadGridView>
    {
        /// <summary>
        /// View ids stored in currentView; each Init handler compares currentView with one of them
        /// to disable the action for the view already on screen.
        /// </summary>
        private const int NORMAL_VIEW = 1;
        private const int GROUPING_AND_PAGING_VIEW = 2;
        private const int HIERARCHY_VIEW = 3;
        private const int SELF_REFERENCE_VIEW = 4;

        /// <summary>
        /// Starts at NORMAL_VIEW and is set back to it by ResetControlState, so all three view
        /// actions are enabled until a view is switched.
        /// </summary>
        private int currentView = NORMAL_VIEW;
        /// <summary>
        /// Non-null only after SwitchToSelfReferenceView; the instance is kept so
        /// ResetSelfReferenceView can remove the same relation from grid.Relations.
        /// </summary>
        private GridViewRelation selfReferenceRelation;
        /// <summary>
        /// Double-click pin cycle, 0 = nothing pinned, 1 = first half pinned, 2 = second half
        /// pinned; grid_DoubleClick moves 0 to 1 to 2 and back to 0.
        /// </summary>
        private int pinnedStatus;

        public VsbGridMetadata()
            : base("RadGridView")
        {
            // Each action item gets the handler that performs it and, optionally, a second
            // handler; the second handlers in this class only set UIProperties.IsEnabled or
            // IsChecked from the current state.
            this.AddActionItem("Show Grouping and Paging View",
                new EventHandler<MetadataActionEventArgs>(this.SwitchToGroupingAndPagingView),
                new EventHandler<MetadataActionEventArgs>(this.InitGroupingView));

            this.AddActionItem("Show Hierarchy View",
                new EventHandler<MetadataActionEventArgs>(this.SwitchToHierarchyView),
                new EventHandler<MetadataActionEventArgs>(this.InitHierarchyView));

            this.AddActionItem("Show Self-Reference View",
                new EventHandler<MetadataActionEventArgs>(this.SwitchToSelfReferenceView),
                new EventHandler<MetadataActionEventArgs>(this.InitSelfReferenceView));

            this.AddActionItem("Show Column Chooser",
                new EventHandler<MetadataActionEventArgs>(this.ShowColumnChooser),
                null);

            this.AddActionItem("Change Selection Mode",
                new EventHandler<MetadataActionEventArgs>(this.ChangeSelectionMode),
                null);

            this.AddActionItem("Show Waiting Element",
                new EventHandler<MetadataActionEventArgs>(this.ShowAIWaitingElement),
                new EventHandler<MetadataActionEventArgs>(this.InitAIWaitingElementAction));
        }

        /// <summary>
        /// Toggles between the two modes; any mode other than FullRowSelect, including CellSelect,
        /// goes to FullRowSelect.
        /// </summary>
        private void ChangeSelectionMode(object sender, EventArgs args)
        {
            RadGridView grid = (RadGridView)this.PreviewControl;
            if (grid.SelectionMode == GridViewSelectionMode.FullRowSelect)
            {
                grid.SelectionMode = GridViewSelectionMode.CellSelect;
            }
            else
            {
                grid.SelectionMode = GridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>
        /// The two hidden columns get a property-changing handler that cancels visibility changes,
        /// and the column chooser entry is removed from header context menus by
        /// OnGridView_ContextMenuOpening.
        /// </summary>
        protected override RadGridView CreatePreviewControl()
        {
            RadGridView grid = VsbSampleControlFactory.CreateGrid();
            grid.DoubleClick += this.grid_DoubleClick;
            grid.Columns["HiddenColumn1"].RadPropertyChanging += this.OnHiddenColumn_PropertyChanging;
            grid.Columns["HiddenColumn2"].RadPropertyChanging += this.OnHiddenColumn_PropertyChanging;
            grid.GridViewElement.GetService<RadDragDropService>();

            grid.ContextMenuOpening += this.OnGridView_ContextMenuOpening;
            // The AI elements are set up on every new preview grid; CreateDefaultRegistrations
            // calls the same method again on the typed preview control.
            this.InitializeAIPreviewElements(grid);
            return grid;
        }

        /// <summary>
        /// Returns silently on a null grid, so it can be called before a preview control exists.
        /// </summary>
        private void InitializeAIPreviewElements(RadGridView grid)
        {
            if (grid == null)
            {
                return;
            }

            // The element tree is loaded first so GridViewElement and its prompt input element
            // exist before they are read.
            grid.LoadElementTree();
            grid.GridViewElement.IsAIEnabled = true;

            PromptInputElement promptInput = grid.GridViewElement.PromptInputElement;
            // The sample prompt is added only when the list is empty, so repeated calls on the
            // same grid do not add duplicate entries.
            if (promptInput.RecentPrompts.Count == 0)
            {
                promptInput.RecentPrompts.Add("VSB AI Preview");
            }

            GridAIWaitingElement waitingElement = this.GetGridAIWaitingElement(grid);
            if (waitingElement != null)
            {
                // The waiting element starts collapsed; ShowAIWaitingElement makes it visible on
                // demand.
                waitingElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns null when there is no grid or no GridViewElement; otherwise the element comes
        /// from EnsureGridWaitingElement, and callers treat null as not ready.
        /// </summary>
        private GridAIWaitingElement GetGridAIWaitingElement(RadGridView grid)
        {
            if (grid == null || grid.GridViewElement == null)
            {
                return null;
            }

            return grid.GridViewElement.EnsureGridWaitingElement();
        }

        /// <summary>
        /// Every double-click first unpins all columns, then pins one half depending on
        /// pinnedStatus.
        /// </summary>
        private void grid_DoubleClick(object sender, EventArgs e)
        {
            RadGridView grid = this.PreviewControl as RadGridView;

            foreach (GridViewDataColumn col in grid.Columns)
            {
                col.IsPinned = false;
            }

            // The third click in the cycle only unpins and resets the state to 0.
            if (this.pinnedStatus == 2)
            {
                this.pinnedStatus = 0;
                return;
            }

            int start, end;

            // Worked example with 7 columns: the first click pins indexes 0 to 3 (7 / 2 = 3), the
            // second pins 4 to 6, the third unpins all. With 8 columns the halves are 0 to 4 and 5
            // to 7.
            if (this.pinnedStatus == 0)
            {
                start = 0;
                end = grid.Columns.Count / 2;
                this.pinnedStatus = 1;
            }
            else
            {
                start = grid.Columns.Count / 2 + 1;
                end = grid.Columns.Count - 1;
                this.pinnedStatus = 2;
            }

            for (int i = start; i <= end; i++)
            {
                grid.Columns[i].IsPinned = true;
            }
        }

        /// <summary>
        /// The two group levels and the top summary row set here are read back by
        /// CreateDefaultMetadata through Groups[0].Groups[0] and TopSummaryRows[0], so they must be
        /// in place before the metadata is built.
        /// </summary>
        protected override void RegisterChildInfos(RadGridView grid)
        {
            // Clearing before adding keeps repeated registrations from stacking extra group levels
            // or summary rows.
            grid.MasterTemplate.GroupDescriptors.Clear();
            grid.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor("Bool"));
            grid.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor("SecondGroupColumn"));

            grid.MasterTemplate.SummaryRowsBottom.Clear();
            grid.MasterTemplate.SummaryRowsTop.Clear();
            GridViewSummaryRowItem item = new GridViewSummaryRowItem();
            item.Add(new GridViewSummaryItem("DateTime", "Min date: {0:dd/MM/yyyy};", GridAggregateFunction.Min));
            grid.MasterTemplate.SummaryRowsBottom.Add(item);

            GridViewSummaryRowItem newRow = new GridViewSummaryRowItem();
            newRow.Add(new GridViewSummaryItem("DateTime", "Max date: {0:dd/MM/yyyy};", GridAggregateFunction.Max));
            grid.MasterTemplate.SummaryRowsTop.Add(newRow);

            // The element tree is loaded and the table laid out so the row and cell elements
            // fetched through GetRowElement are available to the metadata builders below.
            grid.LoadElementTree();
            grid.TableElement.UpdateLayout();
            this.AddChildMetadata(this.CreateDefaultMetadata(grid));
            this.AddChildMetadata(this.CreateColumnChooserMetadata(grid));
        }

        /// <summary>
        /// Metadata tree built here: ColumnChooser root, then MainElement, which holds
        /// ElementsStackLayout and ColumnChooserItem, and the item holds its stack element.
        /// </summary>
        private VsbItemMetadata CreateColumnChooserMetadata(RadGridView grid)
        {
            // The column chooser control is loaded first so its RootElement has children to index.
            grid.ColumnChooser.ColumnChooserControl.LoadElementTree();

            var ccControl = (ColumnChooserControl)grid.ColumnChooser.ColumnChooserControl;
            var rootElement = ccControl.RootElement;

            VsbItemMetadata ccMetadata = new VsbItemMetadata(rootElement);
            ccMetadata.DisplayText = "ColumnChooser";
            // Assumes the chooser's first root child is its ColumnChooserElement; a different
            // child gives a null element and fails on the next accesses.
            ColumnChooserElement mainElement = rootElement.Children[0] as ColumnChooserElement;

            VsbItemMetadata mainElementMetadata = new VsbItemMetadata(mainElement);
            mainElementMetadata.DisplayText = "MainElement";

            VsbElementMetadata holderMetadata = new VsbElementMetadata(mainElement.ElementsHolder);
            holderMetadata.DisplayText = "ElementsStackLayout";
            mainElementMetadata.AddChildMetadata(holderMetadata);

            ccMetadata.AddChildMetadata(mainElementMetadata);

            // Uses the first item in the elements holder, so the chooser must list at least one
            // column when this runs.
            ColumnChooserItem itemElement = mainElement.ElementsHolder.Children[0] as ColumnChooserItem;
            VsbItemMetadata itemElementMetadata = new VsbItemMetadata(itemElement);
            itemElementMetadata.DisplayText = "ColumnChooserItem";
            mainElementMetadata.AddChildMetadata(itemElementMetadata);

            var stackElementMetadata = new VsbElementMetadata(itemElement.StackElement);
            itemElementMetadata.AddChildMetadata(stackElementMetadata);

            return ccMetadata;
        }

        /// <summary>
        /// Disables the action while its view is already shown; the same pattern repeats for the
        /// hierarchy and self-reference actions.
        /// </summary>
        private void InitGroupingView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(this.currentView == GROUPING_AND_PAGING_VIEW);
        }

        private void InitHierarchyView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(this.currentView == HIERARCHY_VIEW);
        }

        private void InitSelfReferenceView(object sender, MetadataActionEventArgs args)
        {
            args.UIProperties.IsEnabled = !(this.currentView == SELF_REFERENCE_VIEW);
        }

        /// <summary>
        /// The item is always enabled; it is shown checked only when the waiting element exists and
        /// is currently visible.
        /// </summary>
        private void InitAIWaitingElementAction(object sender, MetadataActionEventArgs args)
        {
            var grid = this.TypedPreviewControl;
            var waitingElement = this.GetGridAIWaitingElement(grid);
            bool isReady = waitingElement != null;
            args.UIProperties.IsEnabled = true;
            args.UIProperties.IsChecked = isReady && waitingElement.Visibility == ElementVisibility.Visible;
        }

        private void ShowColumnChooser(object sender, EventArgs args)
        {
            this.TypedPreviewControl.ShowColumnChooser();
        }

        /// <summary>
        /// Toggles the waiting element: visible becomes collapsed and anything else becomes
        /// visible, and the check mark follows the new state.
        /// </summary>
        private void ShowAIWaitingElement(object sender, MetadataActionEventArgs args)
        {
            var grid = this.TypedPreviewControl;
            var waitingElement = this.GetGridAIWaitingElement(grid);
            if (waitingElement == null)
            {
                args.UIProperties.IsChecked = false;
                return;
            }

            bool isVisible = true;
            if (waitingElement.Visibility == ElementVisibility.Visible)
            {
                isVisible = false;
            }

            waitingElement.Visibility = isVisible ? ElementVisibility.Visible : ElementVisibility.Collapsed;
            args.UIProperties.IsChecked = isVisible;
        }

        /// <summary>
        /// Points a relation from the master template back to itself, linking each row's ParentID
        /// to another row's ID so rows nest under their parent.
        /// </summary>
        private void SwitchToSelfReferenceView(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            RadGridView grid = (RadGridView)this.PreviewControl;
            // Grouping and paging are turned off so the self-referencing rows show as a tree
            // instead of inside groups or pages.
            grid.MasterTemplate.GroupDescriptors.Clear();
            grid.MasterTemplate.EnablePaging = false;
            this.selfReferenceRelation = new GridViewRelation(grid.MasterTemplate);
            this.selfReferenceRelation.ChildTemplate = grid.MasterTemplate;
            this.selfReferenceRelation.ParentColumnNames.Add("ID");
            this.selfReferenceRelation.ChildColumnNames.Add("ParentID");
            grid.Relations.Add(this.selfReferenceRelation);
            // The first row is expanded and the layout updated so its expander and child rows have
            // elements before CreateSelfReferenceMetadata reads the first cell.
            grid.MasterTemplate.Rows[0].IsExpanded = true;
            grid.TableElement.UpdateLayout();
            this.AddChildMetadata(this.CreateSelfReferenceMetadata(grid));
            this.currentView = SELF_REFERENCE_VIEW;
        }

        /// <summary>
        /// A leftover self-reference relation is removed first, then grouping and paging are turned
        /// off so the hierarchy rows show directly.
        /// </summary>
        private void SwitchToHierarchyView(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            RadGridView grid = (RadGridView)this.PreviewControl;
            this.ResetSelfReferenceView(grid);
            grid.MasterTemplate.GroupDescriptors.Clear();
            grid.MasterTemplate.EnablePaging = false;
            // Expanding the first row and updating the layout lets CreateHierarchyMetadata fetch
            // the element of that row's child row.
            grid.MasterTemplate.Rows[0].IsExpanded = true;
            grid.TableElement.UpdateLayout();
            this.AddChildMetadata(this.CreateHierarchyMetadata(grid));
            this.currentView = HIERARCHY_VIEW;
        }

        /// <summary>
        /// CreateDefaultControlMetadataTree runs before any view-specific metadata is added, here
        /// the group panel and the paging panel nodes.
        /// </summary>
        private void SwitchToGroupingAndPagingView(object sender, MetadataActionEventArgs metadata)
        {
            this.CreateDefaultControlMetadataTree();
            RadGridView grid = (RadGridView)this.PreviewControl;
            this.ResetSelfReferenceView(grid);
            grid.MasterTemplate.GroupDescriptors.Clear();
            // The first descriptor is built from this expression string and the second groups on
            // Bool, so groups nest two levels deep.
            grid.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor("Decimal, DateTime"));
            grid.MasterTemplate.GroupDescriptors.Add(new GroupDescriptor("Bool"));
            grid.MasterTemplate.EnablePaging = true;
            // Paging is switched on with three rows per page.
            grid.MasterTemplate.PageSize = 3;
            this.AddChildMetadata(this.CreateGroupingMetadata(grid));
            this.AddChildMetadata(this.CreatePagingMetadata(grid));
            this.currentView = GROUPING_AND_PAGING_VIEW;
        }

        /// <summary>
        /// Does nothing when no self-reference relation is active; otherwise it removes it,
        /// refreshes the master template so rows stop nesting, and clears the field so a later call
        /// is a no-op.
        /// </summary>
        private void ResetSelfReferenceView(RadGridView grid)
        {
            if (this.selfReferenceRelation != null)
            {
                grid.Relations.Remove(this.selfReferenceRelation);
                grid.MasterTemplate.Refresh();
                this.selfReferenceRelation = null;
            }
        }

        protected internal override void OnMetadataDeselected()
        {
            base.OnMetadataDeselected();
            // The column chooser is a separate window, so it is hidden explicitly when this
            // metadata loses selection.
            this.TypedPreviewControl.ColumnChooser.Hide();
        }

        /// <summary>
        /// Adds one new group that registers the column chooser root element and the
        /// ColumnChooserElement default type, and appends grid table and group panel registrations
        /// to the first existing group.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup group = new StyleGroup();
            group.Registrations.Add(
                new StyleRegistration(
                    BuilderRegistrationType.BuildTime.ToString(),
                    typeof(RootRadElement).FullName,
                    typeof(ColumnChooserControl).FullName,
                    string.Empty,
                    string.Empty));

            // Index 0 must already exist, which depends on base.CreateDefaultRegistrations having
            // filled StyleBuilderRegistrations before this line.
            this.StyleBuilderRegistrations[0].Registrations.Add(
                new StyleRegistration(
                    BuilderRegistrationType.BuildTime.ToString(),
                    typeof(GridTableElement).FullName,
                    typeof(RadGridView).FullName,
                    string.Empty,
                    string.Empty));

            this.StyleBuilderRegistrations[0].Registrations.Add(
                new StyleRegistration(
                    BuilderRegistrationType.BuildTime.ToString(),
                    typeof(GroupPanelElement).FullName,
                    typeof(RadGridView).FullName,
                    string.Empty,
                    string.Empty));

            this.InitializeAIPreviewElements(this.TypedPreviewControl);

            StyleRegistration columnChooserBuildReg = new StyleRegistration();
            columnChooserBuildReg.RegistrationType = BuilderRegistrationType.ElementTypeDefault.ToString();
            columnChooserBuildReg.ElementType = typeof(ColumnChooserElement).FullName;
            group.Registrations.Add(columnChooserBuildReg);

            // The column chooser group is added only after both of its registrations are in it.
            this.AddStyleBuilderRegistration(group);
        }

        /// <summary>
        /// The column chooser control does not sit under the grid's element tree, so lookups for
        /// its type name return it directly; all other names go to the base lookup.
        /// </summary>
        public override Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            if (typeName == typeof(ColumnChooserControl).FullName)
            {
                return this.TypedPreviewControl.ColumnChooser.ColumnChooserControl;
            }

            return base.GetTreeHandlerByTypeRecursively(typeName);
        }

        /// <summary>
        /// Table layout is suspended while both the column chooser root and the grid are reset,
        /// then resumed with a full layout pass once.
        /// </summary>
        public override void ResetPreviewControlStyleSettings()
        {
            this.TypedPreviewControl.TableElement.SuspendLayout();
            this.TypedPreviewControl.ColumnChooser.ColumnChooserControl.RootElement.ResetStyleSettings(true);
            base.ResetPreviewControlStyleSettings();
            this.TypedPreviewControl.TableElement.ResumeLayout(true);
        }

        /// <summary>
        /// The self-reference relation is removed before the base reset runs, and currentView goes
        /// back to normal so all view actions are enabled again.
        /// </summary>
        protected override void ResetControlState(object sender, MetadataActionEventArgs e)
        {
            var grid = (RadGridView)this.PreviewControl;
            this.ResetSelfReferenceView(grid);
            base.ResetControlState(sender, e);
            this.currentView = NORMAL_VIEW;
        }

        /// <summary>
        /// The first data cell of the first row is used because the self-reference view shows the
        /// expander there; the cast gives null if that cell is not a data cell.
        /// </summary>
        private VsbElementMetadata CreateSelfReferenceMetadata(RadGridView grid)
        {
            grid.EnableAlternatingRowColor = true;
            grid.AllowColumnReorder = true;
            grid.MultiSelect = true;
            GridDataCellElement cellElement = grid.TableElement.GetCellElement(grid.Rows[0], grid.Columns[0]) as GridDataCellElement;
            var expanderElementMetadata = new VsbItemMetadata(cellElement.ExpanderItem);
            return expanderElementMetadata;
        }

        /// <summary>
        /// Builds the GridViewElement node with the table node under it, then adds the rows view,
        /// the header, filtering, new-row and search rows, a summary row, a group row, a data row
        /// and a merge cell.
        /// </summary>
        private VsbItemMetadata CreateDefaultMetadata(RadGridView grid)
        {
            grid.EnableAlternatingRowColor = true;
            grid.AllowColumnReorder = true;
            grid.MultiSelect = true;
            VsbItemMetadata data = new VsbItemMetadata(grid.GridViewElement);
            VsbItemMetadata tableMetadata = new VsbItemMetadata(grid.TableElement);
            data.AddChildMetadata(tableMetadata);

            var rowsViewElementMetadata = new VsbElementMetadata(grid.TableElement.ViewElement);
            tableMetadata.AddChildMetadata(rowsViewElementMetadata);

            tableMetadata.AddChildMetadata(this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.MasterView.TableHeaderRow)));
            tableMetadata.AddChildMetadata(this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.MasterView.TableFilteringRow)));
            tableMetadata.AddChildMetadata(this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.MasterView.TableAddNewRow)));
            tableMetadata.AddChildMetadata(this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.MasterView.TableSearchRow)));

            // Depends on RegisterChildInfos: Groups[0].Groups[0] exists because of the two group
            // descriptors, and TopSummaryRows[0] exists because of the top summary row.
            tableMetadata.AddChildMetadata(this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.Groups[0].Groups[0].GroupRow.TopSummaryRows[0])));
            tableMetadata.AddChildMetadata(this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.Groups[0].Groups[0].GroupRow)));
            // The first item of the nested group is cast to a data row so one ordinary data row
            // element is captured.
            VsbItemMetadata rowMetadata = this.CreateRowMetadata(grid.TableElement.GetRowElement(grid.Groups[0].Groups[0].GetItems()[0] as GridViewDataRowInfo));
            tableMetadata.AddChildMetadata(rowMetadata);
            // Assumes at least one merge cell element is present in the rows view; its theme role
            // becomes the node's display text.
            var mergeCell = grid.TableElement.ViewElement.MergeCellsContainer.Children[0] as GridMergeCellElement;
            var mergeCellMetadata = new VsbGridCellItemMetadata(mergeCell);
            mergeCellMetadata.DisplayText = mergeCell.ThemeRole;
            tableMetadata.AddChildMetadata(mergeCellMetadata);
            return data;
        }

        private VsbItemMetadata CreateGroupingMetadata(RadGridView grid)
        {
            grid.EnableAlternatingRowColor = true;
            grid.AllowColumnReorder = true;
            grid.MultiSelect = true;
            // Fixed child positions in the element tree select the group panel, its link element,
            // the group element and the first group field; a change in that element layout breaks
            // these casts.
            GroupPanelElement groupPanel = (GroupPanelElement)grid.GridViewElement.Children[0].Children[1];
            VsbItemMetadata groupPaneMetadata = new VsbItemMetadata(groupPanel);
            groupPaneMetadata.AddChildMetadata(new VsbItemMetadata((GroupLinkElement)groupPanel.PanelContainer.Children[0].Children[2]));
            groupPaneMetadata.AddChildMetadata(new VsbItemMetadata((GroupElement)groupPanel.PanelContainer.Children[0].Children[0]));

            // The first field inside the first group element holds a remove button and an arrow,
            // and both are added under the field's node.
            GroupFieldElement field = (GroupFieldElement)groupPanel.PanelContainer.Children[0].Children[0].Children[0].Children[0];
            VsbItemMetadata fieldMetadata = new VsbItemMetadata(field);
            fieldMetadata.AddChildMetadata(new VsbButtonElementMetadata(field.RemoveButton));
            var dragDropButton = new VsbElementMetadata(field.Arrow);
            fieldMetadata.AddChildMetadata(dragDropButton);
            groupPaneMetadata.AddChildMetadata(fieldMetadata);
            return groupPaneMetadata;
        }

        /// <summary>
        /// The paging panel is captured only after SwitchToGroupingAndPagingView turns paging on.
        /// </summary>
        private VsbItemMetadata CreatePagingMetadata(RadGridView grid)
        {
            grid.EnableAlternatingRowColor = true;
            grid.AllowColumnReorder = true;
            grid.MultiSelect = true;
            return new VsbItemMetadata(grid.GridViewElement.PagingPanelElement);
        }

        private VsbItemMetadata CreateHierarchyMetadata(RadGridView grid)
        {
            grid.EnableAlternatingRowColor = true;
            grid.AllowColumnReorder = true;
            grid.MultiSelect = true;
            // The first row must be a hierarchy row, and its child row is the row whose element is
            // described.
            GridRowElement parent = grid.TableElement.GetRowElement(((GridViewHierarchyRowInfo)grid.Rows[0]).ChildRow);
            return this.CreateRowMetadata(parent);
        }

        /// <summary>
        /// Adds one child node per distinct cell ThemeRole in the row, so cells sharing a role are
        /// styled through the first such cell only.
        /// </summary>
        private VsbItemMetadata CreateRowMetadata(GridRowElement rowElement)
        {
            VsbItemMetadata rowMetadata = new VsbItemMetadata(rowElement);
            // Only the keys are used; each key is the ThemeRole already added, and the stored
            // value is unused.
            Dictionary<string, int> visited = new Dictionary<string, int>();
            foreach (GridCellElement cell in rowElement.VisualCells)
            {
                // Example: a header row with five header cells of one role and one cell of another
                // role gets two header nodes.
                if (!visited.ContainsKey(cell.ThemeRole))
                {
                    // The type checks run in order and the first match wins; a cell matching none
                    // of them gets a generic VsbGridCellItemMetadata node.
                    if (cell is GridGroupExpanderCellElement)
                    {
                        var expanderCell = cell as GridGroupExpanderCellElement;
                        var expanderCellMetadata = new VsbItemMetadata(cell);
                        expanderCellMetadata.DisplayText = cell.ThemeRole;
                        rowMetadata.AddChildMetadata(expanderCellMetadata);
                        visited.Add(cell.ThemeRole, 1);
                        expanderCellMetadata.AddChildMetadata(new VsbItemMetadata(expanderCell.Expander));
                    }
                    else if (cell is GridFilterCellElement)
                    {
                        var filterCell = cell as GridFilterCellElement;
                        var filterCellMetadata = new VsbItemMetadata(cell);
                        filterCellMetadata.DisplayText = cell.ThemeRole;
                        rowMetadata.AddChildMetadata(filterCellMetadata);
                        visited.Add(cell.ThemeRole, 1);
                        filterCellMetadata.AddChildMetadata(new VsbButtonElementMetadata(filterCell.FilterButton));

                        var filterOperatorMetadata = new VsbElementMetadata(filterCell.FilterOperatorText);
                        // The operator text node is allowed child selectors, like the header sort
                        // arrow below.
                        filterOperatorMetadata.CanHaveChildSelector = true;
                        filterCellMetadata.AddChildMetadata(filterOperatorMetadata);
                    }
                    else if (cell is GridHeaderCellElement)
                    {
                        var headerCell = cell as GridHeaderCellElement;
                        var headerCellMetadata = new VsbItemMetadata(cell);
                        headerCellMetadata.DisplayText = cell.ThemeRole;
                        rowMetadata.AddChildMetadata(headerCellMetadata);
                        visited.Add(cell.ThemeRole, 1);
                        var sortButtonMetadata = new VsbElementMetadata(headerCell.Arrow);
                        sortButtonMetadata.CanHaveChildSelector = true;
                        // The sort arrow and filter button get fixed display texts instead of
                        // their theme roles.
                        sortButtonMetadata.DisplayText = "SortDirectionArrowPrimitive";
                        headerCellMetadata.AddChildMetadata(sortButtonMetadata);
                        VsbButtonElementMetadata filterFunctionMetadata = new VsbButtonElementMetadata(headerCell.FilterButton);
                        filterFunctionMetadata.DisplayText = "FilterFunctionButton (GridFilterButtonElement)";
                        headerCellMetadata.AddChildMetadata(filterFunctionMetadata);
                    }
                    else if (cell is GridHyperlinkCellElement)
                    {
                        var hyperlinkCell = cell as GridHyperlinkCellElement;
                        VsbItemMetadata cellMetadata = new VsbItemMetadata(cell);
                        cellMetadata.DisplayText = cell.ThemeRole;
                        rowMetadata.AddChildMetadata(cellMetadata);
                        visited.Add(cell.ThemeRole, 1);
                        cellMetadata.AddChildMetadata(new VsbItemMetadata(hyperlinkCell.ContentElement));
                    }
					else if (cell is GridSearchCellElement)
                    {
                        // A search cell gets nodes for its text box, waiting bar, previous and
                        // next buttons, options drop-down button and close button.
                        var searchCell = cell as GridSearchCellElement;
                        VsbItemMetadata cellMetadata = new VsbItemMetadata(cell);
                        cellMetadata.DisplayText = cell.ThemeRole;
                        rowMetadata.AddChildMetadata(cellMetadata);
                        visited.Add(cell.ThemeRole, 1);
                        cellMetadata.AddChildMetadata(new VsbItemMetadata(searchCell.SearchTextBox));
                        cellMetadata.AddChildMetadata(new VsbItemMetadata(searchCell.WaitingBar));
                        cellMetadata.AddChildMetadata(new VsbButtonElementMetadata(searchCell.FindPreviousButton));
                        cellMetadata.AddChildMetadata(new VsbButtonElementMetadata(searchCell.FindNextButton));
                        var optionsMetadata = new VsbDropDownButtonElementMetadata(searchCell.OptionsButton);
                        cellMetadata.AddChildMetadata(optionsMetadata);
                        cellMetadata.AddChildMetadata(new VsbItemMetadata(searchCell.CloseButton));
                    }
                    else
                    {
                        var gridCellMetadata = new VsbGridCellItemMetadata(cell);
                        gridCellMetadata.DisplayText = cell.ThemeRole;
                        rowMetadata.AddChildMetadata(gridCellMetadata);
                        visited.Add(cell.ThemeRole, 1);
                    }
                }
            }

            return rowMetadata;
        }

        /// <summary>
        /// For header cell menus only, the first item with the text "Column Chooser" is collapsed
        /// and the loop stops there.
        /// </summary>
        private void OnGridView_ContextMenuOpening(object sender, Telerik.WinControls.UI.ContextMenuOpeningEventArgs e)
        {
            if (e.ContextMenuProvider is Telerik.WinControls.UI.GridHeaderCellElement)
            {
                foreach (RadMenuItemBase item in e.ContextMenu.Items)
                {
                    if (item.Text == "Column Chooser")
                    {
                        item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels every change to IsVisible on the columns this is attached to, so the two hidden
        /// columns keep their visibility; other property changes go through.
        /// </summary>
        private void OnHiddenColumn_PropertyChanging(object sender, RadPropertyChangingEventArgs args)
        {
            if (args.Property == GridViewColumn.IsVisibleProperty)
            {
                args.Cancel = true;
            }
        }
    }
}
