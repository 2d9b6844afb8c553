/*
 * Keeps a rectangular selection frame with resize grippers around a control's area and turns mouse
 * input into move and resize steps. Initialize picks grippers from the control's Dock style and
 * sets the inner area; SetInnerArea derives the outer bounds from it and lays out the grippers.
 * Mouse down captures either a gripper or the frame body. Mouse move then resizes or moves,
 * snapping to grid cells when enabled, and raises Resized or Moved with the geometry from before
 * the step; mouse up releases. Every mouse handler does nothing until Initialize has been given a
 * control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
	public class SelectionHandle
	{
		private Color selectionColor;
		private Color gripFillColor;
		private Color gripBorderColor;

		/// <summary>
		/// Set by OnMouseMove for hosts to read after CursorUpdateNeeded; null means the pointer is
		/// outside the frame and its grippers.
		/// </summary>
		private Cursor cursor;

		/// <summary>
		/// The inner area grown by the grip width on every side once initialized; before that it
		/// equals the inner area.
		/// </summary>
		private Rectangle bounds;
		private Rectangle innerArea;
		/// <summary>
		/// Resize steps never take the width or height below this, unless the area was already
		/// smaller.
		/// </summary>
		private Size minSize;

		private int selectionWidth;
		private int resizeGripperWidth;
		private bool initialized;
		private bool snapToGrid;

		private Size gridCellSize;

		private List<ResizeGripper> resizeGrippers;

		/// <summary>
		/// The gripper grabbed on mouse down; null while capture is set means the whole frame is
		/// being dragged.
		/// </summary>
		private ResizeGripper captureGripper;
		/// <summary>
		/// The pointer position that the next move or resize offset is measured from.
		/// </summary>
		private Point prevLocation;
		/// <summary>
		/// The grab point relative to the gripper or frame at mouse down, used to re-anchor
		/// prevLocation after each applied step.
		/// </summary>
		private Point captureOffset;
		private bool capture;

		public event EventHandler<SelectionHandleEventArgs> Resized;
		public event EventHandler<SelectionHandleEventArgs> Moved;
		public event EventHandler CursorUpdateNeeded;

		/// <summary>
		/// Defaults are snapping on, a 2-pixel frame band, 6-pixel grippers and a 20x20 minimum
		/// size. The grid cell size stays 0x0, so snapping has no effect until GridCellSize is set.
		/// </summary>
		public SelectionHandle()
		{
			this.snapToGrid = true;
			this.selectionWidth = 2;
			this.resizeGripperWidth = 6;
			this.selectionColor = Color.FromArgb(100, SystemColors.Highlight);
			this.gripFillColor = Color.White;
			this.gripBorderColor = Color.Black;
			this.minSize = new Size(20, 20);
			this.resizeGrippers = new List<ResizeGripper>(8);
		}

		public Rectangle Bounds
		{
			get { return this.bounds; }
		}

		/// <summary>
		/// Non-positive components are stored as 0, which SnapValue treats as no snapping on that
		/// axis.
		/// </summary>
		public Size GridCellSize
		{
			get { return this.gridCellSize; }
			set
			{
				if (value.Width <= 0) value.Width = 0;
				if (value.Height <= 0) value.Height = 0;
				this.gridCellSize = value;
			}
		}

		public bool SnapToGrid
		{
			get { return this.snapToGrid; }
			set { this.snapToGrid = value; }
		}

		public Cursor Cursor
		{
			get { return this.cursor; }
		}

		public Rectangle InnerArea
		{
			get { return this.innerArea; }
		}

		public bool Capture
		{
			get { return this.capture; }
		}

		public int GripSize
		{
			get { return this.resizeGripperWidth; }
		}

		public ResizeGripper CaptureGripper
		{
			get { return this.captureGripper; }
		}

		/// <summary>
		/// Reset runs first, so a second call replaces the previous grippers. An undocked control
		/// gets one gripper per ResizeDirection value, and a control docked to an edge gets a
		/// single gripper on its free opposite edge. Fill and any other Dock value get none, which
		/// leaves only moving. initialized is set before SetInnerArea so that the bounds are
		/// inflated and the grippers laid out.
		/// </summary>
		public void Initialize(Control preview)
		{
			this.Reset();

			// With no control the handle stays uninitialized and ignores the mouse.
			if (preview == null)
				return;

			switch (preview.Dock)
			{
				case DockStyle.None:
					foreach (ResizeDirection resizeDirection in Enum.GetValues(typeof(ResizeDirection)))
					{
						this.resizeGrippers.Add(new ResizeGripper(resizeDirection));
					}
					break;

				case DockStyle.Bottom:
					this.resizeGrippers.Add(new ResizeGripper(ResizeDirection.Top));
					break;

				case DockStyle.Left:
					this.resizeGrippers.Add(new ResizeGripper(ResizeDirection.Right));
					break;

				case DockStyle.Right:
					this.resizeGrippers.Add(new ResizeGripper(ResizeDirection.Left));
					break;

				case DockStyle.Top:
					this.resizeGrippers.Add(new ResizeGripper(ResizeDirection.Bottom));
					break;
			}

			this.initialized = true;
			this.SetInnerArea(preview.Bounds);
		}

		/// <summary>
		/// Because initialized is cleared first, SetInnerArea(Rectangle.Empty) leaves the bounds
		/// empty and skips gripper layout.
		/// </summary>
		protected virtual void Reset()
		{
			this.initialized = false;
			this.capture = false;
			this.captureGripper = null;
			this.cursor = null;

			this.resizeGrippers.Clear();
			this.SetInnerArea(Rectangle.Empty);
		}

		/// <summary>
		/// Example with 6-pixel grips: inner (10,10,100,50) gives bounds (4,4,112,62). Grippers are
		/// laid out again after every change, and Move and Resize both come back through here.
		/// </summary>
		public void SetInnerArea(Rectangle bounds)
		{
			// Calculate selection bounds.
			this.innerArea = bounds;

			if (this.initialized)
				bounds.Inflate(this.resizeGripperWidth, this.resizeGripperWidth);

			this.bounds = bounds;

			this.LayoutResizeGrippers();
		}

		/// <summary>
		/// While captured, the cursor is left as it is. Otherwise a gripper gives its two-headed
		/// arrow, the rest of the frame gives SizeAll and anywhere outside gives null.
		/// CursorUpdateNeeded fires on every handled move.
		/// </summary>
		public virtual void OnMouseMove(MouseEventArgs e)
		{
			if (!this.initialized)
				return;

			// Move / Resize
			if (this.capture)
			{
				if (this.captureGripper != null)
				{
					this.Resize(e);
				}
				else
				{
					this.Move(e);
				}
			}
			// Highlight Cursor
			else
			{
				this.cursor = null;
				ResizeGripper gripper = this.HitTest(e.Location);

				if (gripper != null)
				{
					this.cursor = this.GetGripperCursor(gripper.direction);
				}
				else if (this.bounds.Contains(e.Location))
				{
					this.cursor = Cursors.SizeAll;
				}
			}

			this.OnCursorUpdateNeeded(EventArgs.Empty);
		}

		/// <summary>
		/// Only presses inside the outer bounds start a capture; those bounds contain every
		/// gripper.
		/// </summary>
		public virtual void OnMouseDown(MouseEventArgs e)
		{
			if (!this.initialized || !this.bounds.Contains(e.Location))
				return;

			this.capture = true;
			this.captureGripper = this.HitTest(e.Location);
			
			if (this.captureGripper != null)
				this.captureOffset = new Point(e.X - this.captureGripper.bounds.X, e.Y - this.captureGripper.bounds.Y);
			else
				this.captureOffset = new Point(e.X - this.bounds.X, e.Y - this.bounds.Y);

			this.prevLocation = e.Location;
		}

		/// <summary>
		/// Ends any drag, and also runs when no capture was active.
		/// </summary>
		public virtual void OnMouseUp(MouseEventArgs e)
		{
			if (!this.initialized)
				return;

			this.captureGripper = null;
			this.prevLocation = Point.Empty;
			this.captureOffset = Point.Empty;
			this.capture = false;
		}

		/// <summary>
		/// Opposite edges and opposite corners share a cursor; an unknown direction yields null.
		/// </summary>
		protected virtual Cursor GetGripperCursor(ResizeDirection direction)
		{
			Cursor cursor = null;

			switch(direction)
			{
				case ResizeDirection.Top:
				case ResizeDirection.Bottom:
					cursor = Cursors.SizeNS;
					break;
				case ResizeDirection.Left:
				case ResizeDirection.Right:
					cursor = Cursors.SizeWE;
					break;
				case ResizeDirection.TopRight:
				case ResizeDirection.BottomLeft:
					cursor = Cursors.SizeNESW;
					break;
				case ResizeDirection.TopLeft:
				case ResizeDirection.BottomRight:
					cursor = Cursors.SizeNWSE;
					break;
			}

			return cursor;
		}

		/// <summary>
		/// Returns the first gripper in list order whose bounds contain the point, or null.
		/// </summary>
		protected virtual ResizeGripper HitTest(Point hit)
		{
			ResizeGripper gripper = null;

			// HitTest.
			foreach (ResizeGripper item in this.resizeGrippers)
			{
				if (item.bounds.Contains(hit))
				{
					gripper = item;
					break;
				}
			}

			return gripper;
		}

		/// <summary>
		/// The pointer delta since prevLocation is added to the inner location, and the result is
		/// snapped as an absolute position. With grid 10 and X at 40, a +3 move gives 43, which
		/// snaps back to 40 and changes nothing. prevLocation then stays put, so deltas add up
		/// until +6 gives 46, which snaps to 50.
		/// </summary>
		protected virtual void Move(MouseEventArgs e)
		{
			int offsetX = e.X - this.prevLocation.X;
			int offsetY = e.Y - this.prevLocation.Y;

			int locationX = this.innerArea.X + offsetX;
			int locationY = this.innerArea.Y + offsetY;

			if (this.snapToGrid)
			{
				locationX = this.SnapValue(locationX, this.gridCellSize.Width);
				locationY = this.SnapValue(locationY, this.gridCellSize.Height);
			}

			Point prevLocation = new Point(locationX, locationY);

			if (prevLocation != this.innerArea.Location)
			{
				// Created before the change so that it holds the old bounds and inner area.
				SelectionHandleEventArgs eventArgs = new SelectionHandleEventArgs(this);

				this.innerArea.Location = prevLocation;

				this.SetInnerArea(this.innerArea);
				this.OnMoved(eventArgs);

				// Re-anchors to where the grab point now sits on the frame, so pointer travel not
				// used by snapping carries into the next move.
				this.prevLocation = new Point
					(
						this.bounds.X + this.captureOffset.X,
						this.bounds.Y + this.captureOffset.Y
					);
			}
		}

		protected virtual void OnMoved(SelectionHandleEventArgs e)
		{
			var handler = this.Moved;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Right and bottom grippers change the size, while left and top grippers shift the origin
		/// and shrink by the same amount. Corners apply one horizontal and one vertical step.
		/// Nothing happens, and prevLocation stays, until the snapped result differs from the
		/// current area.
		/// </summary>
		protected virtual void Resize(MouseEventArgs e)
		{
			int offsetX = e.X - this.prevLocation.X;
			int offsetY = e.Y - this.prevLocation.Y;

			Rectangle resized = this.innerArea;

			switch (this.captureGripper.direction)
			{
				case ResizeDirection.Bottom:
					this.ResizeVertically(offsetY, ref resized, true);
					break;
				case ResizeDirection.Top:
					this.ResizeVertically(offsetY, ref resized, false);
					break;
				case ResizeDirection.Left:
					this.ResizeHorizontally(offsetX, ref resized, false);
					break;
				case ResizeDirection.Right:
					this.ResizeHorizontally(offsetX, ref resized, true);
					break;
				case ResizeDirection.BottomLeft:
					this.ResizeHorizontally(offsetX, ref resized, false);
					this.ResizeVertically(offsetY, ref resized, true);
					break;
				case ResizeDirection.BottomRight:
					this.ResizeHorizontally(offsetX, ref resized, true);
					this.ResizeVertically(offsetY, ref resized, true);
					break;
				case ResizeDirection.TopLeft:
					this.ResizeHorizontally(offsetX, ref resized, false);
					this.ResizeVertically(offsetY, ref resized, false);
					break;
				case ResizeDirection.TopRight:
					this.ResizeHorizontally(offsetX, ref resized, true);
					this.ResizeVertically(offsetY, ref resized, false);
					break;
			}

			if (resized != this.innerArea)
			{
				SelectionHandleEventArgs eventArgs = new SelectionHandleEventArgs(this);

				this.SetInnerArea(resized);
				this.OnResized(eventArgs);

				// Anchors to the gripper's new position plus the grab offset, as Move does with
				// the frame.
				this.prevLocation = new Point
					(
						this.captureGripper.bounds.X + this.captureOffset.X,
						this.captureGripper.bounds.Y + this.captureOffset.Y
					);
			}
		}

		protected virtual void OnResized(SelectionHandleEventArgs e)
		{
			var handler = this.Resized;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnCursorUpdateNeeded(EventArgs e)
		{
			var handler = this.CursorUpdateNeeded;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Rounds to the nearest multiple of gridValue, with halves going down: grid 10 turns 15
		/// into 10 and 16 into 20. C# remainders of negative values are not positive, so negatives
		/// move toward zero; for example, -17 becomes -10.
		/// </summary>
		private int SnapValue(int value, int gridValue)
		{
			if (gridValue <= 0)
			{
				return value;
			}

			int orientedValue = value % gridValue;
			if (orientedValue <= (gridValue / 2))
			{
				value -= orientedValue;
			}
			else
			{
				value += (gridValue - orientedValue);
			}

			return value;
		}

		/// <summary>
		/// Each gripper is placed by its offset from the top-left of the bounds. That offset is 0
		/// for left or top, the inner size plus one grip width for right or bottom, and centered
		/// otherwise. With bounds 112x62, inner 100x50 and grip 6, the Bottom gripper lands at
		/// offset (53,56), the last 6-pixel row of the bounds.
		/// </summary>
		private void LayoutResizeGrippers()
		{
			if (!this.initialized)
				return;

			int deltaX = 0;
			int deltaY = 0;

			foreach (var gripper in this.resizeGrippers)
			{
				switch (gripper.direction)
				{
					case ResizeDirection.Bottom:
						deltaX = (this.bounds.Width - this.resizeGripperWidth) / 2;
						deltaY = this.innerArea.Height + this.resizeGripperWidth;
						break;
					case ResizeDirection.BottomLeft:
						deltaX = 0;
						deltaY = this.innerArea.Height + this.resizeGripperWidth;
						break;
					case ResizeDirection.BottomRight:
						deltaX = this.innerArea.Width + this.resizeGripperWidth;
						deltaY = this.innerArea.Height + this.resizeGripperWidth;
						break;
					case ResizeDirection.Left:
						deltaX = 0;
						deltaY = (this.bounds.Height - this.resizeGripperWidth) / 2;
						break;
					case ResizeDirection.Right:
						deltaX = this.innerArea.Width + this.resizeGripperWidth;
						deltaY = (this.bounds.Height - this.resizeGripperWidth) / 2;
						break;
					case ResizeDirection.Top:
						deltaX = (this.bounds.Width - this.resizeGripperWidth) / 2;
						deltaY = 0;
						break;
					case ResizeDirection.TopLeft:
						deltaX = 0;
						deltaY = 0;
						break;
					case ResizeDirection.TopRight:
						deltaX = this.innerArea.Width + this.resizeGripperWidth;
						deltaY = 0;
						break;
				}

				gripper.bounds = new Rectangle
					(
						this.bounds.X + deltaX,
						this.bounds.Y + deltaY,
						this.resizeGripperWidth,
						this.resizeGripperWidth
					);
			}
		}

		/// <summary>
		/// For the right edge, the new width itself is snapped and floored at the minimum. For the
		/// left edge, the offset is snapped and capped at the width above the minimum. For example,
		/// width 100, minimum 20 and offset 90 give a step of 80, so the width becomes 20 and X
		/// moves right by 80.
		/// </summary>
		private void ResizeHorizontally(int offsetX, ref Rectangle resized, bool toRight)
		{
			if (toRight)
			{
				int resizedWidth = resized.Width + offsetX;

				if (this.snapToGrid)
				{
					resizedWidth = this.SnapValue(resizedWidth, this.gridCellSize.Width);
				}

				resized.Width = Math.Max(this.minSize.Width, resizedWidth);
			}
			else
			{
				int resizedWidth = offsetX;

				if (this.snapToGrid)
				{
					resizedWidth = this.SnapValue(resizedWidth, this.gridCellSize.Width);
				}

				resizedWidth = Math.Min(resizedWidth, resized.Width - this.minSize.Width);
				resized.Width -= resizedWidth;
				resized.X += resizedWidth;
			}
		}

		/// <summary>
		/// Vertical twin of ResizeHorizontally, for the bottom and top edges.
		/// </summary>
		private void ResizeVertically(int offsetY, ref Rectangle resized, bool toBottom)
		{
			if (toBottom)
			{
				int resizedHeight = resized.Height + offsetY;

				if (this.snapToGrid)
				{
					resizedHeight = this.SnapValue(resizedHeight, this.gridCellSize.Height);
				}

				resized.Height = Math.Max(this.minSize.Height, resizedHeight);
			}
			else
			{
				int resizedHeight = offsetY;

				if (this.snapToGrid)
				{
					resizedHeight = this.SnapValue(resizedHeight, this.gridCellSize.Height);
				}

				resizedHeight = Math.Min(resizedHeight, resized.Height - this.minSize.Height);
				resized.Height -= resizedHeight;
				resized.Y += resizedHeight;
			}
		}

		/// <summary>
		/// Skipped while the inner area is empty. With grip 6 and band 2 the offset is 2, so the
		/// filled ring runs from 4 to 2 pixels outside the inner area, centered in the gripper
		/// ring.
		/// </summary>
		public virtual void OnPaint(Graphics g)
		{
			if (innerArea.IsEmpty)
				return;

			// Draw Selection.
			Rectangle outerRect = this.bounds;
			int offset = (this.resizeGripperWidth - this.selectionWidth) / 2;
			outerRect.Inflate(-offset, -offset);

			Rectangle innerRect = innerArea;
			innerRect.Inflate(offset, offset);

			// Excluding the inner rectangle leaves a hollow frame, and nothing inside it is
			// painted.
			Region selectionRegion = new Region(outerRect);
			selectionRegion.Exclude(innerRect);

			SolidBrush selectionBrush = new SolidBrush(this.selectionColor);
			g.FillRegion(selectionBrush, selectionRegion);

			// Draw Grippers.
			if (this.resizeGrippers.Count > 0)
			{
				this.PaintGrippers(g);
			}

			selectionBrush.Dispose();
			selectionRegion.Dispose();
		}

		protected virtual void PaintGrippers(Graphics g)
		{
			Pen pen = new Pen(this.gripBorderColor);
			SolidBrush brush = new SolidBrush(this.gripFillColor);

			foreach (ResizeGripper item in this.resizeGrippers)
			{
				Rectangle gripRect = item.bounds;
				g.FillRectangle(brush, gripRect);

				// DrawRectangle with a 1-pixel pen covers one pixel more than the rectangle's
				// size, so shrinking by 1 keeps the outline on the filled square.
				gripRect.Width -= 1;
				gripRect.Height -= 1;
				g.DrawRectangle(pen, gripRect);
			}

			pen.Dispose();
			brush.Dispose();
		}
	}
}
