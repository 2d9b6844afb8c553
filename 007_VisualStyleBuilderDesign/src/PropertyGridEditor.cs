/*
 * Hosts a WinForms PropertyGrid inside a Telerik element so the metadata of a styled element can
 * be edited in place, and offers static helpers that work on any PropertyGrid. Initialize takes a
 * VsbElementMetadata, runs the select-element command on it, shows the resulting element paired
 * with the metadata in the grid, and registers the editor as the application's active editor.
 * EndEdit removes that registration and empties the grid. Selecting a row with the middle mouse
 * button applies or resets that property. The helpers read and drive the grid's internal view
 * through reflection.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using System.ComponentModel.Design;

namespace VisualStyleBuilder.Design
{
    public class PropertyGridEditor : BaseGridEditor
    {
        /// <summary>
        /// Set by Initialize and by the Value setter; only Initialize also hands it to the context
        /// menu.
        /// </summary>
        VsbElementMetadata metadata;
        PropertyGridEditorElement editor;
        PropertyGrid propertyGrid;
        PropertyGridContextMenu contextMenu;

        public PropertyGridEditor()
        {
            // The grid is created first because the editor element wraps it as its hosted control
            // and the context menu is bound to it.
            this.propertyGrid = CreatePropertyGrid(false);
            this.editor = new PropertyGridEditorElement(this);

            this.contextMenu = new PropertyGridContextMenu(this.propertyGrid, true);

            this.propertyGrid.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(propertyGrid_SelectedGridItemChanged);
        }

        /// <summary>
        /// Fires on every change of the selected grid item, but acts only while the middle mouse
        /// button is down. A value that does not come from the style is written back through the
        /// descriptor's setter with its current value. A value that does come from the style is
        /// reset on the element selected in the view selection.
        /// </summary>
        void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.Middle)
            {
                // Returns null when nothing is selected or the item is not an
                // EditableObjectPropertyDescriptor; there is then nothing to apply.
                EditableObjectPropertyDescriptor desciptor = this.GetSelectedDescriptor();
                if (desciptor == null)
                {
                    return;
                }
                ValueSource valueSource = desciptor.Owner.Element.GetValueSource(desciptor.RadProperty);

                if (valueSource != ValueSource.Style)
                {
                    RadObject e1 = desciptor.Owner.Element;
                    desciptor.SetValue(e1, desciptor.GetValue(e1));
                }
                else
                {
                    desciptor.ResetValue(VSBApplication.Instance.ViewSelection.SelectedElement);
                }
            }
        }

        public PropertyGrid PropertyGrid
        {
            get
            {
                return this.propertyGrid;
            }
        }

        public GridItem SelectedItem
        {
            get
            {
                return this.propertyGrid.SelectedGridItem;
            }
        }

        public VsbElementMetadata Metadata
        {
            get
            {
                return this.metadata;
            }
        }

        public override object Value
        {
            get
            {
                return this.metadata;
            }
            set
            {
                this.metadata = value as VsbElementMetadata;
                if (value == null)
                {
                    throw new ArgumentException("Edited value should be of type VsbElementMetadata.");
                }
            }
        }

        public override void Initialize(object owner, object value)
        {
            base.Initialize(owner, value);
            this.metadata = value as VsbElementMetadata;
            this.contextMenu.Metadata = this.metadata;

            // The command's context supplies the element. The grid is given an EditableObject
            // pairing that element with the metadata, not the element itself.
            SelectElementCommandContext context = SelectElementCommand.PerformExecute(this.metadata);

            PropertyGridEditor.SelectElementInPropertyGrid(this.propertyGrid, context.SelectedElement, this.metadata);

            VSBApplication.Instance.ActiveEditor = this;
        }

        public override bool EndEdit()
        {
            VSBApplication.Instance.ActiveEditor = null;
            // Clearing SelectedObject drops the EditableObject, so the grid stops reading from and
            // writing to the element once editing ends.
            this.propertyGrid.SelectedObject = null;
            return base.EndEdit();
        }

        protected override RadElement CreateEditorElement()
        {
            return this.editor;
        }

        /// <summary>
        /// With forceCreateHandle the native window is created and the control is made visible at
        /// once, instead of on first display. HelpVisible false hides the description pane. The
        /// site makes the grid obtain the services it asks for from VSBApplication.Instance.
        /// </summary>
        public static PropertyGrid CreatePropertyGrid(bool forceCreateHandle)
        {
            PropertyGrid grid = new PropertyGrid();
            if (forceCreateHandle)
            {
                grid.CreateControl();
                grid.Visible = true;
            }
            grid.HelpVisible = false;
            grid.Site = new ServiceProviderSite(VSBApplication.Instance);

            return grid;
        }

        public static void SelectElementInPropertyGrid(PropertyGrid grid, RadElement element, VsbElementMetadata metadata)
        {
            grid.SelectedObject = new EditableObject(element, metadata);
        }

        public static int GetLabelWidth(PropertyGrid grid)
        {
            // Controls[2] is taken to be the grid's internal view. InternalLabelWidth is a
            // non-public property of that view holding the width of the name column.
            Control internalGridView = grid.Controls[2];
            PropertyInfo labelWidthProperty = internalGridView.GetType().GetProperty("InternalLabelWidth", BindingFlags.NonPublic | BindingFlags.Instance);
            return (int)labelWidthProperty.GetValue(internalGridView, null);
        }

        public static void SetLabelWidth(PropertyGrid grid, int width)
        {
            Control internalGridView = grid.Controls[2];
            // MoveSplitterTo is a non-public method of the internal view that moves the name/value
            // splitter, so a width read by GetLabelWidth can be restored here.
            MethodInfo labelWidthProperty = internalGridView.GetType().GetMethod("MoveSplitterTo", BindingFlags.NonPublic | BindingFlags.Instance);
            labelWidthProperty.Invoke(internalGridView, new object[] { width });
        }

        public static int GetScrollPos(PropertyGrid grid)
        {
            Control internalGridView = grid.Controls[2];
            // The internal view's scroll bar is reached through its non-public ScrollBar property,
            // and the bar's Value is the current scroll position.
            PropertyInfo scrollBarProperty = internalGridView.GetType().GetProperty("ScrollBar", BindingFlags.NonPublic | BindingFlags.Instance);
            ScrollBar scrollbar = scrollBarProperty.GetValue(internalGridView, null) as ScrollBar;
            return scrollbar.Value;
        }

        public static void SetScrollPos(PropertyGrid grid, int value)
        {
            Control internalGridView = grid.Controls[2];

            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

            PropertyInfo scrollBarProperty = internalGridView.GetType().GetProperty("ScrollBar", flags);
            ScrollBar scrollbar = scrollBarProperty.GetValue(internalGridView, null) as ScrollBar;

            // Invoking the non-public OnScroll with an EndScroll event raises the scroll bar's
            // Scroll event, so the grid view can update as it would after a user scroll. Assigning
            // Value alone does not raise Scroll.
            MethodInfo method = scrollbar.GetType().GetMethod("OnScroll", flags);

            ScrollEventArgs args = new ScrollEventArgs(ScrollEventType.EndScroll, value);
            method.Invoke(scrollbar, new object[] { args });
        }

        EditableObjectPropertyDescriptor GetSelectedDescriptor()
        {
            GridItem item = this.propertyGrid.SelectedGridItem;

            if (item == null)
            {
                return null;
            }
            return item.PropertyDescriptor as EditableObjectPropertyDescriptor;
        }
    }

    /// <summary>
    /// Places the editor's PropertyGrid in the element tree as a hosted control and keeps it inset
    /// by one pixel inside its parent.
    /// </summary>
    public class PropertyGridEditorElement : RadHostItem
    {
        PropertyGridEditor editor;

        public PropertyGridEditorElement(PropertyGridEditor editor)
            : base(editor.PropertyGrid )
        {
            this.editor = editor;
        }

        /// <summary>
        /// Asks for all the space offered, so the grid fills whatever room its parent gives it.
        /// </summary>
        protected override SizeF MeasureCore(SizeF availableSize)
        {
            return availableSize;
        }

        /// <summary>
        /// Moves the arranged rectangle to (1, 1) and widens it by 2. For example, a slot 200 wide
        /// becomes a rectangle starting at x 1 that is 202 wide.
        /// </summary>
        protected override void ArrangeCore(RectangleF finalRect)
        {
            finalRect.X = 1;
            finalRect.Y = 1;
            finalRect.Width += 2;
            base.ArrangeCore(finalRect);
        }

        protected override void OnElementTreeChanged(ComponentThemableElementTree previousTree)
        {
            if (this.Parent != null)
            {
                // Bounds are set only while there is a parent. For example, a parent at (10, 20)
                // of 200 by 100 puts the grid at (11, 21) with size 198 by 98, leaving a one-pixel
                // border on each side.
                Point point = this.Parent.LocationToControl();

                point.Offset(1, 1);

                Size size = this.Parent.Size;
                size.Width -= 2;
                size.Height -= 2;

                this.editor.PropertyGrid.Bounds = new Rectangle(point, size);
            }

            base.OnElementTreeChanged(previousTree);
        }
    }

    
}
