// Stand-in for the control library's element tree (Telerik.WinControls): RadElement and its
// collection, VisualElement, RadComponentElement, RadItem and RootRadElement, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public partial class RadElement : RadObject
    {
        public static RadProperty BoundsProperty = RadProperty.Register("Bounds", typeof(Rectangle), typeof(RadElement), new RadElementPropertyMetadata(Rectangle.Empty, ElementPropertyOptions.AffectsLayout));
        public static RadProperty MarginProperty = RadProperty.Register("Margin", typeof(Padding), typeof(RadElement), new RadElementPropertyMetadata(Padding.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty PaddingProperty = RadProperty.Register("Padding", typeof(Padding), typeof(RadElement), new RadElementPropertyMetadata(Padding.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty MinSizeProperty = RadProperty.Register("MinSize", typeof(Size), typeof(RadElement), new RadElementPropertyMetadata(Size.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty MaxSizeProperty = RadProperty.Register("MaxSize", typeof(Size), typeof(RadElement), new RadElementPropertyMetadata(Size.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty PositionOffsetProperty = RadProperty.Register("PositionOffset", typeof(SizeF), typeof(RadElement), new RadElementPropertyMetadata(SizeF.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty ShapeProperty = RadProperty.Register("Shape", typeof(ElementShape), typeof(RadElement), new RadElementPropertyMetadata(null, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty BackgroundShapeProperty = RadProperty.Register("BackgroundShape", typeof(RadImageShape), typeof(RadElement), new RadElementPropertyMetadata(null, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty VisibilityProperty = RadProperty.Register("Visibility", typeof(ElementVisibility), typeof(RadElement), new RadElementPropertyMetadata(ElementVisibility.Visible, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty AutoSizeProperty = RadProperty.Register("AutoSize", typeof(bool), typeof(RadElement), new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsLayout));
        public static RadProperty AutoSizeModeProperty = RadProperty.Register("AutoSizeMode", typeof(RadAutoSizeMode), typeof(RadElement), new RadElementPropertyMetadata(RadAutoSizeMode.WrapAroundChildren, ElementPropertyOptions.AffectsLayout));
        public static RadProperty AlignmentProperty = RadProperty.Register("Alignment", typeof(ContentAlignment), typeof(RadElement), new RadElementPropertyMetadata(ContentAlignment.TopLeft, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty StretchHorizontallyProperty = RadProperty.Register("StretchHorizontally", typeof(bool), typeof(RadElement), new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty StretchVerticallyProperty = RadProperty.Register("StretchVertically", typeof(bool), typeof(RadElement), new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty AngleTransformProperty = RadProperty.Register("AngleTransform", typeof(float), typeof(RadElement), new RadElementPropertyMetadata(0f, ElementPropertyOptions.AffectsDisplay));
        public static RadProperty ScaleTransformProperty = RadProperty.Register("ScaleTransform", typeof(SizeF), typeof(RadElement), new RadElementPropertyMetadata(new SizeF(1f, 1f), ElementPropertyOptions.AffectsDisplay));
        public static RadProperty EnabledProperty = RadProperty.Register("Enabled", typeof(bool), typeof(RadElement), new RadElementPropertyMetadata(true, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsTheme));
        public static RadProperty IsMouseOverProperty = RadProperty.Register("IsMouseOver", typeof(bool), typeof(RadElement), new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsTheme));
        public static RadProperty IsMouseDownProperty = RadProperty.Register("IsMouseDown", typeof(bool), typeof(RadElement), new RadElementPropertyMetadata(false, ElementPropertyOptions.AffectsTheme));

        private readonly RadElementCollection children;
        private ComponentThemableElementTree elementTree;
        private RadElement parent;
        private string name = string.Empty;
        private string className;
        private bool measureValid;
        private bool arrangeValid;

        public RadElement()
        {
            this.children = new RadElementCollection(this);
            this.InitializeFields();
            this.CreateChildElements();
        }

        public event EventHandler Click;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;

        public RadElementCollection Children => this.children;

        public RadElement Parent => this.parent;

        /// <summary>The tree of the control this element is shown in; null while it is in none.</summary>
        public ComponentThemableElementTree ElementTree
        {
            get { return this.elementTree; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value ?? string.Empty; }
        }

        public string Class
        {
            get { return this.className; }
            set { this.className = value; }
        }

        public object Tag { get; set; }

        public ElementState ElementState { get; private set; }

        public ElementVisibility Visibility
        {
            get { return (ElementVisibility)this.GetValue(VisibilityProperty); }
            set { this.SetValue(VisibilityProperty, value); }
        }

        public bool IsElementVisible
        {
            get
            {
                for (RadElement element = this; element != null; element = element.Parent)
                {
                    if (element.Visibility != ElementVisibility.Visible)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public Rectangle Bounds
        {
            get { return (Rectangle)this.GetValue(BoundsProperty); }
            set { this.SetValue(BoundsProperty, value); }
        }

        public Size Size
        {
            get { return this.Bounds.Size; }
            set { this.Bounds = new Rectangle(this.Bounds.Location, value); }
        }

        public Point Location
        {
            get { return this.Bounds.Location; }
            set { this.Bounds = new Rectangle(value, this.Bounds.Size); }
        }

        public Padding Margin
        {
            get { return (Padding)this.GetValue(MarginProperty); }
            set { this.SetValue(MarginProperty, value); }
        }

        public Padding Padding
        {
            get { return (Padding)this.GetValue(PaddingProperty); }
            set { this.SetValue(PaddingProperty, value); }
        }

        public Size MinSize
        {
            get { return (Size)this.GetValue(MinSizeProperty); }
            set { this.SetValue(MinSizeProperty, value); }
        }

        public Size MaxSize
        {
            get { return (Size)this.GetValue(MaxSizeProperty); }
            set { this.SetValue(MaxSizeProperty, value); }
        }

        public SizeF PositionOffset
        {
            get { return (SizeF)this.GetValue(PositionOffsetProperty); }
            set { this.SetValue(PositionOffsetProperty, value); }
        }

        public ElementShape Shape
        {
            get { return (ElementShape)this.GetValue(ShapeProperty); }
            set { this.SetValue(ShapeProperty, value); }
        }

        public RadImageShape BackgroundShape
        {
            get { return (RadImageShape)this.GetValue(BackgroundShapeProperty); }
            set { this.SetValue(BackgroundShapeProperty, value); }
        }

        public bool AutoSize
        {
            get { return (bool)this.GetValue(AutoSizeProperty); }
            set { this.SetValue(AutoSizeProperty, value); }
        }

        public RadAutoSizeMode AutoSizeMode
        {
            get { return (RadAutoSizeMode)this.GetValue(AutoSizeModeProperty); }
            set { this.SetValue(AutoSizeModeProperty, value); }
        }

        public ContentAlignment Alignment
        {
            get { return (ContentAlignment)this.GetValue(AlignmentProperty); }
            set { this.SetValue(AlignmentProperty, value); }
        }

        public bool StretchHorizontally
        {
            get { return (bool)this.GetValue(StretchHorizontallyProperty); }
            set { this.SetValue(StretchHorizontallyProperty, value); }
        }

        public bool StretchVertically
        {
            get { return (bool)this.GetValue(StretchVerticallyProperty); }
            set { this.SetValue(StretchVerticallyProperty, value); }
        }

        public float AngleTransform
        {
            get { return (float)this.GetValue(AngleTransformProperty); }
            set { this.SetValue(AngleTransformProperty, value); }
        }

        public SizeF ScaleTransform
        {
            get { return (SizeF)this.GetValue(ScaleTransformProperty); }
            set { this.SetValue(ScaleTransformProperty, value); }
        }

        public bool Enabled
        {
            get { return (bool)this.GetValue(EnabledProperty); }
            set { this.SetValue(EnabledProperty, value); }
        }

        public SizeF DesiredSize { get; private set; }

        public bool IsMouseOver
        {
            get { return (bool)this.GetValue(IsMouseOverProperty); }
            set { this.SetValue(IsMouseOverProperty, value); }
        }

        public bool IsMouseDown
        {
            get { return (bool)this.GetValue(IsMouseDownProperty); }
            set { this.SetValue(IsMouseDownProperty, value); }
        }

        /// <summary>Whether the theme designer shows this element in its element tree.</summary>
        public bool VsbVisible { get; set; } = true;

        public bool ShouldPaint { get; set; } = true;

        /// <summary>The element's location in the coordinates of the control that hosts the tree.</summary>
        public Point LocationToControl() => this.ControlBoundingRectangle.Location;

        /// <summary>
        /// This stub only clears the flag. In the control library, invalidating measure also
        /// schedules a layout pass for the element, so here a change is measured only when Measure
        /// or UpdateLayout is called.
        /// </summary>
        public void InvalidateMeasure()
        {
            this.measureValid = false;
        }

        /// <summary>
        /// As with InvalidateMeasure, this stub only clears the flag and schedules no arrange pass.
        /// </summary>
        public void InvalidateArrange()
        {
            this.arrangeValid = false;
        }

        /// <summary>Measures and arranges the tree again from the root, in the host control's client area.</summary>
        public void UpdateLayout()
        {
            // This stub always measures and arranges the whole tree from the root, however little
            // is invalid, unlike the control library's layout pass, which handles only invalidated
            // elements. Only this element's flags are marked valid afterwards.
            RadElement root = this;
            while (root.Parent != null)
            {
                root = root.Parent;
            }

            Control control = this.ElementTree?.Control;
            SizeF size = control != null ? (SizeF)control.ClientSize : root.Bounds.Size;
            root.Measure(size);
            root.Arrange(new RectangleF(root.Bounds.Location, size));
            this.measureValid = true;
            this.arrangeValid = true;
        }

        public bool IsMeasureValid => this.measureValid;

        public bool IsArrangeValid => this.arrangeValid;

        /// <summary>This element and its descendants, depth first (parents before children) or level by level.</summary>
        public IEnumerable<RadElement> EnumDescendants(TreeTraversalMode traversalMode)
        {
            if (traversalMode == TreeTraversalMode.DepthFirst)
            {
                foreach (RadElement element in this.GetDescendants(true))
                {
                    yield return element;
                }

                yield break;
            }

            Queue<RadElement> queue = new Queue<RadElement>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                RadElement element = queue.Dequeue();
                yield return element;
                foreach (RadElement child in element.children)
                {
                    queue.Enqueue(child);
                }
            }
        }

        /// <summary>The element's bounds in the coordinates of the control that hosts the tree.</summary>
        public Rectangle ControlBoundingRectangle
        {
            // This stub only adds the ancestors' locations. PositionOffset, AngleTransform and
            // ScaleTransform are left out, unlike the control library, which maps the bounds
            // through the element's transform.
            get
            {
                Rectangle bounds = this.Bounds;
                for (RadElement element = this.Parent; element != null; element = element.Parent)
                {
                    bounds.Offset(element.Bounds.Location);
                }

                return bounds;
            }
        }

        /// <summary>The type whose theme settings style this element; by default its own type.</summary>
        protected virtual Type ThemeEffectiveType => this.GetType();

        public Type GetThemeEffectiveType() => this.ThemeEffectiveType;

        protected override RadObject InheritanceParent => this.parent;

        protected virtual void InitializeFields()
        {
        }

        protected virtual void CreateChildElements()
        {
        }

        protected virtual void OnElementTreeChanged(ComponentThemableElementTree previousTree)
        {
        }

        protected virtual void OnChildrenChanged(RadElement child, ItemsChangeOperation operation)
        {
        }

        protected virtual void OnClick(EventArgs e) => this.Click?.Invoke(this, e);
        protected virtual void OnMouseDown(MouseEventArgs e) => this.MouseDown?.Invoke(this, e);
        protected virtual void OnMouseUp(MouseEventArgs e) => this.MouseUp?.Invoke(this, e);

        protected virtual void OnMouseEnter(EventArgs e)
        {
            this.SetValue(IsMouseOverProperty, true);
            this.MouseEnter?.Invoke(this, e);
        }

        protected virtual void OnMouseLeave(EventArgs e)
        {
            this.SetValue(IsMouseOverProperty, false);
            this.MouseLeave?.Invoke(this, e);
        }

        public void CallOnClick(EventArgs e) => this.OnClick(e);

        public void PerformClick() => this.OnClick(EventArgs.Empty);

        public void Measure(SizeF availableSize)
        {
            if (this.Visibility == ElementVisibility.Collapsed)
            {
                this.DesiredSize = SizeF.Empty;
                return;
            }

            SizeF size = this.MeasureCore(availableSize);
            Padding margin = this.Margin;
            this.DesiredSize = new SizeF(size.Width + margin.Horizontal, size.Height + margin.Vertical);
        }

        public void Arrange(RectangleF finalRect)
        {
            this.ArrangeCore(finalRect);
        }

        protected virtual SizeF MeasureCore(SizeF availableSize)
        {
            SizeF size = this.MeasureOverride(availableSize);
            Size min = this.MinSize;
            Size max = this.MaxSize;
            float width = Math.Max(size.Width, min.Width);
            float height = Math.Max(size.Height, min.Height);
            if (max.Width > 0) width = Math.Min(width, max.Width);
            if (max.Height > 0) height = Math.Min(height, max.Height);
            return new SizeF(width, height);
        }

        protected virtual void ArrangeCore(RectangleF finalRect)
        {
            Padding margin = this.Margin;
            RectangleF inner = new RectangleF(finalRect.X + margin.Left, finalRect.Y + margin.Top, Math.Max(0, finalRect.Width - margin.Horizontal), Math.Max(0, finalRect.Height - margin.Vertical));
            SizeF arranged = this.ArrangeOverride(inner.Size);
            this.Bounds = new Rectangle((int)inner.X, (int)inner.Y, (int)Math.Ceiling(arranged.Width), (int)Math.Ceiling(arranged.Height));
        }

        /// <summary>Children are stacked over each other inside the padding; the size is the largest child's.</summary>
        protected virtual SizeF MeasureOverride(SizeF availableSize)
        {
            Padding padding = this.Padding;
            SizeF inner = new SizeF(Math.Max(0, availableSize.Width - padding.Horizontal), Math.Max(0, availableSize.Height - padding.Vertical));
            SizeF result = SizeF.Empty;
            foreach (RadElement child in this.children)
            {
                child.Measure(inner);
                result.Width = Math.Max(result.Width, child.DesiredSize.Width);
                result.Height = Math.Max(result.Height, child.DesiredSize.Height);
            }

            return new SizeF(result.Width + padding.Horizontal, result.Height + padding.Vertical);
        }

        protected virtual SizeF ArrangeOverride(SizeF finalSize)
        {
            Padding padding = this.Padding;
            RectangleF inner = new RectangleF(padding.Left, padding.Top, Math.Max(0, finalSize.Width - padding.Horizontal), Math.Max(0, finalSize.Height - padding.Vertical));
            foreach (RadElement child in this.children)
            {
                child.Arrange(inner);
            }

            return finalSize;
        }

        /// <summary>A filter of the registered properties a theme may set on this element.</summary>
        public Telerik.WinControls.UI.PropertyFilter GetStylablePropertiesFilter()
        {
            List<RadProperty> stylable = new List<RadProperty>();
            foreach (RadProperty property in this.GetRegisteredRadProperties())
            {
                RadElementPropertyMetadata metadata = property.DefaultMetadata as RadElementPropertyMetadata;
                if (metadata != null && (metadata.Options & ElementPropertyOptions.AffectsTheme) != 0)
                {
                    stylable.Add(property);
                }
            }

            return new Telerik.WinControls.UI.PropertyFilter(stylable.ToArray());
        }

        public T FindDescendant<T>() where T : RadElement
        {
            return (T)this.FindDescendant(element => element is T);
        }

        /// <summary>The first descendant, breadth first, that matches the predicate.</summary>
        public RadElement FindDescendant(Predicate<RadElement> predicate)
        {
            Queue<RadElement> queue = new Queue<RadElement>(this.children);
            while (queue.Count > 0)
            {
                RadElement element = queue.Dequeue();
                if (predicate(element))
                {
                    return element;
                }

                foreach (RadElement child in element.children)
                {
                    queue.Enqueue(child);
                }
            }

            return null;
        }

        public T FindAncestor<T>() where T : RadElement
        {
            for (RadElement element = this.parent; element != null; element = element.parent)
            {
                T match = element as T;
                if (match != null)
                {
                    return match;
                }
            }

            return null;
        }

        public RadElement FindAncestorByThemeEffectiveType(Type themeEffectiveType)
        {
            for (RadElement element = this.parent; element != null; element = element.parent)
            {
                if (themeEffectiveType.IsAssignableFrom(element.GetThemeEffectiveType()))
                {
                    return element;
                }
            }

            return null;
        }

        public List<RadElement> GetChildrenByType(Type type)
        {
            List<RadElement> result = new List<RadElement>();
            foreach (RadElement child in this.children)
            {
                if (type.IsInstanceOfType(child))
                {
                    result.Add(child);
                }
            }

            return result;
        }

        /// <summary>This element and every descendant, depth first (parents before children).</summary>
        public IEnumerable<RadElement> GetDescendants(bool includeSelf)
        {
            if (includeSelf)
            {
                yield return this;
            }

            foreach (RadElement child in this.children)
            {
                foreach (RadElement element in child.GetDescendants(true))
                {
                    yield return element;
                }
            }
        }

        public bool IsAncestorOf(RadElement element)
        {
            for (RadElement current = element?.parent; current != null; current = current.parent)
            {
                if (current == this)
                {
                    return true;
                }
            }

            return false;
        }

        public Point PointFromControl(Point point)
        {
            Rectangle bounds = this.ControlBoundingRectangle;
            return new Point(point.X - bounds.X, point.Y - bounds.Y);
        }

        /// <summary>Removes every value a theme gave this element and its descendants.</summary>
        public void ResetStyleSettings(bool recursive)
        {
            foreach (RadProperty property in this.GetPropertiesWithValues())
            {
                this.ResetValue(property, ValueResetFlags.Style | ValueResetFlags.Animation);
            }

            if (recursive)
            {
                foreach (RadElement child in this.children)
                {
                    child.ResetStyleSettings(true);
                }
            }
        }

        internal void SetParent(RadElement newParent)
        {
            this.parent = newParent;
            this.SetElementTree(newParent?.elementTree);
        }

        internal void SetElementTree(ComponentThemableElementTree tree)
        {
            if (this.elementTree == tree)
            {
                return;
            }

            ComponentThemableElementTree previous = this.elementTree;
            this.elementTree = tree;
            this.OnElementTreeChanged(previous);
            foreach (RadElement child in this.children)
            {
                child.SetElementTree(tree);
            }
        }

        internal void NotifyChildrenChanged(RadElement child, ItemsChangeOperation operation) => this.OnChildrenChanged(child, operation);

        internal void MarkLoaded()
        {
            this.ElementState = ElementState.Loaded;
            foreach (RadElement child in this.children)
            {
                child.MarkLoaded();
            }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(this.name) ? this.GetType().Name : this.GetType().Name + " (" + this.name + ")";
        }

        /// <summary>A changed value (set, styled or reset) repaints the control hosting the element.</summary>
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            // This stub repaints the whole host control for every property, whatever its options,
            // where the control library invalidates only the element's area for properties that
            // affect display or layout.
            base.OnPropertyChanged(e);
            this.ElementTree?.Control?.Invalidate();
        }

        protected override void DisposeManagedResources()
        {
            foreach (RadElement child in this.children.ToArray())
            {
                child.Dispose();
            }

            base.DisposeManagedResources();
        }
    }

    /// <summary>The children of an element; adding sets the child's parent and element tree.</summary>
    public partial class RadElementCollection : IList<RadElement>, IList
    {
        private readonly RadElement owner;
        private readonly List<RadElement> items = new List<RadElement>();

        public RadElementCollection(RadElement owner)
        {
            this.owner = owner;
        }

        public RadElement Owner => this.owner;

        public int Count => this.items.Count;

        public bool IsReadOnly => false;

        public RadElement this[int index]
        {
            get { return this.items[index]; }
            set
            {
                this.RemoveAt(index);
                this.Insert(index, value);
            }
        }

        public void Add(RadElement item) => this.Insert(this.items.Count, item);

        public void AddRange(params RadElement[] elements)
        {
            foreach (RadElement element in elements)
            {
                this.Add(element);
            }
        }

        public void Insert(int index, RadElement item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            item.Parent?.Children.Remove(item);
            this.items.Insert(index, item);
            item.SetParent(this.owner);
            this.owner.NotifyChildrenChanged(item, ItemsChangeOperation.Inserted);
        }

        public bool Remove(RadElement item)
        {
            int index = this.items.IndexOf(item);
            if (index < 0)
            {
                return false;
            }

            this.RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            RadElement item = this.items[index];
            this.items.RemoveAt(index);
            item.SetParent(null);
            this.owner.NotifyChildrenChanged(item, ItemsChangeOperation.Removed);
        }

        public void Clear()
        {
            while (this.items.Count > 0)
            {
                this.RemoveAt(this.items.Count - 1);
            }
        }

        public bool Contains(RadElement item) => this.items.Contains(item);
        public int IndexOf(RadElement item) => this.items.IndexOf(item);
        public void CopyTo(RadElement[] array, int arrayIndex) => this.items.CopyTo(array, arrayIndex);
        public RadElement[] ToArray() => this.items.ToArray();
        public IEnumerator<RadElement> GetEnumerator() => this.items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => this.items.GetEnumerator();

        int IList.Add(object value) { this.Add((RadElement)value); return this.items.Count - 1; }
        bool IList.Contains(object value) => this.items.Contains(value as RadElement);
        int IList.IndexOf(object value) => this.items.IndexOf(value as RadElement);
        void IList.Insert(int index, object value) => this.Insert(index, (RadElement)value);
        void IList.Remove(object value) => this.Remove(value as RadElement);
        bool IList.IsFixedSize => false;
        object IList.this[int index] { get { return this[index]; } set { this[index] = (RadElement)value; } }
        void ICollection.CopyTo(Array array, int index) => ((ICollection)this.items).CopyTo(array, index);
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => this.items;
    }

    public partial class VisualElement : RadElement
    {
        public static RadProperty BackColorProperty = RadProperty.Register("BackColor", typeof(Color), typeof(VisualElement), new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty ForeColorProperty = RadProperty.Register("ForeColor", typeof(Color), typeof(VisualElement), new RadElementPropertyMetadata(Color.Empty, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty FontProperty = RadProperty.Register("Font", typeof(Font), typeof(VisualElement), new RadElementPropertyMetadata(Control.DefaultFont, ElementPropertyOptions.CanInheritValue | ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsTheme));
        public static RadProperty SmoothingModeProperty = RadProperty.Register("SmoothingMode", typeof(System.Drawing.Drawing2D.SmoothingMode), typeof(VisualElement), new RadElementPropertyMetadata(System.Drawing.Drawing2D.SmoothingMode.Default, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));
        public static RadProperty OpacityProperty = RadProperty.Register("Opacity", typeof(double), typeof(VisualElement), new RadElementPropertyMetadata(1d, ElementPropertyOptions.AffectsDisplay | ElementPropertyOptions.AffectsTheme));

        public Color BackColor
        {
            get { return (Color)this.GetValue(BackColorProperty); }
            set { this.SetValue(BackColorProperty, value); }
        }

        public Color ForeColor
        {
            get { return (Color)this.GetValue(ForeColorProperty); }
            set { this.SetValue(ForeColorProperty, value); }
        }

        public Font Font
        {
            get { return (Font)this.GetValue(FontProperty); }
            set { this.SetValue(FontProperty, value); }
        }

        public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
        {
            get { return (System.Drawing.Drawing2D.SmoothingMode)this.GetValue(SmoothingModeProperty); }
            set { this.SetValue(SmoothingModeProperty, value); }
        }

        public double Opacity
        {
            get { return (double)this.GetValue(OpacityProperty); }
            set { this.SetValue(OpacityProperty, value); }
        }
    }

    public partial class RadComponentElement : VisualElement
    {
    }

    public partial class RadItem : RadComponentElement
    {
        public static RadProperty TextProperty = RadProperty.Register("Text", typeof(string), typeof(RadItem), new RadElementPropertyMetadata(string.Empty, ElementPropertyOptions.AffectsLayout | ElementPropertyOptions.AffectsDisplay));

        public event EventHandler TextChanged;

        public virtual string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == TextProperty)
            {
                this.TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>The element at the top of a control's tree.</summary>
    public partial class RootRadElement : RadItem
    {
        /// <summary>Whether the root's Shape also clips the host control's region.</summary>
        public bool ApplyShapeToControl { get; set; }

        public bool EnableElementShadow { get; set; } = true;
    }
}

namespace Telerik.WinControls.UI
{
    public partial class UIItemBase : RadItem
    {
    }
}
