// Stand-in for the property grid of Telerik.WinControls.UI: the selected object's browsable
// properties become items (grouped by category when sorted by category), each shown by an item
// element; setting an item's value writes the property and raises PropertyValueChanged. On screen the
// grid is a WinForms PropertyGrid over the same object and descriptors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadPropertyGrid : RadControl
    {
        public RadPropertyGrid()
        {
            this.PropertyGridElement = this.AddPart(new PropertyGridElement());
            Control host = this.PropertyGridElement.PropertyTableElement.CreateHost();
            host.Dock = DockStyle.Fill;
            this.Controls.Add(host);
        }

        public event PropertyGridItemValueChangedEventHandler PropertyValueChanged
        {
            add { this.PropertyGridElement.PropertyTableElement.PropertyValueChanged += value; }
            remove { this.PropertyGridElement.PropertyTableElement.PropertyValueChanged -= value; }
        }

        public event PropertyGridItemFormattingEventHandler ItemFormatting
        {
            add { this.PropertyGridElement.PropertyTableElement.ItemFormatting += value; }
            remove { this.PropertyGridElement.PropertyTableElement.ItemFormatting -= value; }
        }

        public event PropertyGridItemEditorInitializedEventHandler EditorInitialized
        {
            add { this.PropertyGridElement.PropertyTableElement.EditorInitialized += value; }
            remove { this.PropertyGridElement.PropertyTableElement.EditorInitialized -= value; }
        }

        public event PropertyGridContextMenuOpeningEventHandler ContextMenuOpening
        {
            add { this.PropertyGridElement.PropertyTableElement.ContextMenuOpening += value; }
            remove { this.PropertyGridElement.PropertyTableElement.ContextMenuOpening -= value; }
        }

        public PropertyGridElement PropertyGridElement { get; }

        public object SelectedObject
        {
            get { return this.PropertyGridElement.PropertyTableElement.SelectedObject; }
            set { this.PropertyGridElement.PropertyTableElement.SelectedObject = value; }
        }

        public PropertySort PropertySort
        {
            get { return this.PropertyGridElement.PropertyTableElement.PropertySort; }
            set { this.PropertyGridElement.PropertyTableElement.PropertySort = value; }
        }

        /// <summary>
        /// Stored only in this stub, because BuildItems always sorts names ascending; in Telerik a
        /// descending SortOrder reverses the listing.
        /// </summary>
        public SortOrder SortOrder { get; set; }

        public bool ToolbarVisible
        {
            get { return this.PropertyGridElement.ToolbarVisible; }
            set { this.PropertyGridElement.ToolbarVisible = value; }
        }

        /// <summary>
        /// Stored only in this stub, and no element takes its size from it; in Telerik it sets the
        /// height of the help bar.
        /// </summary>
        public float HelpBarHeight { get; set; }
    }

    /// <summary>The grid's main element: toolbar, item table and the split part with the help.</summary>
    public partial class PropertyGridElement : LightVisualElement
    {
        public PropertyGridElement()
        {
            this.ToolbarElement = this.AddPart(new PropertyGridToolbarElement());
            this.PropertyTableElement = this.AddPart(new PropertyGridTableElement());
            this.SplitElement = this.AddPart(new PropertyGridSplitElement());
        }

        public PropertyGridToolbarElement ToolbarElement { get; }

        public PropertyGridTableElement PropertyTableElement { get; }

        public PropertyGridSplitElement SplitElement { get; }

        public bool ToolbarVisible
        {
            get { return this.ToolbarElement.Visibility == ElementVisibility.Visible; }
            set { this.ToolbarElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }
    }

    public partial class PropertyGridToolbarElement : LightVisualElement
    {
        public PropertyGridToolbarElement()
        {
            this.AlphabeticalToggleButton = this.AddPart(new RadToggleButtonElement());
            this.CategorizedToggleButton = this.AddPart(new RadToggleButtonElement());
            this.SearchTextBoxElement = this.AddPart(new RadTextBoxElement());
        }

        public RadToggleButtonElement AlphabeticalToggleButton { get; }

        public RadToggleButtonElement CategorizedToggleButton { get; }

        public RadTextBoxElement SearchTextBoxElement { get; }
    }

    public partial class PropertyGridSplitElement : LightVisualElement
    {
        public PropertyGridSplitElement()
        {
            this.HelpElement = this.AddPart(new PropertyGridHelpElement());
            this.SizeGripElement = this.AddPart(new SizeGripElement());
        }

        public PropertyGridHelpElement HelpElement { get; }

        public SizeGripElement SizeGripElement { get; }

        public bool HelpVisible
        {
            get { return this.HelpElement.Visibility == ElementVisibility.Visible; }
            set { this.HelpElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }
    }

    public partial class PropertyGridHelpElement : LightVisualElement
    {
        public PropertyGridHelpElement()
        {
            this.HelpTitleElement = this.AddPart(new LightVisualElement());
            this.HelpContentElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement HelpTitleElement { get; }

        public LightVisualElement HelpContentElement { get; }
    }

    /// <summary>The table of items: built from the selected object, one element per group and item.</summary>
    public partial class PropertyGridTableElement : LightVisualElement
    {
        private readonly List<PropertyGridItemBase> items = new List<PropertyGridItemBase>();
        private object selectedObject;
        private PropertySort propertySort = PropertySort.CategorizedAlphabetical;

        public PropertyGridTableElement()
        {
            this.ViewElement = this.AddPart(new LightVisualElement());
        }

        /// <summary>What Update redoes: Reset rebuilds the items; StateChanged and DataChange format them again.</summary>
        public enum UpdateActions
        {
            Reset,
            StateChanged,
            DataChange,
        }

        public event PropertyGridItemValueChangedEventHandler PropertyValueChanged;

        public event PropertyGridItemFormattingEventHandler ItemFormatting;

        /// <summary>
        /// EditorInitialized and ContextMenuOpening are never raised in this stub, since no editor
        /// or context menu is ever opened; Telerik raises them when an item's editor is set up and
        /// before its context menu shows.
        /// </summary>
        public event PropertyGridItemEditorInitializedEventHandler EditorInitialized;

        public event PropertyGridContextMenuOpeningEventHandler ContextMenuOpening;

        /// <summary>Holds the item elements, in display order.</summary>
        public LightVisualElement ViewElement { get; }

        public RadContextMenu ContextMenu { get; set; }

        public int ItemHeight { get; set; } = 24;

        public PropertyGridItemBase SelectedGridItem { get; set; }

        public object SelectedObject
        {
            get { return this.selectedObject; }
            set
            {
                this.selectedObject = value;
                this.Update(UpdateActions.Reset);
            }
        }

        public PropertySort PropertySort
        {
            get { return this.propertySort; }
            set
            {
                this.propertySort = value;
                this.Update(UpdateActions.Reset);
            }
        }

        public void Update(UpdateActions action)
        {
            if (action == UpdateActions.Reset)
            {
                this.BuildItems();
            }

            this.Updated?.Invoke(action);

            foreach (RadElement element in this.ViewElement.Children)
            {
                this.ItemFormatting?.Invoke(this, new PropertyGridItemFormattingEventArgs((PropertyGridItemElementBase)element));
            }
        }

        /// <summary>The item element at a point of the table, rows being ItemHeight high.</summary>
        public RadElement GetElementAt(int x, int y)
        {
            // Only y counts in this stub, so row n is simply Children[n], with x and any scrolling
            // ignored; Telerik hit-tests the laid-out elements instead.
            int index = this.ItemHeight > 0 ? y / this.ItemHeight : -1;
            return index >= 0 && index < this.ViewElement.Children.Count ? this.ViewElement.Children[index] : null;
        }

        internal void OnItemValueChanged(PropertyGridItem item)
        {
            this.PropertyValueChanged?.Invoke(this, new PropertyGridItemValueChangedEventArgs(item));
        }

        /// <summary>
        /// A WinForms property grid that shows the table and follows it: it edits the selected object
        /// through the same descriptors, shows the values again when the table is updated, and a value
        /// set in it is reported as its item's change.
        /// </summary>
        internal System.Windows.Forms.PropertyGrid CreateHost()
        {
            System.Windows.Forms.PropertyGrid host = new HostGrid(this);
            Action<UpdateActions> show = action =>
            {
                if (action != UpdateActions.Reset)
                {
                    host.Refresh();
                    return;
                }

                PropertyGridElement grid = this.Parent as PropertyGridElement;
                host.ToolbarVisible = grid == null || grid.ToolbarVisible;
                host.HelpVisible = grid == null || grid.SplitElement.HelpVisible;
                host.PropertySort = this.propertySort;
                host.SelectedObject = this.selectedObject;
            };
            this.Updated += show;
            host.Disposed += (sender, e) => this.Updated -= show;
            host.PropertyValueChanged += (sender, e) =>
            {
                GridItem changed = e.ChangedItem;
                while (changed.Parent != null && changed.Parent.GridItemType == GridItemType.Property)
                {
                    changed = changed.Parent;
                }

                PropertyGridItem item = this.items.OfType<PropertyGridItem>().FirstOrDefault(i => i.Name == changed.PropertyDescriptor?.Name);
                if (item != null)
                {
                    this.OnItemValueChanged(item);
                }
            };
            show(UpdateActions.Reset);
            return host;
        }

        private event Action<UpdateActions> Updated;

        /// <summary>
        /// Mono's grid entries write each property's owner (ICustomTypeDescriptor.GetPropertyOwner) over
        /// the selected object they read it from, and its Refresh selects what the grid then holds: the
        /// host selects the table's own object again, so its descriptors stay the ones in use.
        /// </summary>
        private sealed class HostGrid : System.Windows.Forms.PropertyGrid
        {
            private readonly PropertyGridTableElement table;

            internal HostGrid(PropertyGridTableElement table)
            {
                this.table = table;
            }

            public override void Refresh()
            {
                base.Refresh();
                this.SelectedObject = this.table.selectedObject;
            }
        }

        private void BuildItems()
        {
            this.items.Clear();
            this.ViewElement.Children.Clear();
            this.SelectedGridItem = null;
            if (this.selectedObject == null)
            {
                return;
            }

            List<PropertyGridItem> properties = TypeDescriptor.GetProperties(this.selectedObject)
                .Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable)
                .Select(p => new PropertyGridItem(this, p))
                .ToList();
            if (this.propertySort != PropertySort.NoSort)
            {
                properties.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
            }

            if (this.propertySort == PropertySort.Categorized || this.propertySort == PropertySort.CategorizedAlphabetical)
            {
                foreach (IGrouping<string, PropertyGridItem> category in properties.GroupBy(p => p.Category).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    PropertyGridGroupItem group = new PropertyGridGroupItem(category.Key);
                    this.AddItem(group, new PropertyGridGroupElement());
                    foreach (PropertyGridItem item in category)
                    {
                        item.Parent = group;
                        this.AddItem(item, new PropertyGridItemElement());
                    }
                }
            }
            else
            {
                foreach (PropertyGridItem item in properties)
                {
                    this.AddItem(item, new PropertyGridItemElement());
                }
            }
        }

        private void AddItem(PropertyGridItemBase item, PropertyGridItemElementBase element)
        {
            this.items.Add(item);
            element.Data = item;
            element.Text = item.Label;
            this.ViewElement.Children.Add(element);
        }
    }

    /// <summary>A row of the grid: a property or a category group.</summary>
    public abstract partial class PropertyGridItemBase
    {
        public string Name { get; protected set; }

        public string Label { get; protected set; }

        public PropertyGridItemBase Parent { get; internal set; }

        /// <summary>
        /// Only stored in this stub, so collapsing a group hides none of its items; in Telerik the
        /// items of a collapsed group leave the view.
        /// </summary>
        public bool Expanded { get; set; } = true;
    }

    public partial class PropertyGridGroupItem : PropertyGridItemBase
    {
        public PropertyGridGroupItem(string category)
        {
            this.Name = category;
            this.Label = category;
        }
    }

    /// <summary>A property of the selected object; Value reads and writes it through its descriptor.</summary>
    public partial class PropertyGridItem : PropertyGridItemBase
    {
        private readonly PropertyGridTableElement owner;

        public PropertyGridItem(PropertyGridTableElement owner, PropertyDescriptor descriptor)
        {
            this.owner = owner;
            this.PropertyDescriptor = descriptor;
            this.Name = descriptor.Name;
            this.Label = descriptor.DisplayName;
        }

        public PropertyDescriptor PropertyDescriptor { get; }

        public Type PropertyType => this.PropertyDescriptor.PropertyType;

        public string Category => this.PropertyDescriptor.Category ?? "Misc";

        public object Value
        {
            get { return this.PropertyDescriptor.GetValue(this.owner.SelectedObject); }
            set
            {
                this.PropertyDescriptor.SetValue(this.owner.SelectedObject, value);
                this.owner.OnItemValueChanged(this);
            }
        }
    }

    public partial class PropertyGridItemElementBase : LightVisualElement
    {
        public PropertyGridItemBase Data { get; internal set; }
    }

    public partial class PropertyGridItemElement : PropertyGridItemElementBase
    {
        public PropertyGridItemElement()
        {
            this.IndentElement = this.AddPart(new LightVisualElement());
            this.ExpanderElement = this.AddPart(new PropertyGridExpanderElement());
            this.HeaderElement = this.AddPart(new LightVisualElement());
            this.TextElement = this.AddPart(new PropertyGridTextElement());
            this.ValueElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement IndentElement { get; }

        public PropertyGridExpanderElement ExpanderElement { get; }

        public LightVisualElement HeaderElement { get; }

        public LightVisualElement TextElement { get; }

        public LightVisualElement ValueElement { get; }
    }

    public partial class PropertyGridGroupElement : PropertyGridItemElementBase
    {
        public PropertyGridGroupElement()
        {
            this.ExpanderElement = this.AddPart(new PropertyGridExpanderElement());
            this.TextElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement ExpanderElement { get; }

        public LightVisualElement TextElement { get; }
    }

    public partial class PropertyGridExpanderElement : LightVisualElement
    {
        public PropertyGridExpanderElement()
        {
            this.ExpanderItem = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement ExpanderItem { get; }
    }

    /// <summary>The name cell of an item, with the value button and the error sign.</summary>
    public partial class PropertyGridTextElement : LightVisualElement
    {
        public PropertyGridTextElement()
        {
            this.PropertyValueButton = this.AddPart(new RadButtonElement());
            this.ErrorIndicator = this.AddPart(new LightVisualElement());
        }

        public RadButtonElement PropertyValueButton { get; }

        public LightVisualElement ErrorIndicator { get; }
    }

    public partial class PropertyGridItemFormattingEventArgs : EventArgs
    {
        public PropertyGridItemFormattingEventArgs(PropertyGridItemElementBase visualElement)
        {
            this.VisualElement = visualElement;
        }

        public PropertyGridItemElementBase VisualElement { get; }
    }

    public partial class PropertyGridItemValueChangedEventArgs : EventArgs
    {
        public PropertyGridItemValueChangedEventArgs(PropertyGridItem item)
        {
            this.Item = item;
        }

        public PropertyGridItem Item { get; }
    }

    public partial class PropertyGridItemEditorInitializedEventArgs : EventArgs
    {
        public PropertyGridItemEditorInitializedEventArgs(PropertyGridItemBase item, IInputEditor editor)
        {
            this.Item = item;
            this.Editor = editor;
        }

        public PropertyGridItemBase Item { get; }

        public IInputEditor Editor { get; }
    }

    public partial class PropertyGridContextMenuOpeningEventArgs : CancelEventArgs
    {
        public PropertyGridContextMenuOpeningEventArgs(PropertyGridItemBase item, RadContextMenu menu)
        {
            this.Item = item;
            this.Menu = menu;
        }

        public PropertyGridItemBase Item { get; }

        public RadContextMenu Menu { get; set; }
    }

    /// <summary>An editor the grids open on a value.</summary>
    public partial interface IInputEditor
    {
    }

    /// <summary>
    /// An editor element the grids host while a value is edited: Initialize gives it the owner and
    /// the value, EndEdit ends the edit; its editor element is made on first use.
    /// </summary>
    public partial class BaseInputEditor : RadItem, IInputEditor
    {
        private RadElement editorElement;

        /// <summary>The element the value is edited in.</summary>
        public RadElement EditorElement => this.editorElement ?? (this.editorElement = this.CreateEditorElement());

        /// <summary>The element or control the editor edits for.</summary>
        public object OwnerElement { get; private set; }

        public virtual object Value { get; set; }

        public virtual void Initialize(object owner, object value)
        {
            this.OwnerElement = owner;
            this.Value = value;
        }

        /// <summary>Ends the edit; false when the value was not accepted.</summary>
        public virtual bool EndEdit() => true;

        /// <summary>
        /// Gives null in this stub, so EditorElement stays null unless a subclass overrides this
        /// method; in Telerik BaseInputEditor is abstract and every editor must create its own
        /// element.
        /// </summary>
        protected virtual RadElement CreateEditorElement() => null;
    }

    /// <summary>The base of the editors a grid cell opens.</summary>
    public partial class BaseGridEditor : BaseInputEditor
    {
    }
}
