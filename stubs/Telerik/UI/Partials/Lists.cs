// Stand-in for the list controls of Telerik.WinControls.UI: data items shown by visual items (a
// description item gets the description layout), a selection that raises SelectedIndexChanged, and
// the drop-down list, whose list lives in its popup form.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>An entry of a list: text, a value (the text when none is given) and an image.</summary>
    public partial class RadListDataItem
    {
        private object value;

        public RadListDataItem()
        {
        }

        public RadListDataItem(string text)
        {
            this.Text = text;
        }

        public RadListDataItem(string text, object value) : this(text)
        {
            this.value = value;
        }

        public string Text { get; set; }

        public object Value
        {
            get { return this.value ?? this.Text; }
            set { this.value = value; }
        }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public override string ToString() => this.Text;
    }

    public partial class DescriptionTextListDataItem : RadListDataItem
    {
        public DescriptionTextListDataItem(string text, string descriptionText) : base(text)
        {
            this.DescriptionText = descriptionText;
        }

        public string DescriptionText { get; set; }
    }

    /// <summary>Shows one data item.</summary>
    public partial class RadListVisualItem : LightVisualElement
    {
        public RadListDataItem Data { get; internal set; }
    }

    /// <summary>Shows a data item with a description: main text, separator, description and image.</summary>
    public partial class DescriptionTextListVisualItem : RadListVisualItem
    {
        public DescriptionTextListVisualItem()
        {
            this.MainContent = this.AddPart(new LightVisualElement());
            this.Separator = this.AddPart(new SeparatorElement());
            this.DescriptionContent = this.AddPart(new LightVisualElement());
            this.ImageContent = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement MainContent { get; }

        public SeparatorElement Separator { get; }

        public LightVisualElement DescriptionContent { get; }

        public LightVisualElement ImageContent { get; }
    }

    /// <summary>The list: its first child holds one visual item per data item; one item may be selected.</summary>
    public partial class RadListElement : LightVisualElement
    {
        private int selectedIndex = -1;
        private int updateCount;

        public RadListElement()
        {
            this.ViewElement = this.AddPart(new ItemsView(this));
            this.Items = new RadListDataItemCollection();
            this.Items.CollectionChanged += (s, e) => this.OnItemsChanged();
        }

        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadListDataItemCollection Items { get; }

        /// <summary>Holds the visual items.</summary>
        public LightVisualElement ViewElement { get; }

        /// <summary>
        /// Stored only: the stub keeps a single selected index whatever the mode, whereas Telerik's
        /// list lets MultiSimple and MultiExtended select several items at once.
        /// </summary>
        public SelectionMode SelectionMode { get; set; } = SelectionMode.One;

        /// <summary>
        /// Stored only: the stub leaves items in the order they were added, whereas Telerik's list
        /// sorts them by text when this is Ascending or Descending.
        /// </summary>
        public SortStyle SortStyle { get; set; }

        public int ItemHeight { get; set; } = 18;

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                int index = value < 0 || value >= this.Items.Count ? -1 : value;
                if (index == this.selectedIndex)
                {
                    return;
                }

                this.selectedIndex = index;
                this.SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(index));
            }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.selectedIndex >= 0 ? this.Items[this.selectedIndex] : null; }
            set { this.SelectedIndex = value == null ? -1 : this.Items.IndexOf(value); }
        }

        /// <summary>The selected item's value; setting it selects the first item with an equal value.</summary>
        public object SelectedValue
        {
            get { return this.SelectedItem?.Value; }
            set { this.SelectedItem = this.Items.FirstOrDefault(i => Equals(i.Value, value)); }
        }

        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            if (--this.updateCount <= 0)
            {
                this.updateCount = 0;
                this.OnItemsChanged();
            }
        }

        private void OnItemsChanged()
        {
            if (this.updateCount > 0)
            {
                return;
            }

            this.ViewElement.Children.Clear();
            foreach (RadListDataItem item in this.Items)
            {
                RadListVisualItem visual = item is DescriptionTextListDataItem ? new DescriptionTextListVisualItem() : new RadListVisualItem();
                visual.Data = item;
                visual.Text = item.Text;
                visual.Image = item.Image;
                this.ViewElement.Children.Add(visual);
            }

            if (this.selectedIndex >= this.Items.Count)
            {
                this.SelectedIndex = -1;
            }
        }
    }

    public partial class RadListElement
    {
        /// <summary>Holds the visual items one under another, each ItemHeight tall.</summary>
        private sealed class ItemsView : LightVisualElement
        {
            private readonly RadListElement list;

            public ItemsView(RadListElement list)
            {
                this.list = list;
            }

            protected override Type ThemeEffectiveType => typeof(LightVisualElement);

            protected override SizeF ArrangeOverride(SizeF finalSize)
            {
                float top = 0;
                foreach (RadElement child in this.Children)
                {
                    child.Arrange(new RectangleF(0, top, finalSize.Width, this.list.ItemHeight));
                    top += this.list.ItemHeight;
                }

                return finalSize;
            }
        }
    }

    public partial class RadListDataItemCollection
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        protected override void RemoveItem(int index)
        {
            RadListDataItem item = this[index];
            base.RemoveItem(index);
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public partial class RadListControl : RadControl
    {
        public RadListControl()
        {
            this.ListElement = this.AddPart(new RadListElement());
            this.ListElement.SelectedIndexChanged += (s, e) => this.Invalidate();
        }

        /// <summary>A click on an item selects it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RadListVisualItem item = this.ListElement.ViewElement.Children.OfType<RadListVisualItem>().FirstOrDefault(i => i.ControlBoundingRectangle.Contains(e.Location));
            if (item != null)
            {
                this.SelectedItem = item.Data;
            }
        }

        /// <summary>The selected item is painted highlighted.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RadListVisualItem selected = this.ListElement.ViewElement.Children.OfType<RadListVisualItem>().FirstOrDefault(i => i.Data == this.SelectedItem && i.Data != null);
            if (selected != null)
            {
                Rectangle bounds = selected.ControlBoundingRectangle;
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                TextRenderer.DrawText(e.Graphics, selected.Text, this.Font, bounds, SystemColors.HighlightText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        public event PositionChangedEventHandler SelectedIndexChanged
        {
            add { this.ListElement.SelectedIndexChanged += value; }
            remove { this.ListElement.SelectedIndexChanged -= value; }
        }

        public RadListElement ListElement { get; }

        public RadListDataItemCollection Items => this.ListElement.Items;

        public int SelectedIndex
        {
            get { return this.ListElement.SelectedIndex; }
            set { this.ListElement.SelectedIndex = value; }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.ListElement.SelectedItem; }
            set { this.ListElement.SelectedItem = value; }
        }

        public object SelectedValue
        {
            get { return this.ListElement.SelectedValue; }
            set { this.ListElement.SelectedValue = value; }
        }

        public SelectionMode SelectionMode
        {
            get { return this.ListElement.SelectionMode; }
            set { this.ListElement.SelectionMode = value; }
        }

        public int ItemHeight
        {
            get { return this.ListElement.ItemHeight; }
            set { this.ListElement.ItemHeight = value; }
        }

        public void BeginUpdate() => this.ListElement.BeginUpdate();

        public void EndUpdate() => this.ListElement.EndUpdate();
    }

    /// <summary>The drop-down list's element: a text box part and a popup form that holds the list.</summary>
    public partial class RadDropDownListElement : LightVisualElement
    {
        public RadDropDownListElement()
        {
            this.TextBox = this.AddPart(new RadDropDownTextBoxElement());
            this.ArrowButton = this.AddPart(new RadArrowButtonElement());
            this.ListElement = new RadListElement();
            this.PopupForm = new DropDownPopupForm();
            this.PopupForm.RootElement.Children.Add(this.ListElement);
            this.ListElement.SelectedIndexChanged += (s, e) =>
            {
                this.TextBox.Text = this.ListElement.SelectedItem?.Text ?? string.Empty;
                this.SelectedIndexChanged?.Invoke(this, e);
            };
        }

        public event PositionChangedEventHandler SelectedIndexChanged;

        public RadDropDownTextBoxElement TextBox { get; }

        public RadArrowButtonElement ArrowButton { get; }

        /// <summary>The list shown in the popup.</summary>
        public RadListElement ListElement { get; }

        public DropDownPopupForm PopupForm { get; }

        public DropDownPopupForm Popup => this.PopupForm;

        public RadListDataItemCollection Items => this.ListElement.Items;

        /// <summary>
        /// Stored only: the stub's text part behaves the same for every style, whereas in Telerik
        /// DropDownList keeps the user from typing into the text box and DropDown allows it.
        /// </summary>
        public RadDropDownStyle DropDownStyle { get; set; }

        public SortStyle SortStyle
        {
            get { return this.ListElement.SortStyle; }
            set { this.ListElement.SortStyle = value; }
        }

        public int SelectedIndex
        {
            get { return this.ListElement.SelectedIndex; }
            set { this.ListElement.SelectedIndex = value; }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.ListElement.SelectedItem; }
            set { this.ListElement.SelectedItem = value; }
        }

        public object SelectedValue
        {
            get { return this.ListElement.SelectedValue; }
            set { this.ListElement.SelectedValue = value; }
        }
    }

    public partial class RadDropDownTextBoxElement : LightVisualElement
    {
    }

    public partial class RadDropDownList : RadControl
    {
        public RadDropDownList()
        {
            this.DropDownListElement = this.AddPart(new RadDropDownListElement());
            this.DropDownListElement.SelectedIndexChanged += (s, e) => this.Text = this.DropDownListElement.TextBox.Text;
        }

        public event PositionChangedEventHandler SelectedIndexChanged
        {
            add { this.DropDownListElement.SelectedIndexChanged += value; }
            remove { this.DropDownListElement.SelectedIndexChanged -= value; }
        }

        public RadDropDownListElement DropDownListElement { get; }

        public RadListDataItemCollection Items => this.DropDownListElement.Items;

        public int SelectedIndex
        {
            get { return this.DropDownListElement.SelectedIndex; }
            set { this.DropDownListElement.SelectedIndex = value; }
        }

        public RadListDataItem SelectedItem
        {
            get { return this.DropDownListElement.SelectedItem; }
            set { this.DropDownListElement.SelectedItem = value; }
        }

        public object SelectedValue
        {
            get { return this.DropDownListElement.SelectedValue; }
            set { this.DropDownListElement.SelectedValue = value; }
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return this.DropDownListElement.DropDownStyle; }
            set { this.DropDownListElement.DropDownStyle = value; }
        }

        public SortStyle SortStyle
        {
            get { return this.DropDownListElement.SortStyle; }
            set { this.DropDownListElement.SortStyle = value; }
        }

        /// <summary>
        /// Stored only: the stub passes this to neither the element nor its popup, whereas
        /// Telerik's popup shows a grip the user can drag to resize it as this mode allows.
        /// </summary>
        public SizingMode DropDownSizingMode { get; set; }
    }
}
