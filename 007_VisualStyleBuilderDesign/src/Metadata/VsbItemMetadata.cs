using System;
using System.Collections.Generic;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// A metadata node for an item: an element with visual states of its own. It holds the element
    /// nodes styled under the item's selector and the item nodes below it, and builds the
    /// selectors that style them.
    /// </summary>
    public class VsbItemMetadata : VsbElementMetadata
    {
        private readonly List<VsbItemMetadata> childItemInfos = new List<VsbItemMetadata>();
        private readonly List<VsbElementMetadata> childElementInfos = new List<VsbElementMetadata>();
        private readonly List<string> addedStates = new List<string>();

        public VsbItemMetadata(RadElement element)
            : base(element)
        {
            RadItem item = element as RadItem;
            if (item != null)
            {
                this.StateManager = item.StateManager;
            }

            this.ItemThemeRole = element.ThemeRole;
        }

        public VsbItemMetadata(RadElement element, string displayText)
            : this(element)
        {
            this.DisplayText = displayText;
        }

        public VsbItemMetadata(string displayText)
            : base(displayText)
        {
        }

        public string ItemThemeRole { get; set; }

        public ItemStateManagerBase StateManager { get; set; }

        public List<VsbItemMetadata> ChildItemInfos
        {
            get { return this.childItemInfos; }
        }

        public List<VsbElementMetadata> ChildElementInfos
        {
            get { return this.childElementInfos; }
        }

        public override VsbMetadataType MetadataType
        {
            get { return VsbMetadataType.Item; }
        }

        /// <summary>
        /// An item node standing for the root of a control hosted inside the previewed control.
        /// </summary>
        public bool IsChildControlMetadata
        {
            get { return this.ParentMetadata != null && this.Element is RootRadElement; }
        }

        /// <summary>
        /// The index-th child item when T is an item type, else the index-th child element.
        /// </summary>
        public T GetChildMetadata<T>(int index) where T : VsbElementMetadata
        {
            if (typeof(VsbItemMetadata).IsAssignableFrom(typeof(T)))
            {
                return index < this.childItemInfos.Count ? this.childItemInfos[index] as T : null;
            }

            return index < this.childElementInfos.Count ? this.childElementInfos[index] as T : null;
        }

        public void AddChildMetadata(VsbElementMetadata metadata)
        {
            if (metadata == null)
            {
                return;
            }

            metadata.ParentMetadata = this;
            VsbItemMetadata item = metadata as VsbItemMetadata;
            if (item != null)
            {
                if (item.ShouldShowInChildMetadataList())
                {
                    this.childItemInfos.Add(item);
                }
            }
            else
            {
                this.childElementInfos.Add(metadata);
            }
        }

        public void RemoveChildMetadata(VsbElementMetadata metadata)
        {
            VsbItemMetadata item = metadata as VsbItemMetadata;
            bool removed = item != null ? this.childItemInfos.Remove(item) : this.childElementInfos.Remove(metadata);
            if (removed)
            {
                metadata.ParentMetadata = null;
            }
        }

        protected virtual bool ShouldShowInChildMetadataList()
        {
            return true;
        }

        /// <summary>
        /// Adds a node for the item with the nodes of its own elements, but none for the items below.
        /// </summary>
        public VsbItemMetadata AddItemInfoFromElement(RadElement element)
        {
            VsbItemMetadata info = this.CreateItemMetadata(element);
            this.AddElementInfos(info, element, false);
            this.AddChildMetadata(info);
            return info;
        }

        /// <summary>
        /// Adds a node for the item, its elements and, recursively, the items below it.
        /// </summary>
        public VsbItemMetadata AddItemInfoFromElementRecursive(RadElement element)
        {
            VsbItemMetadata info = this.CreateItemMetadata(element);
            this.AddElementInfos(info, element, true);
            this.AddChildMetadata(info);
            return info;
        }

        public void AddElementInfos(VsbItemMetadata info, RadElement element)
        {
            this.AddElementInfos(info, element, false);
        }

        /// <summary>
        /// Adds to <paramref name="info"/> a node for the element and for each element below it that
        /// belongs to the same item; an item met below becomes a child item node (when
        /// <paramref name="addChildItems"/>). Elements hidden from the designer are left out.
        /// </summary>
        public void AddElementInfos(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            if (element == null || !element.VsbVisible)
            {
                return;
            }

            if (this.AddElementInfosOverride(info, element, addChildItems))
            {
                return;
            }

            info.AddChildMetadata(this.CreateChildElementMetadata(element));
            foreach (RadElement child in element.Children)
            {
                if (child is RadItem)
                {
                    if (addChildItems && child.VsbVisible)
                    {
                        VsbItemMetadata childInfo = this.CreateChildMetadata((RadItem)child);
                        this.AddElementInfos(childInfo, child, true);
                        info.AddChildMetadata(childInfo);
                    }
                }
                else
                {
                    this.AddElementInfos(info, child, addChildItems);
                }
            }
        }

        /// <summary>
        /// Lets a derived node take over an element: true means handled (or skipped) here.
        /// </summary>
        protected virtual bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            return false;
        }

        protected virtual VsbItemMetadata CreateChildMetadata(RadItem element)
        {
            return new VsbItemMetadata(element);
        }

        private VsbItemMetadata CreateItemMetadata(RadElement element)
        {
            RadItem item = element as RadItem;
            return item != null ? this.CreateChildMetadata(item) : new VsbItemMetadata(element);
        }

        protected virtual VsbElementMetadata CreateChildElementMetadata(RadElement element)
        {
            return new VsbElementMetadata(element);
        }

        /// <summary>
        /// The selector of the item in a state: the user's selector if set; without a state manager
        /// the default selector; else the visual state (the item's theme role for no state).
        /// </summary>
        public virtual IElementSelector CreateOwnSelector(string state)
        {
            if (this.UserSelector != null)
            {
                return this.UserSelector;
            }

            if (this.StateManager == null)
            {
                return CreateDefaultSelector(this);
            }

            if (string.IsNullOrEmpty(state))
            {
                state = this.ItemThemeRole;
            }

            return new VisualStateSelector(state);
        }

        /// <summary>
        /// The selector of a child node in a state: the item's own selector for its own element, else
        /// the item's selector with the element's selector as its child.
        /// </summary>
        public IElementSelector CreateSelectorForChildMetadata(VsbElementMetadata childMetadata, string state)
        {
            if (this.Element == null || childMetadata.Element == this.Element)
            {
                return this.Element == null ? childMetadata.CreateElementSelector() : this.CreateOwnSelector(state);
            }

            IElementSelector selector = this.CreateOwnSelector(state);
            IElementSelector last = selector;
            while (last.ChildSelector != null)
            {
                last = last.ChildSelector;
            }

            last.ChildSelector = childMetadata.CreateElementSelector();
            return selector;
        }

        public static IElementSelector CreateDefaultSelector(VsbItemMetadata metadata)
        {
            if (!string.IsNullOrEmpty(metadata.ItemThemeRole) && metadata.StateManager != null)
            {
                return new VisualStateSelector(metadata.ItemThemeRole);
            }

            return new TypeSelector(metadata.ElementThemeType);
        }

        /// <summary>
        /// The full names ("Role.State") of the states shown for the item: the state manager's
        /// default visible ones, then the ones added in the designer.
        /// </summary>
        public List<string> GetVisibleStates()
        {
            List<string> states = new List<string>();
            if (this.StateManager != null)
            {
                foreach (string state in this.StateManager.DefaultVisibleStates)
                {
                    states.Add(this.ItemThemeRole + "." + state);
                }
            }

            foreach (string state in this.addedStates)
            {
                if (!states.Contains(state))
                {
                    states.Add(state);
                }
            }

            return states;
        }

        public void AddVisibleState(string state)
        {
            state = this.GetFullStateName(state);
            if (!this.addedStates.Contains(state))
            {
                this.addedStates.Add(state);
            }
        }

        public void RemoveVisibleState(string state)
        {
            this.addedStates.Remove(this.GetFullStateName(state));
        }

        public bool StateExists(string state)
        {
            return this.GetVisibleStates().Contains(this.GetFullStateName(state));
        }

        public bool StateExistsInAddedStates(string state)
        {
            return this.addedStates.Contains(this.GetFullStateName(state));
        }

        /// <summary>
        /// States are named in full ("RadButtonElement.MouseOver") or below the item's role
        /// ("MouseOver"); both give the full name.
        /// </summary>
        private string GetFullStateName(string state)
        {
            if (string.IsNullOrEmpty(this.ItemThemeRole) || state == this.ItemThemeRole || state.StartsWith(this.ItemThemeRole + "."))
            {
                return state;
            }

            return this.ItemThemeRole + "." + state;
        }
    }
}
