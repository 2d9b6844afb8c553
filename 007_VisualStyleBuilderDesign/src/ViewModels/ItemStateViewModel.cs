using System.ComponentModel;
using Telerik.WinControls;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// A row of the item states list: a visual state of the selected item ("RadButtonElement" for
    /// the normal state, "RadButtonElement.MouseOver" ...), shown by its short name.
    /// </summary>
    public class ItemStateViewModel : ViewModelBase
    {
        private readonly string stateName;
        private readonly string displayName;

        public ItemStateViewModel(string stateName, string displayName)
        {
            this.stateName = stateName;
            this.displayName = displayName;
        }

        [Browsable(false)]
        public string StateName
        {
            get { return this.stateName; }
        }

        public string DisplayName
        {
            get { return string.IsNullOrEmpty(this.displayName) ? "Normal" : this.displayName; }
        }

        /// <summary>
        /// The keys of the repository items the state's style group of the selected element is based
        /// on, joined by ','; null when the state has no group.
        /// </summary>
        public string GetAssociatedRepositoryItems(VsbViewSelection selection)
        {
            if (selection.SelectedElementMetadata == null || selection.SelectedElementMetadata.ParentMetadata == null)
            {
                return null;
            }

            PropertySettingGroup group = StylesheetHelper.Instance.GetStyles(selection.SelectedElementMetadata, this.stateName);
            if (group == null)
            {
                return null;
            }

            return string.Join(",", group.GetBasedOnRepositoryItems());
        }

        /// <summary>
        /// Tells the views showing the state to draw it again.
        /// </summary>
        public void ResetPreviewCache(bool notify)
        {
            if (notify)
            {
                this.OnPropertyChanged("StateName");
            }
        }
    }

    /// <summary>
    /// The states of the selected item: its normal state, then each visible one.
    /// </summary>
    public class ItemStateListViewModel : ViewModelBase
    {
        private readonly BindingList<ItemStateViewModel> states = new BindingList<ItemStateViewModel>();

        public BindingList<ItemStateViewModel> States
        {
            get { return this.states; }
        }

        public void AddStateToCurrentItemStates(string state, VsbItemMetadata metadata)
        {
            metadata.AddVisibleState(state);
        }

        public void RemoveStateFromCurrentItemStates(string state, VsbItemMetadata metadata)
        {
            metadata.RemoveVisibleState(state);
        }

        /// <summary>
        /// Fills the list from the item selected now.
        /// </summary>
        public void RefreshItemStateFilter()
        {
            this.states.RaiseListChangedEvents = false;
            this.states.Clear();
            VsbItemMetadata item = VSBApplication.Instance.ViewSelection.SelectedItemMetadata;
            if (item != null && !string.IsNullOrEmpty(item.ItemThemeRole))
            {
                this.states.Add(new ItemStateViewModel(item.ItemThemeRole, string.Empty));
                string prefix = item.ItemThemeRole + ".";
                foreach (string state in item.GetVisibleStates())
                {
                    string display = state.StartsWith(prefix) ? state.Substring(prefix.Length) : state;
                    this.states.Add(new ItemStateViewModel(state, display));
                }
            }

            this.states.RaiseListChangedEvents = true;
            this.states.ResetBindings();
        }
    }
}
