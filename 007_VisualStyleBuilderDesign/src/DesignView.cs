/*
 * Hosts a live preview control on a zoomable design surface with an optional snap grid, a
 * draggable and resizable selection handle, and a dimmed highlight of the selected element. Window
 * messages aimed at the preview control's windows are caught through RadMessageFilter: mouse input
 * is redirected to the selection handle and keyboard input is swallowed, so the preview cannot be
 * used directly. When the handle is moved or resized, the preview control's bounds follow it, and
 * layout or scrolling feeds the control's bounds back into the handle. Application messages keep
 * the selected item's visual state, the grid settings and the background color in step with the
 * rest of the tool.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class DesignView : PreviewContainer, IMessageListener
    {
        private const int WM_KEYFIRST = 0x0100;
        private const int WM_KEYLAST = 0x0108;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_MOUSELAST = 0x020A;

        /// <summary>
        /// Scale applied to the preview control's root element, grid spacing and grid pen width; 1
        /// means unscaled.
        /// </summary>
        private float zoomFactor;
        /// <summary>
        /// Zoom last applied to the preview control's size; 0 means the control is still at its
        /// unscaled size, so ApplyZoomFactor scales by the full zoom instead of a ratio.
        /// </summary>
        private float previousZoomFactor;
        /// <summary>
        /// Alpha 200 over the gray text color, painted over the preview everywhere except the
        /// selected element.
        /// </summary>
        private Color overlayColor;
        private SelectionHandle selectionHandle;
        /// <summary>
        /// Visual state the selected item had before this view changed it, restored when the
        /// selection changes or the preview is removed.
        /// </summary>
        private string initialVisualState;
        private RadObject selectedItem;
        /// <summary>
        /// Set while UpdateFromSelectionHandle moves the preview control, so the layout this
        /// triggers does not overwrite the handle's area mid-update.
        /// </summary>
        private bool updatingSelectionHandle = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignView"/> class.
        /// </summary>
        public DesignView()
        {
            zoomFactor = 1f;
            overlayColor = Color.FromArgb(200, SystemColors.GrayText);
            BackColor = VSBApplication.Instance.Settings.DesignViewBackColor;

            selectionHandle = new SelectionHandle();
            selectionHandle.Resized += new EventHandler<SelectionHandleEventArgs>(OnSelectionHandle_Resized);
            selectionHandle.Moved += new EventHandler<SelectionHandleEventArgs>(OnSelectionHandle_Moved);
            selectionHandle.CursorUpdateNeeded += new EventHandler(OnSelectionHandle_CursorUpdateNeeded);
            UpdateSelectionHandleGridSize();

            VSBApplication.Instance.AddMessageListener(VsbMessage.MSG_ELEMENT_STATE_CHANGED, this);
            VSBApplication.Instance.AddMessageListener(VsbMessage.MSG_REFRESH, this);
            VSBApplication.Instance.AddMessageListener(VsbMessage.MSG_SETTINGS_CHANGED, this);
        }

        /// <summary>
        /// Gets or sets the current zoom factor.
        /// </summary>
        public float ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                // Negative zooms are clamped to 0; setting the current value again does nothing
                // and raises no change.
                if (value < 0)
                { 
                    value = 0;
                }
                
                if (zoomFactor == value)
                {
                    return;
                }

                zoomFactor = value;
                OnZoomFactorChanged(EventArgs.Empty);
            }
        }

        #region IMessageListener

        InstalledHook IMessageListener.DesiredHook
        {
            get { return InstalledHook.GetMessage; }
        }

        MessagePreviewResult IMessageListener.PreviewMessage(ref Message msg)
        {
            // Only messages for windows inside this view are handled; the view's own messages fall
            // through to the normal OnMouse* overrides below.
            Control win = Control.FromHandle(msg.HWnd);
            if (win == this || ControlHelper.FindAncestor<DesignView>(win) != this)
            { 
                return MessagePreviewResult.NotProcessed;
            }

            // Mouse messages over the preview are forwarded to the selection handle and then not
            // dispatched, so the preview control never reacts to clicks or hover.
            if (msg.Msg >= WM_MOUSEFIRST && msg.Msg <= WM_MOUSELAST)
            {
                if (selectionHandle != null)
                {
                    DelegateMouseEvent(msg);
                }

                return MessagePreviewResult.Processed | MessagePreviewResult.NoDispatch;
            }

            // Keyboard messages to the preview are dropped without any other handling.
            if (msg.Msg >= WM_KEYFIRST && msg.Msg <= WM_KEYLAST)
            {
                return MessagePreviewResult.Processed | MessagePreviewResult.NoDispatch;
            }

            return MessagePreviewResult.NotProcessed;
        }

        private void DelegateMouseEvent(Message msg)
        {
            // The position is taken from the cursor and converted to this view's client
            // coordinates, because the message's own coordinates are relative to the child window
            // that received it.
            Point mousePos = PointToClient(Control.MousePosition);
            if (msg.Msg == WM_MOUSEMOVE)
            {
                selectionHandle.OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, mousePos.X, mousePos.Y, 0));
            }
            else if (msg.Msg == WM_LBUTTONDOWN)
            {
                // Capturing the mouse on left-button down sends the following moves and the
                // button-up to this view, so a drag goes on through the normal mouse overrides
                // even when the cursor leaves the preview.
                Capture = true;
                selectionHandle.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 0, mousePos.X, mousePos.Y, 0));
            }
            else if (msg.Msg == WM_LBUTTONUP)
            {
                Capture = false;
                selectionHandle.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 0, mousePos.X, mousePos.Y, 0));
            }
        }

        void IMessageListener.PreviewWndProc(Message msg)
        {
        }

        void IMessageListener.PreviewSystemMessage(SystemMessage message, Message msg)
        {
        }

        #endregion

        /// <summary>
        /// Determines whether the specified message can be processed or not.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        ///   <c>true</c> if the message can be processed; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanProcessVsbMessage(VsbMessage message)
        {
            // Settings changes are accepted here whatever the base class would decide, so grid and
            // color changes always reach ProcessMessageCore.
            if (message.Id == VsbMessage.MSG_SETTINGS_CHANGED)
            {
                return true;
            }

            return base.CanProcessVsbMessage(message);
        }

        /// <summary>
        /// Processes the message core.
        /// </summary>
        /// <param name="message">The message.</param>
        protected override void ProcessMessageCore(VsbMessage message)
        {
            base.ProcessMessageCore(message);
            switch (message.Id)
            {
                case VsbMessage.MSG_SELECTED_ITEM_CHANGED:
                    UpdateSelectedItem();
                    break;

                case VsbMessage.MSG_ELEMENT_STATE_CHANGED:
                    // The selected state's name is applied to the item directly, without the
                    // state-manager check used in UpdateSelectedItem.
                    if (selectedItem != null)
                    {
                        ((IStylableElement)selectedItem).VisualState = VSBApplication.Instance.ViewSelection.SelectedState.StateName;
                    }
                    break;

                case VsbMessage.MSG_REFRESH:
                    if (selectedItem != null)
                    {
                        PreviewControl.Refresh();
                    }
                    break;

                // Grid settings feed both the painted grid and the handle's snapping, so both are
                // refreshed and every child is repainted.
                case VsbMessage.MSG_SETTINGS_CHANGED:
                    BackColor = VSBApplication.Instance.Settings.DesignViewBackColor;
                    UpdateSelectionHandleGridSize();
                    Invalidate(true);
                    break;
            }
        }

        private void UpdateSelectionHandleGridSize()
        {
            // Minor ticks win over major ticks when both are shown; with no grid shown, snapping
            // is turned off.
            selectionHandle.SnapToGrid = true;

            VsbSettings settings = VSBApplication.Instance.Settings;
            if (settings.ShowDesignViewGridMinorTicks)
            {
                selectionHandle.GridCellSize = settings.DesignViewGridMinorTicks;
            }
            else if (settings.ShowDesignViewGridMajorTicks)
            {
                selectionHandle.GridCellSize = settings.DesignViewGridMajorTicks;
            }
            else
            {
                selectionHandle.SnapToGrid = false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to center the preview control on resize or not.
        /// </summary>
        protected override bool CenterControlOnResize
        {
            get { return false; }
        }

        /// <summary>
        /// Raises the <see cref="Control.HandleCreated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The filter listener lives only as long as the window handle, so a recreated handle
            // registers again.
            RadMessageFilter.Instance.AddListener(this);
        }

        /// <summary>
        /// Raises the <see cref="Control.HandleDestroyed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            RadMessageFilter.Instance.RemoveListener(this);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.ScrollableControl.Scroll"/> event.
        /// </summary>
        /// <param name="se">A <see cref="T:System.Windows.Forms.ScrollEventArgs"/> that contains the event data.</param>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            // Scrolling moves the preview control, so the handle is re-synced and its area
            // repainted.
            SyncSelection(true);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Mouse events on the view itself, outside the preview control, also go to the handle,
            // for example grabbing a grip drawn just outside the control.
            if (PreviewControl != null)
            {
                selectionHandle.OnMouseMove(e);
            }
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (PreviewControl != null)
            {
                selectionHandle.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (PreviewControl != null)
            {
                selectionHandle.OnMouseUp(e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Clearing the cursor drops any resize or move cursor the handle set through
            // CursorUpdateNeeded.
            Cursor = null;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseLeave"></see> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor = null;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            VsbSettings settings = VSBApplication.Instance.Settings;
            Pen pen;
            
            // The grid is drawn first, under the preview and the handle; pen width grows with the
            // zoom, and minor ticks are dotted while major ticks are solid.
            if (settings.ShowDesignViewGridMinorTicks)
            {
                pen = new Pen(settings.DesignViewGridMinorTickColor, zoomFactor);
                pen.DashStyle = DashStyle.Dot;
                DrawGridLines(g, pen, settings.DesignViewGridMinorTicks);
                pen.Dispose();
            }

            if (settings.ShowDesignViewGridMajorTicks)
            {
                pen = new Pen(settings.DesignViewGridMajorTickColor, zoomFactor);
                DrawGridLines(g, pen, settings.DesignViewGridMajorTicks);
                pen.Dispose();
            }
            
            // The selection handle is painted last so it stays on top of the grid.
            base.OnPaint(e);
            if (PreviewControl != null)
            {
                selectionHandle.OnPaint(e.Graphics);
            }
        }

        /// <summary>
        /// Removes the preview control.
        /// </summary>
        protected override void RemovePreviewControl()
        {
            // The item's original visual state is restored and the paint handlers are removed
            // before the base class takes the control away.
            if (selectedItem != null)
            {
                ((IStylableElement)selectedItem).VisualState = initialVisualState;
            }
            
            UnhookPaintEvent(PreviewControl);
            selectedItem = null;
            initialVisualState = string.Empty;
            base.RemovePreviewControl();
        }

        /// <summary>
        /// Adds a new preview control.
        /// </summary>
        /// <param name="control">The control.</param>
        protected override void AddPreviewControl(Control control, bool metadataChange)
        {
            base.AddPreviewControl(control, metadataChange);
            HookPaintEvent(control);
            // Resetting the previous zoom makes ApplyZoomFactor scale the new, unscaled control by
            // the full zoom; this is done before the handle is initialized with the control.
            previousZoomFactor = 0f;
            ApplyZoomFactor();
            selectionHandle.Initialize(control);
            UpdateSelectedItem();
        }
        
        protected override Point GetPreviewControlLocation()
        {
            Point location = base.GetPreviewControlLocation();
            // With snapping on, the base location is moved back to the grid line at or before it,
            // counting in zoomed cell pixels.
            if (!selectionHandle.SnapToGrid)
            {
                return location;
            }
            
            Size gridSize = selectionHandle.GridCellSize;
            // A grid cell in screen pixels is the cell size scaled by the zoom and rounded, and at
            // least one pixel. For example, a 10×10 cell at zoom 1.25 gives 13×13, since 12.5 + 0.5
            // truncates to 13.
            int width = Math.Max(1, (int)(gridSize.Width * zoomFactor + 0.5f));
            int height = Math.Max(1, (int)(gridSize.Height * zoomFactor + 0.5f));

            int x, y;
            // Example: X 27 with a 13-pixel cell gives remainder 1, so X becomes 26; a negative X
            // gives a negative remainder, which moves the location toward zero.
            x = location.X % width;
            y = location.Y % height;
            
            if (x <= width)
            {
                location.X -= x;
            }
            else
            {
                location.X += x;
            }

            if (y <= height)
            {
                location.Y -= y;
            }
            else
            {
                location.Y += y;
            }

            return location;
        }

        /// <summary>
        /// Raises the <see cref="Control.Layout"/> event.
        /// </summary>
        /// <param name="levent">A <see cref="LayoutEventArgs"/> that contains the event data.</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Skipped while UpdateFromSelectionHandle is setting the control's bounds, since that
            // method updates the handle itself afterward.
            if (!updatingSelectionHandle)
            { 
                SyncSelection(false);
            }
        }
        
        public override void CenterPreviewControl()
        {
            // Without a preview control there is nothing to center or select.
            if (PreviewControl == null)
            {
                return;
            }

            selectionHandle.SetInnerArea(PreviewControl.Bounds);
            base.CenterPreviewControl();
            Invalidate();
        }

        /// <summary>
        /// Called when the zoom factor changes.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnZoomFactorChanged(EventArgs e)
        {
            ApplyZoomFactor();
        }

        /// <summary>
        /// Applies the zoom factor to the preview control.
        /// </summary>
        private void ApplyZoomFactor()
        {
            // Only controls with an element tree can be zoomed; any other control keeps its size
            // and scale.
            IComponentTreeHandler handler = PreviewControl as IComponentTreeHandler;
            if (handler == null)
            {
                return;
            }

            handler.RootElement.ScaleTransform = new SizeF(zoomFactor, zoomFactor);
            // The size is scaled by the ratio of new to previous zoom, because it already carries
            // the previous zoom. Example: from 1 to 2, a 100×50 control becomes 200×100; from 2 to
            // 1.5 the ratio is 0.75.
            float delta = zoomFactor;
            if (previousZoomFactor != 0)
            {
                delta = zoomFactor / previousZoomFactor;
            }

            Size newSize = PreviewControl.Size;
            newSize.Width = (int)(newSize.Width * delta + 0.5f);
            newSize.Height = (int)(newSize.Height * delta + 0.5f);
            PreviewControl.Size = newSize;
            previousZoomFactor = zoomFactor;
        }

        /// <summary>
        /// Hooks the paint event.
        /// </summary>
        /// <param name="control">The control.</param>
        private void HookPaintEvent(Control control)
        {
            // Every child control is hooked as well, because the selected element may live in a
            // nested control's element tree and the highlight is drawn in whichever control owns
            // that tree.
            control.Paint += OnPreviewControl_Paint;
            foreach (Control child in ControlHelper.EnumChildControls(control, true))
            {
                child.Paint += OnPreviewControl_Paint;
            }
        }

        /// <summary>
        /// Unhooks the paint event.
        /// </summary>
        /// <param name="control">The control.</param>
        private void UnhookPaintEvent(Control control)
        {
            // Must mirror HookPaintEvent on the same control tree so no handler stays attached to
            // a removed preview.
            control.Paint -= OnPreviewControl_Paint;
            foreach (Control child in ControlHelper.EnumChildControls(control, true))
            {
                child.Paint -= OnPreviewControl_Paint;
            }
        }
        
        private void UpdateSelectedItem()
        {
            // Unchanged selection does nothing, so the stored initial state is not overwritten
            // with a state this view applied.
            RadObject item = VSBApplication.Instance.ViewSelection.SelectedItem;
            if (selectedItem == item)
            {
                return;
            }

            // A direct cast, so any selected item must implement IStylableElement.
            if (selectedItem != null)
            {
                ((IStylableElement)selectedItem).VisualState = initialVisualState;
            }

            selectedItem = item;
            if (selectedItem != null)
            {
                initialVisualState = ((IStylableElement)selectedItem).VisualState;
                if (VSBApplication.Instance.ViewSelection.SelectedState != null)
                {
                    string state = VSBApplication.Instance.ViewSelection.SelectedState.StateName;
                    IStylableElement styleable = selectedItem as IStylableElement;
                    RadItem radItem = selectedItem as RadItem;

                    if (styleable != null)
                    {
                        // The selected state is applied to non-RadItem elements at once; a RadItem
                        // gets it only when its state manager exists and accepts the state for the
                        // item's theme role.
                        if (radItem == null || radItem.StateManager != null && radItem.StateManager.VerifyState(styleable.ThemeRole, state))
                        { 
                            styleable.VisualState = VSBApplication.Instance.ViewSelection.SelectedState.StateName;
                        }
                    }
                }
            }
        }

        private void HighlightSelectedItem(Graphics g)
        {
            Rectangle parentRect = PreviewControl.ClientRectangle;
            // The clip is reset so the overlay covers the whole control, then the selected
            // element's rectangle is cut out, leaving it undimmed.
            g.ResetClip();
            RadElement element = VSBApplication.Instance.ViewSelection.SelectedElement as RadElement;
            if (element != null)
            {
                g.ExcludeClip(element.ControlBoundingRectangle);
            }

            SolidBrush brush = new SolidBrush(overlayColor);
            g.FillRectangle(brush, parentRect);
            brush.Dispose();
        }
        
        private void DrawGridLines(Graphics g, Pen pen, Size stepSize)
        {
            // The display rectangle is widened by the padding so the grid also covers the padded
            // margin.
            Rectangle displayRect = DisplayRectangle;
            Padding padding = Padding;
            displayRect.X -= padding.Left;
            displayRect.Width += padding.Horizontal;
            displayRect.Y -= padding.Top;
            displayRect.Height += padding.Vertical;

            // At least one pixel, so a tiny step or zoom 0 cannot stop the loops from advancing.
            // Example: a 5-pixel step at zoom 0.05 gives 0.25 + 0.5, which truncates to 0 and
            // becomes 1.
            int w = Math.Max(1, (int)(stepSize.Width * zoomFactor + 0.5f));
            int h = Math.Max(1, (int)(stepSize.Height * zoomFactor + 0.5f));
            
            for (int y = displayRect.Y; y <= displayRect.Bottom; y += h)
            {
                g.DrawLine(pen, displayRect.X, y, displayRect.Right, y);
            }

            for (int x = displayRect.X; x <= displayRect.Right; x += w)
            {
                g.DrawLine(pen, x, displayRect.Y, x, displayRect.Bottom);
            }
        }

        private void UpdateFromSelectionHandle(SelectionHandleEventArgs args)
        {
            updatingSelectionHandle = true;
            
            Rectangle newBounds = selectionHandle.InnerArea;
            Rectangle displayRect = DisplayRectangle;
            // The control may not start more than one grip size to the left of or above the
            // display area, which keeps the top-left grips inside the view.
            newBounds.X = Math.Max(displayRect.X - selectionHandle.GripSize, newBounds.X);
            newBounds.Y = Math.Max(displayRect.Y - selectionHandle.GripSize, newBounds.Y);

            PreviewControl.Bounds = newBounds;
            // The handle is re-synced from the bounds the control actually took, which may differ
            // from those requested.
            selectionHandle.SetInnerArea(PreviewControl.Bounds);
            updatingSelectionHandle = false;

            // Both the old and the new handle area are repainted, so no trace of the handle stays
            // behind, and Update paints them at once during the drag.
            Invalidate(Rectangle.Union(args.OldBounds, selectionHandle.Bounds));
            Update();
        }
        
        private void SyncSelection(bool refresh)
        {
            if (selectionHandle == null)
            {
                return;
            }

            // With no preview, the handle's area is set to an empty rectangle.
            Rectangle newBounds = PreviewControl == null ? Rectangle.Empty : PreviewControl.Bounds;
            selectionHandle.SetInnerArea(newBounds);
            if (refresh)
            {
                Invalidate(selectionHandle.Bounds);
            }
        }

        #region Event handling

        private void OnPreviewControl_Paint(object sender, PaintEventArgs e)
        {
            RadItem item = selectedItem as RadItem;
            if (item != null)
            {
                RadElementTree tree = item.ElementTree as RadElementTree;
                // The overlay is drawn only in the control that hosts the selected item's element
                // tree, though every hooked child raises this handler.
                if (tree != null && tree.Control == sender)
                {
                    HighlightSelectedItem(e.Graphics);
                }
            }
        }

        private void OnSelectionHandle_Resized(object sender, SelectionHandleEventArgs e)
        {
            // Resizing and moving both copy the handle's area back onto the preview control.
            UpdateFromSelectionHandle(e);
        }
        
        private void OnSelectionHandle_Moved(object sender, SelectionHandleEventArgs e)
        {
            UpdateFromSelectionHandle(e);
        }

        private void OnSelectionHandle_CursorUpdateNeeded(object sender, EventArgs e)
        {
            // Takes over the cursor the handle picks for the grip or area under the mouse.
            Cursor = selectionHandle.Cursor;
        }

        #endregion
    }
}
