// Stand-in for the page view of Telerik.WinControls.UI: pages are panels shown by the control, each
// with an item in the view element; the view element's type follows ViewMode (strip, stack,
// outlook, explorer bar, backstage, navigation view, office navigation bar), and removing a page
// asks PageRemoving first.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum PageViewItemDragMode
    {
        None,
        Preview,
    }

    public enum StripViewButtons
    {
        None,
        All,
    }

    public partial class RadPageView : RadControl
    {
        private PageViewMode viewMode = PageViewMode.Strip;
        private RadPageViewPage selectedPage;

        public RadPageView()
        {
            this.Pages = new RadPageViewPageCollection(this);
            this.ViewElement = this.AddPart(CreateViewElement(this.viewMode));
        }

        public event EventHandler<RadPageViewCancelEventArgs> PageRemoving;

        public event EventHandler SelectedPageChanged;

        public RadPageViewPageCollection Pages { get; }

        public RadPageViewElement ViewElement { get; private set; }

        /// <summary>Setting it replaces the view element with one of the mode's type, holding the same page items.</summary>
        public PageViewMode ViewMode
        {
            get { return this.viewMode; }
            set
            {
                if (value == this.viewMode)
                {
                    return;
                }

                this.viewMode = value;
                this.RootElement.Children.Remove(this.ViewElement);
                this.ViewElement = this.AddPart(CreateViewElement(value));
                foreach (RadPageViewPage page in this.Pages)
                {
                    this.ViewElement.AddItem(page.Item);
                }
            }
        }

        public RadPageViewPage SelectedPage
        {
            get { return this.selectedPage; }
            set
            {
                if (value == this.selectedPage)
                {
                    return;
                }

                // The page switches at once in this stub, while the library first raises
                // SelectedPageChanging, whose handlers can cancel the change.
                this.selectedPage = value;
                foreach (RadPageViewPage page in this.Pages)
                {
                    page.Visible = page == value;
                }

                this.SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A page added to the controls (as a form's designer code does) is one of the pages.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RadPageViewPage page = e.Control as RadPageViewPage;
            if (page != null && !this.Pages.Contains(page))
            {
                this.Pages.Add(page);
            }
        }

        internal void OnPageAdded(RadPageViewPage page)
        {
            page.Dock = DockStyle.Fill;
            this.Controls.Add(page);
            this.ViewElement.AddItem(page.Item);
            if (this.selectedPage == null)
            {
                this.SelectedPage = page;
            }
            else
            {
                page.Visible = false;
            }
        }

        internal bool OnPageRemoving(RadPageViewPage page)
        {
            RadPageViewCancelEventArgs e = new RadPageViewCancelEventArgs(page);
            this.PageRemoving?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void OnPageRemoved(RadPageViewPage page)
        {
            this.Controls.Remove(page);
            this.ViewElement.RemoveItem(page.Item);
            if (this.selectedPage == page)
            {
                this.SelectedPage = this.Pages.Count > 0 ? this.Pages[0] : null;
            }
        }

        private static RadPageViewElement CreateViewElement(PageViewMode mode)
        {
            switch (mode)
            {
                case PageViewMode.Stack: return new RadPageViewStackElement();
                case PageViewMode.Outlook: return new RadPageViewOutlookElement();
                case PageViewMode.ExplorerBar: return new RadPageViewExplorerBarElement();
                case PageViewMode.Backstage: return new RadPageViewBackstageElement();
                case PageViewMode.NavigationView: return new RadPageViewNavigationViewElement();
                case PageViewMode.OfficeNavigationBar: return new RadOfficeNavigationBarElement();
                default: return new RadPageViewStripElement();
            }
        }
    }

    /// <summary>The pages; adding shows the page in the control, removing asks PageRemoving first.</summary>
    public partial class RadPageViewPageCollection : RadCollection<RadPageViewPage>
    {
        private readonly RadPageView owner;

        public RadPageViewPageCollection(RadPageView owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RadPageViewPage item)
        {
            base.InsertItem(index, item);
            this.owner.OnPageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            RadPageViewPage page = this[index];
            if (!this.owner.OnPageRemoving(page))
            {
                return;
            }

            base.RemoveItem(index);
            this.owner.OnPageRemoved(page);
        }

        protected override void ClearItems()
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                this.RemoveItem(i);
            }
        }
    }

    public partial class RadPageViewCancelEventArgs : CancelEventArgs
    {
        public RadPageViewCancelEventArgs(RadPageViewPage page)
        {
            this.Page = page;
        }

        public RadPageViewPage Page { get; }
    }

    /// <summary>A page: a panel with an item standing for it in the view element.</summary>
    public partial class RadPageViewPage : Panel
    {
        public RadPageViewPage()
        {
            this.Item = this.CreateItem();
            this.Item.Page = this;
        }

        public RadPageViewItem Item { get; }

        public Image Image
        {
            get { return this.Item.Image; }
            set { this.Item.Image = value; }
        }

        protected virtual RadPageViewItem CreateItem() => new RadPageViewItem();

        protected override void OnTextChanged(EventArgs e)
        {
            this.Item.Text = this.Text;
            base.OnTextChanged(e);
        }
    }

    public partial class RadPageViewItem : LightVisualElement
    {
        public RadPageViewPage Page { get; internal set; }

        public bool IsPinned { get; set; }

        /// <summary>True for the view's own buttons rather than page items.</summary>
        public bool IsSystemItem { get; set; }
    }

    /// <summary>The view of the pages: its items container holds one item per page.</summary>
    public partial class RadPageViewElement : LightVisualElement
    {
        public RadPageViewElement()
        {
            this.ItemContainer = this.AddPart(new RadPageViewStripItemContainerElement());
            this.ContentArea = this.AddPart(new LightVisualElement());
            this.Footer = this.AddPart(new LightVisualElement());
            this.Items = new RadItemOwnerCollection(this.ItemContainer.ItemsHost);
        }

        /// <summary>The items of the view: one per page, and any other strip items.</summary>
        public RadItemOwnerCollection Items { get; }

        public RadPageViewStripItemContainerElement ItemContainer { get; }

        public LightVisualElement ContentArea { get; }

        public LightVisualElement Footer { get; }

        public PageViewItemDragMode ItemDragMode { get; set; }

        public bool ShowItemCloseButton { get; set; }

        internal void AddItem(RadPageViewItem item)
        {
            this.Items.Add(item);
        }

        internal void RemoveItem(RadPageViewItem item)
        {
            this.Items.Remove(item);
        }
    }

    public partial class RadPageViewStripItemContainerElement : LightVisualElement
    {
        public RadPageViewStripItemContainerElement()
        {
            this.ItemsHost = this.AddPart(new LightVisualElement());
            this.ButtonsPanel = this.AddPart(new StripViewButtonsPanel());
        }

        /// <summary>Holds the page items.</summary>
        public LightVisualElement ItemsHost { get; }

        public StripViewButtonsPanel ButtonsPanel { get; }
    }

    /// <summary>The strip's buttons: scroll left and right, the item list and close.</summary>
    public partial class StripViewButtonsPanel : LightVisualElement
    {
        public StripViewButtonsPanel()
        {
            this.ScrollLeftButton = this.AddPart(new RadButtonElement());
            this.ScrollRightButton = this.AddPart(new RadButtonElement());
            this.ItemListButton = this.AddPart(new RadButtonElement());
            this.CloseButton = this.AddPart(new RadButtonElement());
        }

        public RadButtonElement ScrollLeftButton { get; }

        public RadButtonElement ScrollRightButton { get; }

        public RadButtonElement ItemListButton { get; }

        public RadButtonElement CloseButton { get; }
    }

    public partial class RadPageViewStripElement : RadPageViewElement
    {
        public RadPageViewStripElement()
        {
            this.NewItem = this.ItemContainer.AddPart(new RadPageViewItem { IsSystemItem = true });
        }

        /// <summary>The item shown as a preview (its buttons take the enabled state).</summary>
        public RadPageViewItem PreviewItem { get; set; }

        public RadPageViewItem NewItem { get; }

        public bool ShowItemPinButton { get; set; }

        public StripViewButtons StripButtons { get; set; }

        public StripViewAlignment StripAlignment { get; set; }

        public StripViewNewItemVisibility NewItemVisibility { get; set; }
    }

    public partial class RadPageViewStackElement : RadPageViewElement
    {
        public StackViewItemSelectionMode ItemSelectionMode { get; set; }

        public StackViewPosition StackPosition { get; set; }
    }

    public partial class RadPageViewOutlookElement : RadPageViewStackElement
    {
        public RadPageViewOutlookElement()
        {
            this.OverflowGrip = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement OverflowGrip { get; }

        /// <summary>Moves the grip down by one item: the last visible item goes to the overflow.</summary>
        public void DragGripDown()
        {
            RadElement last = null;
            foreach (RadElement item in this.ItemContainer.ItemsHost.Children)
            {
                if (item.Visibility == ElementVisibility.Visible)
                {
                    last = item;
                }
            }

            if (last != null)
            {
                last.Visibility = ElementVisibility.Collapsed;
            }
        }
    }

    public partial class RadPageViewExplorerBarElement : RadPageViewStackElement
    {
    }

    public partial class RadPageViewBackstageElement : RadPageViewStripElement
    {
    }

    public partial class RadPageViewNavigationViewElement : RadPageViewStripElement
    {
        public NavigationViewDisplayModes DisplayMode { get; set; }
    }

    public partial class RadOfficeNavigationBarElement : RadPageViewOutlookElement
    {
        public bool UseCompactFont { get; set; }
    }
}
