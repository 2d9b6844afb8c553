/*
 * Event data that snapshots a selection handle's outer bounds and inner area at construction.
 * SelectionHandle builds it before changing its geometry, so handlers see the prior values.
 */
using System;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
	public class SelectionHandleEventArgs : EventArgs
	{
		private Rectangle oldBounds;
		private Rectangle oldInnerArea;

		public SelectionHandleEventArgs(SelectionHandle handle)
		{
			this.oldBounds = handle.Bounds;
			this.oldInnerArea = handle.InnerArea;
		}

		public Rectangle OldBounds
		{
			get { return this.oldBounds; }
		}

		public Rectangle OldInnerArea
		{
			get { return this.oldInnerArea; }
		}
	}
}
