/*
 * Holds the designer's current selection (control, item and element metadata, state and repository
 * item) plus three caches: property setting groups per state name, grid expansion and selection
 * per item metadata, and the RadObject item and element resolved from SelectedElementMetadata. The
 * resolved objects come from SelectElementCommand and are re-resolved when missing or no longer
 * loaded. Both grid methods key on SelectedItemMetadata as it is when they are called. Copies made
 * with the copy constructor share the selection fields but keep empty caches and refuse to cache
 * groups or save grid state.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Collections.Generic;
    using Telerik.WinControls;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    public class VsbViewSelection : DisposableObject
    {
        /// <summary>
        /// Grid view state for one item: positions in grid.Rows that were expanded, and the current
        /// row's position or -1.
        /// </summary>
        private class ElementSelectionInfo
        {
            public List<int> ExpandedIndices = new List<int>();

            public int SelectedIndex = -1;

            public void Reset()
            {
                this.ExpandedIndices.Clear();
                this.SelectedIndex = -1;
            }
        }

        public VsbControlMetadata SelectedControlMetadata;
        public VsbItemMetadata SelectedItemMetadata;

        public RepositoryItemViewModelBase SelectedRepositoryItem;
        public VsbElementMetadata SelectedElementMetadata;
        public ItemStateViewModel SelectedState;
        
        /// <summary>
        /// Keyed by state name; created on the first SetSelectedGroup call.
        /// </summary>
        private Dictionary<string, PropertySettingGroup> selectedGroups;
        private RadObject selectedItem;
        private RadObject selectedElement;
        /// <summary>
        /// Lets each item metadata remember its own grid layout when the selection moves between
        /// items.
        /// </summary>
        private Dictionary<VsbItemMetadata, ElementSelectionInfo> elementGridSelection;
        
        private bool canCacheGroups;

        private bool canSaveSelection;

        public VsbViewSelection()
        {
            this.canCacheGroups = true;
            this.canSaveSelection = true;
        }

        /// <summary>
        /// Copies only the public selection fields; the caches and resolved objects start empty.
        /// </summary>
        public VsbViewSelection(VsbViewSelection source)
        {
            this.SelectedControlMetadata = source.SelectedControlMetadata;
            this.SelectedItemMetadata = source.SelectedItemMetadata;
            this.SelectedElementMetadata = source.SelectedElementMetadata;
            this.SelectedState = source.SelectedState;
            this.SelectedRepositoryItem = source.SelectedRepositoryItem;

            // The caches stay null on a copy, so GetSelectedGroup always returns null and
            // RestoreElementGridSelection only makes a row current.
            this.canSaveSelection = false;
            this.canCacheGroups = false;
        }

        public void SaveElementGridSelection(RadGridView grid)
        {
            if (!this.canSaveSelection ||
                this.SelectedItemMetadata == null)
            {
                return;
            }

            if (this.elementGridSelection == null)
            {
                this.elementGridSelection = new Dictionary<VsbItemMetadata, ElementSelectionInfo>();
            }

            ElementSelectionInfo info;

            // An existing entry is reused but cleared, so indices from an earlier save don't mix
            // with the new ones.
            if (!this.elementGridSelection.TryGetValue(this.SelectedItemMetadata, out info))
            {
                info = new ElementSelectionInfo();
                this.elementGridSelection[this.SelectedItemMetadata] = info;
            }
            else
            {
                info.Reset();
            }

            // Only rows in grid.Rows are checked; if rows 0 and 2 are expanded, ExpandedIndices
            // becomes {0, 2}.
            int count = grid.Rows.Count;

            for (int i = 0; i < count; i++)
            {
                if (grid.Rows[i].IsExpanded)
                {
                    info.ExpandedIndices.Add(i);
                }
            }

            if (grid.SelectedRows.Count > 0)
            {
                // The stored index is the row's position in grid.Rows, so a child-level row is not
                // found there. It stays -1 when the cast yields null and IndexOf finds nothing.
                info.SelectedIndex = grid.Rows.IndexOf(grid.SelectedRows[0] as GridViewDataRowInfo);
            }
        }

        public void RestoreElementGridSelection(RadGridView grid)
        {
            if (this.SelectedItemMetadata == null)
            {
                return;
            }

            // Gives the grid a current row before restoring, even when nothing was saved for this
            // item.
            if (grid.CurrentRow == null)
            {
                grid.Rows[0].IsCurrent = true;
            }

            if (this.elementGridSelection == null)
            {
                return;
            }

            ElementSelectionInfo info;

            if (this.elementGridSelection.TryGetValue(this.SelectedItemMetadata, out info))
            {
                // Indices are positions, so rows are restored by their place in grid.Rows, not by
                // their data.
                foreach (int index in info.ExpandedIndices)
                {
                    grid.Rows[index].IsExpanded = true;
                }

                // Done after expanding so the current row is set last.
                if (info.SelectedIndex != -1)
                {
                    grid.Rows[info.SelectedIndex].IsCurrent = true;
                }
            }
        }

        public void Reset()
        {
            this.selectedElement = null;
            this.selectedItem = null;
            this.ResetCachedGroups();
        }

        /// <summary>
        /// Drops the cached group for one state; a state with nothing cached is ignored.
        /// </summary>
        public void ResetCachedGroup(string stateName)
        {
            if (this.selectedGroups != null)
            {
                this.selectedGroups.Remove(stateName);
            }
        }

        public void ResetCachedGroups()
        {
            if (this.selectedGroups != null)
            {
                this.selectedGroups.Clear();
            }
        }

        /// <summary>
        /// Returns null when no group was ever cached or none is cached for this state.
        /// </summary>
        public PropertySettingGroup GetSelectedGroup(string state)
        {
            if (this.selectedGroups == null)
            {
                return null;
            }

            PropertySettingGroup result;

            this.selectedGroups.TryGetValue(state, out result);

            return result;
        }

        /// <summary>
        /// Overwrites any group already cached for the state; does nothing on a copy.
        /// </summary>
        public void SetSelectedGroup(string state, PropertySettingGroup group)
        {
            if (!this.canCacheGroups)
            {
                return;
            }

            if (this.selectedGroups == null)
            {
                this.selectedGroups = new Dictionary<string, PropertySettingGroup>();
            }

            this.selectedGroups[state] = group;
        }

        public RadObject SelectedElement
        {
            get
            {
                RadElement element = this.selectedElement as RadElement;

                // Re-resolves when nothing is cached or a cached RadElement is not loaded; a
                // cached RadObject that is not a RadElement is returned as is.
                if (this.selectedElement == null ||
                    (element != null && element.ElementState != ElementState.Loaded))
                {
                    this.UpdateSelectedElements();
                }

                return this.selectedElement;
            }
        }

        /// <summary>
        /// One command call refreshes item and element together, so reading either property can
        /// replace the other's cached object.
        /// </summary>
        private void UpdateSelectedElements()
        {
            SelectElementCommandContext info = SelectElementCommand.PerformExecute(this.SelectedElementMetadata);
            this.selectedElement = info.SelectedElement;
            this.selectedItem = info.SelectedItem;
        }

        /// <summary>
        /// The next SelectedElement read resolves it again through the command.
        /// </summary>
        public void ResetSelectedElement()
        {
            this.selectedElement = null;
        }

        public RadObject SelectedItem
        {
            get
            {
                RadItem item = this.selectedItem as RadItem;

                // A cached object that is not a RadItem always triggers a new command call.
                if (this.selectedItem == null ||
                    item == null ||
                    item.ElementState != ElementState.Loaded)
                {
                    this.UpdateSelectedElements();
                }

                // Returns null when the resolved item is not an IStylableElement, though it stays
                // cached.
                if (this.selectedItem is IStylableElement)
                {
                    return this.selectedItem;
                }

                return null;
            }
        }

        /// <summary>
        /// The next SelectedItem read resolves it again through the command.
        /// </summary>
        public void ResetSelectedItem()
        {
            this.selectedItem = null;
        }
      
        /// <summary>
        /// Empties both dictionaries and drops every selection reference before base disposal runs.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (this.selectedGroups != null)
            {
                this.selectedGroups.Clear();
                this.selectedGroups = null;
            }

            if (this.elementGridSelection != null)
            {
                this.elementGridSelection.Clear();
                this.elementGridSelection = null;
            }

            this.selectedElement = null;
            this.SelectedControlMetadata = null;
            this.SelectedElementMetadata = null;
            this.SelectedState = null;
            this.SelectedItemMetadata = null;
            this.SelectedRepositoryItem = null;
            this.selectedItem = null;
            base.DisposeManagedResources();
        }
    }
}
