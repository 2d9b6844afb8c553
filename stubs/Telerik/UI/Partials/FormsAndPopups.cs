// Stand-in for the form side of Telerik.WinControls.UI: forms and popups host an element tree like
// RadControl does (root element, form element with title bar and borders), so the designer's
// metadata walks reach the same elements a control's tree gives.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadForm : IComponentTreeHandler, ISupportInitialize
    {
        /// <summary>Designer-generated code brackets its property settings with BeginInit/EndInit; nothing is deferred.</summary>
        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        private RootRadElement formRootElement;
        private ComponentThemableElementTree formElementTree;
        private RadFormElement formElement;

        [Browsable(false)]
        public RootRadElement RootElement
        {
            get
            {
                this.EnsureElementTree();
                return this.formRootElement;
            }
        }

        [Browsable(false)]
        public ComponentThemableElementTree ElementTree
        {
            get
            {
                this.EnsureElementTree();
                return this.formElementTree;
            }
        }

        /// <summary>The element drawn as the form's frame: title bar and borders.</summary>
        [Browsable(false)]
        public RadFormElement FormElement
        {
            get
            {
                this.EnsureElementTree();
                return this.formElement;
            }
        }

        [Browsable(false)]
        public RadFormBehavior FormBehavior { get; set; }

        public virtual bool ControlDefinesThemeForElement(RadElement element)
        {
            return false;
        }

        public void LoadElementTree()
        {
            this.EnsureElementTree();
        }

        /// <summary>Loads the tree at the given size.</summary>
        public void LoadElementTree(Size desiredSize)
        {
            this.Size = desiredSize;
            this.EnsureElementTree();
        }

        protected virtual void CreateChildItems(RadElement parent)
        {
        }

        private void EnsureElementTree()
        {
            if (this.formRootElement != null)
            {
                return;
            }

            this.formElementTree = new ComponentThemableElementTree(this);
            this.formRootElement = new RootRadElement();
            this.formRootElement.SetElementTree(this.formElementTree);
            this.formElement = new RadFormElement();
            this.formRootElement.Children.Add(this.formElement);
            this.CreateChildItems(this.formRootElement);
        }
    }

    /// <summary>The frame element of a form: borders and title bar.</summary>
    public partial class RadFormElement
    {
        public RadFormElement()
        {
            this.Border = this.AddPart(new BorderPrimitive());
            this.ImageBorder = this.AddPart(new BorderPrimitive());
            this.TitleBar = this.AddPart(new RadTitleBarElement());
            this.MdiControlStrip = this.AddPart(new RadFormMdiControlStripItem());
        }

        public BorderPrimitive Border { get; }

        public BorderPrimitive ImageBorder { get; }

        public RadTitleBarElement TitleBar { get; }

        public RadFormMdiControlStripItem MdiControlStrip { get; }
    }

    /// <summary>How a form draws its frame; subclasses report MDI state.</summary>
    public partial class RadFormBehavior
    {
        public RadFormBehavior()
        {
        }

        public RadFormBehavior(IComponentTreeHandler treeHandler, bool shouldCreateChildren)
        {
            this.TreeHandler = treeHandler;
        }

        public IComponentTreeHandler TreeHandler { get; }

        protected virtual bool IsMdiChildMaximized => false;
    }

    /// <summary>A borderless form shown next to an owner element; the popup events are virtual.</summary>
    public partial class RadPopupControlBase : RadForm
    {
        public RadPopupControlBase()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
        }

        public RadPopupControlBase(RadElement owner) : this()
        {
            this.OwnerElement = owner;
        }

        public RadElement OwnerElement { get; }

        public virtual bool CanClosePopup(RadPopupCloseReason reason) => true;

        protected virtual Point GetCorrectedLocation(Rectangle alignmentRectangle) => alignmentRectangle.Location;

        public virtual bool OnKeyDown(Keys keyData) => false;

        public virtual bool OnMouseWheel(Control target, int delta) => false;

        protected virtual void OnPopupOpening(CancelEventArgs args)
        {
        }

        protected virtual void OnPopupOpened()
        {
        }

        protected virtual void OnPopupClosing(RadPopupClosingEventArgs args)
        {
        }

        public event RadPopupClosedEventHandler PopupClosed;

        /// <summary>Raises the opening hook, then shows the popup at the corrected location.</summary>
        public void ShowPopup(Rectangle alignmentRectangle)
        {
            CancelEventArgs opening = new CancelEventArgs();
            this.OnPopupOpening(opening);
            if (opening.Cancel)
            {
                return;
            }

            this.Location = this.GetCorrectedLocation(alignmentRectangle);
            this.Show();
            this.OnPopupOpened();
        }

        /// <summary>Asks the closing hooks; when none refuses, hides the popup and raises PopupClosed.</summary>
        public void ClosePopup(RadPopupCloseReason reason)
        {
            RadPopupClosingEventArgs closing = new RadPopupClosingEventArgs(reason);
            this.OnPopupClosing(closing);
            if (closing.Cancel || !this.CanClosePopup(reason))
            {
                return;
            }

            this.Hide();
            this.PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(reason));
        }

        /// <summary>Deactivating the popup closes it.</summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (this.Visible)
            {
                this.ClosePopup(RadPopupCloseReason.AppFocusChange);
            }
        }
    }

    public enum RadPopupCloseReason
    {
        CloseCalled,
        AppFocusChange,
    }

    public partial class RadPopupClosingEventArgs : CancelEventArgs
    {
        public RadPopupClosingEventArgs(RadPopupCloseReason closeReason)
        {
            this.CloseReason = closeReason;
        }

        public RadPopupCloseReason CloseReason { get; }
    }

    public partial class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason closeReason)
        {
            this.CloseReason = closeReason;
        }

        public RadPopupCloseReason CloseReason { get; }
    }

    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs e);
}
