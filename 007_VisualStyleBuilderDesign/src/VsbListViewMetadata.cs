/*
 * Builds a sample RadListView preview and turns its element tree into style-builder metadata.
 * RegisterChildInfos walks the ListViewElement recursively. AddElementInfosOverride filters that
 * walk: it drops scroll bars and item checkboxes, and it keeps only the first element of each
 * listed visual item or cell type, with elementSet recording the types already taken. One action
 * per ListViewType switches the view, clears elementSet and walks again, so the tree matches the
 * current view; the update handler marks the action for the active view as checked.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    class VsbListViewMetadata : VsbGenericControlMetadata<RadListView>
    {
        /// <summary>
        /// Keys are the checked element types already registered in the current walk, and the
        /// values are unused nulls. SwitchView clears it before walking again, or every type seen
        /// in the previous view would be skipped.
        /// </summary>
        private Dictionary<System.Type, object> elementSet = new Dictionary<System.Type, object>();

        public VsbListViewMetadata()
            : base("RadListView") { }

        protected override void RegisterChildInfos(RadListView control)
        {
            this.AddItemInfoFromElementRecursive(control.ListViewElement);
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var button = this.GetStyleBuilderRegistration();
            // The list view element is registered as an element registration under the full name
            // of its theme-effective type, with the remaining three fields empty.
            System.Type elementType = TypedPreviewControl.ListViewElement.GetThemeEffectiveType();
            button.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementRegistration.ToString(), elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override RadListView CreatePreviewControl()
        {
            RadListView listView = new RadListView();
            RadListViewElement listViewElement = listView.ListViewElement;
            listViewElement.ShowCheckBoxes = true;
            listViewElement.EnableSorting = true;
            listViewElement.EnableColumnSort = true;
            listViewElement.EnableCustomGrouping = true;
            listViewElement.MultiSelect = true;

            for (int i = 1; i <= 3; i++)
            {
                listViewElement.Columns.Add(new ListViewDetailColumn("Column" + i, "Column" + i));
            }

            for (int j = 0; j < 5; j++)
            {
                ListViewDataItemGroup g = new ListViewDataItemGroup();
                g.Text = "Group " + j;
                listViewElement.Groups.Add(g);
            }

            // Thirty items go into five groups through i / 6, so items 0 to 5 go to Group 0, items
            // 6 to 11 to Group 1, and items 24 to 29 to Group 4.
            for (int i = 0; i < 30; i++)
            {
                listViewElement.Items.Add(new string[] { "Item " + i, "Item " + i, "Item " + i, "Item " + i });
                listViewElement.Items[listViewElement.Items.Count - 1].Group = listViewElement.Groups[i / 6];
            }

            listView.Size = new System.Drawing.Size(300, 300);
            listViewElement.ShowGroups = true;
            listViewElement.ShowCheckBoxes = true;

            // Loads the element tree, invalidates the measure, reloads and lays out, so the visual
            // items and cells the metadata walk looks for are created before the control is
            // returned. DoLayout repeats the same sequence after a view switch.
            listView.LoadElementTree();
            listView.ListViewElement.InvalidateMeasure(true);
            listView.LoadElementTree();
            listView.Invalidate();
            listView.PerformLayout();

            return listView;
        }

        protected override void RegisterMetadataActions()
        {
            base.RegisterMetadataActions();
            this.AddViewModeActions();
        }

        private void AddViewModeActions()
        {
            // Adds one action per enum value, labelled "<value> mode". Tag holds the value so that
            // SwitchView and UpdateSwitchViewAction can read it back from the sender.
            foreach (ListViewType type in System.Enum.GetValues(typeof(ListViewType)))
            {
                VsbMetadataAction action = new VsbMetadataAction(type.ToString() + " mode", this.GetViewSpecificDescription(type), new System.EventHandler<MetadataActionEventArgs>(SwitchView), new System.EventHandler<MetadataActionEventArgs>(UpdateSwitchViewAction));
                action.ExecutionProperties = this.CreateExecutionProperties(action);
                action.Tag = type;
                this.Actions.Add(action);
            }
        }

        /// <summary>
        /// Any ListViewType not listed here gets an empty description.
        /// </summary>
        private string GetViewSpecificDescription(ListViewType type)
        {
            switch (type)
            {
                case ListViewType.ListView:
                    return "Represents ListView";
                case ListViewType.IconsView:
                    return "Represents IconsView";
                case ListViewType.DetailsView:
                    return "Represents DetailsView";
                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// The order matters. The default metadata tree is rebuilt, the view type is changed, and
        /// elementSet is cleared before layout and the new walk. The sender must be a
        /// VsbMetadataAction whose Tag holds a ListViewType, or the cast fails.
        /// </summary>
        private void SwitchView(object sender, MetadataActionEventArgs e)
        {
            this.CreateDefaultControlMetadataTree();
            var type = (ListViewType)(sender as VsbMetadataAction).Tag;

            this.TypedPreviewControl.ViewType = type;
            this.elementSet.Clear();
            this.DoLayout(this.TypedPreviewControl);
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.ListViewElement);
        }

        /// <summary>
        /// Excluded elements, and repeats of a type already in elementSet, return true without
        /// reaching the base, so they get no metadata. Only the first instance of each type
        /// accepted by ShouldCheckElement is passed on.
        /// </summary>
        protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            if (!this.ShouldAddElement(element))
                return true;

            if (this.ShouldCheckElement(element))
            {
                if (this.elementSet.ContainsKey(element.GetType()))
                    return true;

                this.elementSet.Add(element.GetType(), null);
            }

            return base.AddElementInfosOverride(info, element, addChildItems);
        }

        private void DoLayout(RadListView control)
        {
            control.LoadElementTree();
            control.ListViewElement.InvalidateMeasure(true);
            control.LoadElementTree();
            control.Invalidate();
            control.PerformLayout();
        }

        /// <summary>
        /// IsChecked is true only for the action whose Tag equals the preview's current ViewType.
        /// </summary>
        private void UpdateSwitchViewAction(object sender, MetadataActionEventArgs e)
        {
            var type = (ListViewType)(sender as VsbMetadataAction).Tag;
            e.UIProperties.IsChecked = this.TypedPreviewControl.ViewType == type;
        }

        /// <summary>
        /// The comparisons use exact types, so subclasses of these eight visual item and cell types
        /// are not de-duplicated.
        /// </summary>
        private bool ShouldCheckElement(RadElement element)
        {
            bool result = false;

            return result
                || element.GetType() == typeof(SimpleListViewGroupVisualItem)
                || element.GetType() == typeof(IconListViewGroupVisualItem)
                || element.GetType() == typeof(DetailListViewGroupVisualItem)
                || element.GetType() == typeof(SimpleListViewVisualItem)
                || element.GetType() == typeof(DetailListViewVisualItem)
                || element.GetType() == typeof(IconListViewVisualItem)
                || element.GetType() == typeof(DetailListViewHeaderCellElement)
                || element.GetType() == typeof(DetailListViewDataCellElement);
        }

        /// <summary>
        /// The "is" test also excludes subclasses of RadScrollBarElement, while the checkbox test
        /// matches only the exact ListViewItemCheckbox type.
        /// </summary>
        private bool ShouldAddElement(RadElement element)
        {
            return element is RadScrollBarElement == false
             && element.GetType() != typeof(ListViewItemCheckbox);
        }
    }
}
