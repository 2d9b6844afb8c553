// Stand-in for the control library's element-tree hosts (Telerik.WinControls): RadElementTree,
// ComponentThemableElementTree, IComponentTreeHandler and RadControl, a WinForms control that
// owns a tree of elements styled by the registered themes, and paints them plainly (back colours, texts).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public partial interface IComponentTreeHandler
    {
        RootRadElement RootElement { get; }
        ComponentThemableElementTree ElementTree { get; }
        string ThemeName { get; set; }
        string ThemeClassName { get; set; }
        bool ControlDefinesThemeForElement(RadElement element);
    }

    public partial class RadElementTree
    {
        public RadElementTree(IComponentTreeHandler owner)
        {
            this.ComponentTreeHandler = owner;
        }

        public IComponentTreeHandler ComponentTreeHandler { get; }

        public Control Control => this.ComponentTreeHandler as Control;

        public RootRadElement RootElement => this.ComponentTreeHandler.RootElement;

        /// <summary>The deepest visible element whose bounds hold the point (control coordinates).</summary>
        public RadElement GetElementAtPoint(Point point)
        {
            RadElement found = null;
            RadElement current = this.RootElement;
            while (current != null && current.Visibility == ElementVisibility.Visible && current.ControlBoundingRectangle.Contains(point))
            {
                found = current;
                RadElement next = null;
                for (int i = current.Children.Count - 1; i >= 0; i--)
                {
                    RadElement child = current.Children[i];
                    if (child.Visibility == ElementVisibility.Visible && child.ControlBoundingRectangle.Contains(point))
                    {
                        next = child;
                        break;
                    }
                }

                current = next;
            }

            return found;
        }
    }

    public partial class ComponentThemableElementTree : RadElementTree
    {
        public ComponentThemableElementTree(IComponentTreeHandler owner) : base(owner)
        {
        }

        public string ThemeName => this.ComponentTreeHandler.ThemeName;

        public string ThemeClassName => this.ComponentTreeHandler.ThemeClassName;
    }

    [ToolboxItem(false)]
    public partial class RadControl : ScrollableControl, IComponentTreeHandler, ISupportInitialize
    {
        private readonly ComponentThemableElementTree elementTree;
        private readonly RootRadElement rootElement;
        private string themeName = string.Empty;
        private string themeClassName;
        private bool elementTreeLoaded;
        private int initCount;

        public RadControl()
        {
            // Like the library's controls, any control may take a transparent back colour.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.elementTree = new ComponentThemableElementTree(this);
            this.rootElement = this.CreateRootElement();
            this.rootElement.SetElementTree(this.elementTree);
            this.CreateChildItems(this.rootElement);
        }

        [Browsable(false)]
        public RootRadElement RootElement => this.rootElement;

        [Browsable(false)]
        public ComponentThemableElementTree ElementTree => this.elementTree;

        [Browsable(false)]
        public bool IsElementTreeLoaded => this.elementTreeLoaded;

        /// <summary>The registered theme whose styles this control's elements take; set again to re-apply.</summary>
        [DefaultValue("")]
        public string ThemeName
        {
            get { return this.themeName; }
            set
            {
                this.themeName = value ?? string.Empty;
                if (this.elementTreeLoaded)
                {
                    this.ApplyTheme();
                }
            }
        }

        /// <summary>The control type name theme registrations are matched against.</summary>
        public virtual string ThemeClassName
        {
            get { return this.themeClassName ?? this.GetType().FullName; }
            set { this.themeClassName = value; }
        }

        protected virtual RootRadElement CreateRootElement()
        {
            return new RootRadElement();
        }

        protected virtual void CreateChildItems(RadElement parent)
        {
        }

        public virtual bool ControlDefinesThemeForElement(RadElement element)
        {
            return false;
        }

        /// <summary>Marks the tree loaded, applies the theme and lays the elements out in the client area.</summary>
        public void LoadElementTree()
        {
            this.LoadElementTree(this.ClientSize);
        }

        public void LoadElementTree(Size desiredSize)
        {
            this.elementTreeLoaded = true;
            this.rootElement.MarkLoaded();
            this.ApplyTheme();
            this.rootElement.Measure(desiredSize);
            this.rootElement.Arrange(new RectangleF(PointF.Empty, desiredSize));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!this.elementTreeLoaded)
            {
                this.LoadElementTree();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (this.elementTreeLoaded)
            {
                this.rootElement.Measure(this.ClientSize);
                this.rootElement.Arrange(new RectangleF(PointF.Empty, this.ClientSize));
            }
        }

        /// <summary>A control given no size gets room for one line of text (a preview shows it at its own size).</summary>
        protected override Size DefaultSize => new Size(120, 24);

        /// <summary>Paints the visible elements, parents first: each one's back colour, then its text (html-like text as plain lines).</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.elementTreeLoaded)
            {
                this.PaintElement(e.Graphics, this.rootElement);
            }
        }

        private void PaintElement(Graphics graphics, RadElement element)
        {
            if (element.Visibility != ElementVisibility.Visible)
            {
                return;
            }

            Rectangle bounds = element.ControlBoundingRectangle;
            if (bounds.Width > 0 && bounds.Height > 0 && element is VisualElement visual)
            {
                if (visual.BackColor.A > 0)
                {
                    using (SolidBrush brush = new SolidBrush(visual.BackColor))
                    {
                        // Only a flat fill of the back colour is drawn here; the library also
                        // paints gradients, borders and images from an element's theme settings.
                        graphics.FillRectangle(brush, bounds);
                    }
                }

                string text = UI.RadLabel.PlainText((element as RadItem)?.Text);
                if (!string.IsNullOrEmpty(text))
                {
                    // The text is always drawn centred, with an ellipsis where it does not fit,
                    // whatever text alignment the element sets; the library's text primitives lay
                    // text out by the element's own alignment settings.
                    TextRenderer.DrawText(graphics, text, visual.Font ?? this.Font, bounds, visual.ForeColor.A > 0 ? visual.ForeColor : this.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }

            foreach (RadElement child in element.Children)
            {
                this.PaintElement(graphics, child);
            }
        }

        /// <summary>Re-applies the theme to the element tree; the theme part of the stand-in fills this in.</summary>
        partial void ApplyThemeCore();

        private void ApplyTheme()
        {
            this.ApplyThemeCore();
        }

        public virtual void BeginInit()
        {
            this.initCount++;
        }

        public virtual void EndInit()
        {
            if (this.initCount > 0)
            {
                this.initCount--;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.rootElement.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
