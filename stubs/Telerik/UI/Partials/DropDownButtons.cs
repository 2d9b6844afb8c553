// Stand-in for the drop-down and split buttons of Telerik.WinControls.UI: an action button, an arrow
// button and a drop-down menu holding the items; the application menu and ribbon group buttons open
// their own kinds of drop-down.
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public enum DropDownButtonArrowPosition
    {
        Left,
        Right,
        Top,
        Bottom,
    }

    public partial class RadDropDownButtonElement : RadButtonItem
    {
        private RadDropDownMenu dropDownMenu;

        public RadDropDownButtonElement()
        {
            this.BorderElement = this.AddPart(new BorderPrimitive());
            this.ActionButton = this.AddPart(new RadButtonElement());
            this.ArrowButton = this.AddPart(new RadArrowButtonElement());
        }

        public BorderPrimitive BorderElement { get; }

        public RadButtonElement ActionButton { get; }

        public RadArrowButtonElement ArrowButton { get; }

        public DropDownButtonArrowPosition ArrowPosition { get; set; } = DropDownButtonArrowPosition.Right;

        public RadDirection DropDownDirection { get; set; } = RadDirection.Down;

        public bool ShowArrow
        {
            get { return this.ArrowButton.Visibility == ElementVisibility.Visible; }
            set { this.ArrowButton.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }

        /// <summary>The drop-down holding the items, made when first needed.</summary>
        public RadDropDownMenu DropDownMenu => this.dropDownMenu ?? (this.dropDownMenu = this.CreateDropDown());

        public RadItemOwnerCollection Items => this.DropDownMenu.Items;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.ActionButton.Text = value;
            }
        }

        protected virtual RadDropDownMenu CreateDropDown() => new RadDropDownMenu(this);
    }

    public partial class RadSplitButtonElement : RadDropDownButtonElement
    {
        public RadSplitButtonElement()
        {
            this.ButtonSeparator = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement ButtonSeparator { get; }

        public Size ArrowButtonMinSize
        {
            get { return this.ArrowButton.MinSize; }
            set { this.ArrowButton.MinSize = value; }
        }

        /// <summary>The item a click on the action part runs; none runs the first item's action.</summary>
        public RadItem DefaultItem { get; set; }

        public bool ExpandArrowButton { get; set; }
    }

    public partial class RadApplicationMenuButtonElement : RadDropDownButtonElement
    {
        protected override RadDropDownMenu CreateDropDown() => new RadApplicationMenuDropDown(this);
    }

    public partial class RadRibbonBarGroupDropDownButtonElement : RadDropDownButtonElement
    {
        protected override RadDropDownMenu CreateDropDown() => new RadRibbonBarGroupDropDownMenu(this);
    }

    /// <summary>The drop-down a collapsed ribbon group shows; its popup element holds the group's items.</summary>
    public partial class RadRibbonBarGroupDropDownMenu : RadDropDownMenu
    {
        public RadRibbonBarGroupDropDownMenu(RadElement owner) : base(owner)
        {
        }

        protected override RadElement ItemsHost => this.PopupElement;

        protected override RadElement CreatePopupElement() => new RadRibbonBarGroupDropDownMenuElement();
    }

    /// <summary>A drop-down menu element (fill, border, columns) holding a collapsed group's items.</summary>
    public partial class RadRibbonBarGroupDropDownMenuElement : RadDropDownMenuElement
    {
    }

    /// <summary>A control showing a drop-down button element; text, image and items go to the element.</summary>
    public partial class RadDropDownButton : RadControl
    {
        public RadDropDownButton()
        {
            this.DropDownButtonElement = this.AddPart(this.CreateButtonElement());
        }

        public RadDropDownButtonElement DropDownButtonElement { get; }

        public RadItemOwnerCollection Items => this.DropDownButtonElement.Items;

        public Image Image
        {
            get { return this.DropDownButtonElement.Image; }
            set { this.DropDownButtonElement.Image = value; }
        }

        public ContentAlignment ImageAlignment
        {
            get { return this.DropDownButtonElement.ImageAlignment; }
            set { this.DropDownButtonElement.ImageAlignment = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return this.DropDownButtonElement.TextAlignment; }
            set { this.DropDownButtonElement.TextAlignment = value; }
        }

        public TextImageRelation TextImageRelation
        {
            get { return this.DropDownButtonElement.TextImageRelation; }
            set { this.DropDownButtonElement.TextImageRelation = value; }
        }

        public DisplayStyle DisplayStyle
        {
            get { return this.DropDownButtonElement.DisplayStyle; }
            set { this.DropDownButtonElement.DisplayStyle = value; }
        }

        public RadDirection DropDownDirection
        {
            get { return this.DropDownButtonElement.DropDownDirection; }
            set { this.DropDownButtonElement.DropDownDirection = value; }
        }

        public bool ShowArrow
        {
            get { return this.DropDownButtonElement.ShowArrow; }
            set { this.DropDownButtonElement.ShowArrow = value; }
        }

        /// <summary>
        /// This list is only stored in this stub and gives no images to the items, unlike Telerik,
        /// where elements take their images from it by ImageIndex or ImageKey.
        /// </summary>
        public ImageList ImageList { get; set; }

        public ImageList SmallImageList { get; set; }

        protected virtual RadDropDownButtonElement CreateButtonElement() => new RadDropDownButtonElement();

        protected override void OnTextChanged(System.EventArgs e)
        {
            this.DropDownButtonElement.Text = this.Text;
            base.OnTextChanged(e);
        }
    }

    public partial class RadSplitButton : RadDropDownButton
    {
        public new RadSplitButtonElement DropDownButtonElement => (RadSplitButtonElement)base.DropDownButtonElement;

        public RadItem DefaultItem
        {
            get { return this.DropDownButtonElement.DefaultItem; }
            set { this.DropDownButtonElement.DefaultItem = value; }
        }

        protected override RadDropDownButtonElement CreateButtonElement() => new RadSplitButtonElement();
    }

    /// <summary>The application button: its drop-down has menu items, a right column and buttons.</summary>
    public partial class RadApplicationMenu : RadDropDownButton
    {
        private RadApplicationMenuDropDown MenuDropDown => (RadApplicationMenuDropDown)this.DropDownButtonElement.DropDownMenu;

        public RadItemOwnerCollection RightColumnItems => this.MenuDropDown.RightColumnItems;

        public RadItemOwnerCollection ButtonItems => this.MenuDropDown.ButtonItems;

        protected override RadDropDownButtonElement CreateButtonElement() => new RadApplicationMenuButtonElement();
    }
}
