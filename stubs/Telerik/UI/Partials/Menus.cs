// Stand-in for the menus of Telerik.WinControls.UI: menu items whose sub-items live in a drop-down
// (a popup form with its own element tree), menu bars, context menus and the application menu's
// drop-down with its right column and button areas. A menu bar shows its items in a hosted WinForms
// MenuStrip: a drop-down is filled from the item's sub-items each time it opens (after the item's
// DropDownOpening), and choosing an entry clicks its item.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>A popup listing items; they are children of its popup element.</summary>
    public partial class RadDropDownMenu : RadPopupControlBase
    {
        public RadDropDownMenu() : this(null)
        {
        }

        public RadDropDownMenu(RadElement owner) : base(owner)
        {
            this.PopupElement = this.CreatePopupElement();
            this.Items = new RadItemOwnerCollection(this.ItemsHost);
        }

        public RadElement PopupElement { get; }

        public RadItemOwnerCollection Items { get; set; }

        /// <summary>The element the items are placed under.</summary>
        protected virtual RadElement ItemsHost => ((RadDropDownMenuElement)this.PopupElement).LayoutPanel;

        protected virtual RadElement CreatePopupElement() => new RadDropDownMenuElement();

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            parent.Children.Add(this.PopupElement);
        }
    }

    public partial class RadDropDownMenuElement : LightVisualElement
    {
        public RadDropDownMenuElement()
        {
            this.Fill = this.AddPart(new FillPrimitive());
            this.LeftColumnFill = this.AddPart(new FillPrimitive());
            this.LeftColumnBorder = this.AddPart(new BorderPrimitive());
            this.LeftColumnElement = this.AddPart(new LightVisualElement());
            this.HeaderColumnFill = this.AddPart(new FillPrimitive());
            this.HeaderColumnBorder = this.AddPart(new BorderPrimitive());
            this.HeaderColumnImage = this.AddPart(new ImagePrimitive());
            this.HeaderColumnText = this.AddPart(new TextPrimitive());
            this.LayoutPanel = this.AddPart(new LightVisualElement());
            this.Border = this.AddPart(new BorderPrimitive());
        }

        public FillPrimitive Fill { get; }

        public BorderPrimitive Border { get; }

        public FillPrimitive LeftColumnFill { get; }

        public BorderPrimitive LeftColumnBorder { get; }

        public LightVisualElement LeftColumnElement { get; }

        public FillPrimitive HeaderColumnFill { get; }

        public BorderPrimitive HeaderColumnBorder { get; }

        public ImagePrimitive HeaderColumnImage { get; }

        public TextPrimitive HeaderColumnText { get; }

        public LightVisualElement LayoutPanel { get; }
    }

    /// <summary>The application menu's drop-down: menu items, a right column and a row of buttons.</summary>
    public partial class RadApplicationMenuDropDown : RadDropDownMenu
    {
        public RadApplicationMenuDropDown(RadElement owner) : base(owner)
        {
            RadApplicationMenuDropDownElement element = (RadApplicationMenuDropDownElement)this.PopupElement;
            this.RightColumnItems = new RadItemOwnerCollection(element.TopRightContentElement);
            this.ButtonItems = new RadItemOwnerCollection(element.BottomContentElement);
        }

        public RadItemOwnerCollection RightColumnItems { get; }

        public RadItemOwnerCollection ButtonItems { get; }

        protected override RadElement ItemsHost => ((RadApplicationMenuDropDownElement)this.PopupElement).MenuElement.LayoutPanel;

        protected override RadElement CreatePopupElement() => new RadApplicationMenuDropDownElement();
    }

    public partial class RadApplicationMenuDropDownElement : LightVisualElement
    {
        public RadApplicationMenuDropDownElement()
        {
            this.TopContentElement = this.AddPart(new RadApplicationMenuContentElement());
            this.ContentElement = this.AddPart(new RadApplicationMenuContentElement());
            this.MenuElement = this.ContentElement.AddPart(new RadDropDownMenuElement());
            this.TopRightContentElement = this.ContentElement.AddPart(new RadApplicationMenuRightColumnElement());
            this.BottomContentElement = this.AddPart(new RadApplicationMenuContentElement());
        }

        public RadApplicationMenuContentElement TopContentElement { get; }

        public RadApplicationMenuContentElement ContentElement { get; }

        public RadDropDownMenuElement MenuElement { get; }

        public RadApplicationMenuRightColumnElement TopRightContentElement { get; }

        public RadApplicationMenuContentElement BottomContentElement { get; }
    }

    /// <summary>An area of the application menu's drop-down, with its fill and border.</summary>
    public partial class RadApplicationMenuContentElement : LightVisualElement
    {
        public RadApplicationMenuContentElement()
        {
            this.Fill = this.AddPart(new FillPrimitive());
            this.Border = this.AddPart(new BorderPrimitive());
        }

        public FillPrimitive Fill { get; }

        public BorderPrimitive Border { get; }
    }

    /// <summary>The right column of the application menu, beside a left column.</summary>
    public partial class RadApplicationMenuRightColumnElement : RadApplicationMenuContentElement
    {
        public RadApplicationMenuRightColumnElement()
        {
            this.LeftColumnElement = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement LeftColumnElement { get; }
    }

    /// <summary>An item with sub-items; they live in its drop-down, made when first needed.</summary>
    public partial class RadMenuItemBase : RadButtonItem
    {
        private RadDropDownMenu dropDown;

        public event CancelEventHandler DropDownOpening;

        public RadDropDownMenu DropDown => this.dropDown ?? (this.dropDown = new RadDropDownMenu(this));

        public RadItemOwnerCollection Items => this.DropDown.Items;

        public bool HasChildren => this.dropDown != null && this.dropDown.Items.Count > 0;

        /// <summary>Asks DropDownOpening before the drop-down shows; true when nobody cancelled.</summary>
        protected internal virtual bool OnDropDownOpening()
        {
            CancelEventArgs e = new CancelEventArgs();
            this.DropDownOpening?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    public partial class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem()
        {
            this.Fill = this.AddPart(new FillPrimitive());
            this.Border = this.AddPart(new BorderPrimitive());
            this.Layout = this.AddPart(new RadMenuLayout());
        }

        public FillPrimitive Fill { get; }

        public BorderPrimitive Border { get; }

        public RadMenuItem(string text) : this()
        {
            this.Text = text;
        }

        public RadMenuItem(string text, object tag) : this(text)
        {
            this.Tag = tag;
        }

        public RadMenuLayout Layout { get; }

        public bool CheckOnClick { get; set; }

        public ToggleState ToggleState { get; set; }

        public bool IsChecked
        {
            get { return this.ToggleState == ToggleState.On; }
            set { this.ToggleState = value ? ToggleState.On : ToggleState.Off; }
        }

        public string DescriptionText { get; set; }

        public string DropDownHeaderText { get; set; }

        public string KeyTip { get; set; }

        public string AccessibleDescription { get; set; }

        public Padding BorderThickness { get; set; }

        /// <summary>True for an item placed directly on a menu bar.</summary>
        public bool IsMainMenuItem => this.Parent is RadMenuElement || this.Parent?.Parent is RadMenuElement;

        public object Owner { get; set; }

        public RadCollection<RadShortcut> Shortcuts { get; } = new RadCollection<RadShortcut>();

        protected virtual bool CanHandleShortcut(ShortcutEventArgs e) => this.Enabled;
    }

    /// <summary>A menu item's layout: the left column (check mark, then the image in its holder), the text panel and the arrow.</summary>
    public partial class RadMenuLayout : LightVisualElement
    {
        public RadMenuLayout()
        {
            LightVisualElement leftColumn = this.AddPart(new LightVisualElement());
            this.Checkmark = leftColumn.AddPart(new RadCheckmark());
            LightVisualElement imageHolder = leftColumn.AddPart(new LightVisualElement());
            imageHolder.AddPart(new ImagePrimitive());
            LightVisualElement textPanel = this.AddPart(new LightVisualElement());
            textPanel.AddPart(new TextPrimitive());
            textPanel.AddPart(new TextPrimitive());
            this.AddPart(new ArrowPrimitive());
        }

        public RadCheckmark Checkmark { get; }
    }

    public partial class RadMenuSeparatorItem : RadMenuItemBase
    {
        public ElementVisibility TextVisibility { get; set; } = ElementVisibility.Collapsed;
    }

    /// <summary>A menu item drawn as a button: its parts are the left (image) column and the button holding the text.</summary>
    public partial class RadMenuButtonItem : RadMenuItemBase
    {
        public RadMenuButtonItem()
        {
            this.LeftColumnElement = this.AddPart(new LightVisualElement());
            this.ButtonElement = this.AddPart(new RadButtonElement());
        }

        public RadMenuButtonItem(string text) : this()
        {
            this.Text = text;
        }

        public LightVisualElement LeftColumnElement { get; }

        public RadButtonElement ButtonElement { get; }
    }

    public partial class RadMenuHeaderItem : RadMenuItemBase
    {
        public RadMenuHeaderItem()
        {
        }

        public RadMenuHeaderItem(string text)
        {
            this.Text = text;
        }
    }

    public partial class RadMenuComboItem : RadMenuItemBase
    {
        public RadMenuComboItem()
        {
            this.ComboBoxElement = this.AddPart(new RadDropDownListElement());
        }

        public RadDropDownListElement ComboBoxElement { get; }
    }

    /// <summary>An item showing any element; setting ContentElement puts it in the item.</summary>
    public partial class RadMenuContentItem : RadMenuItemBase
    {
        private RadElement contentElement;

        public RadElement ContentElement
        {
            get { return this.contentElement; }
            set
            {
                if (this.contentElement != null)
                {
                    this.Children.Remove(this.contentElement);
                }

                this.contentElement = value;
                if (value != null)
                {
                    this.Children.Add(value);
                }
            }
        }
    }

    /// <summary>An item hosting a WinForms control.</summary>
    public partial class RadMenuHostItem : RadMenuItemBase
    {
        public RadMenuHostItem(Control hostedControl)
        {
            this.HostedControl = hostedControl;
        }

        public Control HostedControl { get; }
    }

    /// <summary>A menu bar; its items are children of the menu element's items layout.</summary>
    public partial class RadMenu : RadControl
    {
        private readonly MenuStrip strip = new MenuStrip { Dock = DockStyle.Fill };

        public RadMenu()
        {
            this.MenuElement = this.AddPart(new RadMenuElement());
            this.Dock = DockStyle.Top;
            this.Controls.Add(this.strip);
        }

        /// <summary>A menu bar is as tall as its strip, whatever height it is given.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, this.strip.PreferredSize.Height, specified);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.strip.Items.Clear();
            foreach (RadItem item in this.Items)
            {
                this.strip.Items.Add(ShownEntry(item, true));
            }
        }

        /// <summary>The strip entry of an item; a bar's own items always open a drop-down, as their sub-items may be added when it opens.</summary>
        private static ToolStripItem ShownEntry(RadItem item, bool onBar)
        {
            if (item is RadMenuSeparatorItem)
            {
                return new ToolStripSeparator();
            }

            ToolStripMenuItem entry = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled, Visible = item.Visibility == ElementVisibility.Visible };
            RadMenuItemBase menuItem = item as RadMenuItemBase;
            entry.Checked = (item as RadMenuItem)?.IsChecked ?? false;
            if (menuItem != null && (onBar || menuItem.HasChildren))
            {
                entry.DropDownItems.Add(new ToolStripMenuItem());
                entry.DropDownOpening += (sender, e) =>
                {
                    entry.DropDownItems.Clear();
                    if (menuItem.OnDropDownOpening())
                    {
                        foreach (RadItem child in menuItem.Items)
                        {
                            entry.DropDownItems.Add(ShownEntry(child, false));
                        }
                    }
                };
            }
            else
            {
                entry.Click += (sender, e) => item.PerformClick();
            }

            return entry;
        }

        public RadMenuElement MenuElement { get; }

        public RadItemOwnerCollection Items => this.MenuElement.Items;
    }

    public partial class RadMenuElement : LightVisualElement
    {
        public RadMenuElement()
        {
            this.MenuFill = this.AddPart(new FillPrimitive());
            this.ItemsLayout = this.AddPart(new LightVisualElement());
            this.SystemButtons = this.AddPart(new LightVisualElement());
            this.MinimizeButton = this.SystemButtons.AddPart(new RadButtonElement());
            this.MaximizeButton = this.SystemButtons.AddPart(new RadButtonElement());
            this.CloseButton = this.SystemButtons.AddPart(new RadButtonElement());
            this.MenuBorder = this.AddPart(new BorderPrimitive());
            this.Items = new RadItemOwnerCollection(this.ItemsLayout);
        }

        public RadItemOwnerCollection Items { get; }

        public FillPrimitive MenuFill { get; }

        public BorderPrimitive MenuBorder { get; }

        public LightVisualElement ItemsLayout { get; }

        public LightVisualElement SystemButtons { get; }

        public RadButtonElement MinimizeButton { get; }

        public RadButtonElement MaximizeButton { get; }

        public RadButtonElement CloseButton { get; }
    }

    /// <summary>A context menu; showing it asks OnDropDownOpening first.</summary>
    public partial class RadContextMenu : Component
    {
        public RadItemOwnerCollection Items { get; set; }

        public string ThemeName { get; set; }

        protected virtual void OnDropDownOpening(CancelEventArgs args)
        {
        }

        /// <summary>Shows the drop-down at a screen point over the active form (with none active, the last opened form that is visible).</summary>
        public void Show(Point screenLocation)
        {
            CancelEventArgs args = new CancelEventArgs();
            this.OnDropDownOpening(args);
            Form anchor = Form.ActiveForm;
            for (int i = Application.OpenForms.Count - 1; anchor == null && i >= 0; i--)
            {
                anchor = Application.OpenForms[i].Visible ? Application.OpenForms[i] : null;
            }

            if (!args.Cancel && anchor != null)
            {
                this.DropDown.Show(anchor, anchor.PointToClient(screenLocation));
            }
        }
    }
}
