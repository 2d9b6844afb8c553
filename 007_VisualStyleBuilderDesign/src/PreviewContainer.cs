/*
 * Hosts a single preview control for the item selected in the designer and centres it inside a
 * padded, auto-scrolling area. It registers for SelectedItemChanged when constructed. It acts on a
 * message only while it sits in a visible DockWindow docked as a tabbed document with a dock
 * manager, and then rebuilds the preview from the selection's control metadata. ChangePreview
 * removes the old control and asks the new metadata for a display control. It detaches that
 * control from any other PreviewContainer, themes it and its descendants with the application's
 * preview theme, and centres it before adding it. currentMetadata lets repeated selections of the
 * same control metadata skip the rebuild.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class PreviewContainer : RadControl, IPreviewControl, IVsbMessageListener
    {
        /// <summary>
        /// Cleared together with the control by RemovePreviewControl; it is compared by reference
        /// in UpdatePreview.
        /// </summary>
        private VsbControlMetadata currentMetadata;
        private Control previewControl;

        public PreviewContainer()
        {
            this.Padding = new Padding(6);
            this.AutoScrollMargin = new Size(6, 6);
            // Auto-scroll lets a preview larger than the pane be scrolled; in that case
            // GetPreviewControlLocation keeps it at the display rectangle's top-left.
            this.AutoScroll = true;
            VSBApplication.Instance.AddMessageListener((int)DesignerMessages.SelectedItemChanged, this);
        }

        public Control PreviewControl
        {
            get
            {
                return this.previewControl;
            }
        }

        public virtual void CenterPreviewControl()
        {
            if (this.previewControl == null)
            {
                return;
            }

            this.previewControl.Location = this.GetPreviewControlLocation();
        }

        #region IVsbMessageListener
        void IVsbMessageListener.ProcessMessage(VsbMessage message)
        {
            if (this.CanProcessVsbMessage(message))
            {
                this.ProcessMessageCore(message);
            }
        }

        protected virtual bool CanProcessVsbMessage(VsbMessage message)
        {
            // Nearest DockWindow ancestor; previews outside a visible tabbed document ignore
            // selection changes.
            DockWindow ownerWindow = ControlHelper.FindAncestor<DockWindow>(this);

            if (ownerWindow == null || ownerWindow.DockState != DockState.TabbedDocument)
            {
                return false;
            }

            if (ownerWindow.DockManager == null || !ownerWindow.Visible)
            {
                return false;
            }

            return true;
        }

        protected virtual void ProcessMessageCore(VsbMessage message)
        {
            if (message.Id == (int)DesignerMessages.SelectedItemChanged)
            {
                this.UpdatePreview(VSBApplication.Instance.ViewSelection.SelectedItemMetadata);
            }
        }
        #endregion

        public void UpdatePreview(VsbItemMetadata metadata)
        {
            this.UpdatePreview(metadata, false);
        }

        /// <summary>
        /// Null metadata empties the pane. The same metadata is rebuilt only when
        /// updateSelectionOnPreview is set.
        /// </summary>
        public void UpdatePreview(VsbItemMetadata metadata, bool updateSelectionOnPreview)
        {
            if (metadata == null)
            {
                if (this.previewControl != null)
                {
                    this.RemovePreviewControl();
                }
               
                return;
            }
            
            VsbControlMetadata newMetadata = metadata.ControlMetadata;
            // This is a reference comparison. Selecting another item with the same control
            // metadata leaves the preview as it is unless updateSelectionOnPreview forces a
            // rebuild.
            if (newMetadata != this.currentMetadata || updateSelectionOnPreview)
            {
                this.ChangePreview(newMetadata);
            }
        }

        /// <summary>
        /// Unlike RemovePreviewControl, this leaves currentMetadata set.
        /// </summary>
        private void ClearPreview()
        {
            this.Controls.Clear();
            this.previewControl = null;
        }

        private void ChangePreview(VsbControlMetadata newMetadata)
        {
            // RemovePreviewControl also clears currentMetadata, so itemMetadataChange below is
            // true whenever a preview control was present. It is false only when there was none
            // and the same metadata is applied again.
            if (this.previewControl != null)
            {
                this.RemovePreviewControl();
            }

            bool itemMetadataChange = this.currentMetadata != newMetadata;
            this.currentMetadata = newMetadata;

            // A null display control leaves the pane empty but still records the new metadata.
            Control control = newMetadata.GetDisplayControl();
            if (control != null)
            {
                this.AddPreviewControl(control, itemMetadataChange);
            }

            this.Refresh();
        }

        protected virtual void RemovePreviewControl()
        {
            this.Controls.Clear();
            this.previewControl = null;
            this.currentMetadata = null;            
        }

        protected virtual void AddPreviewControl(Control control, bool metadataChange)
        {
            // A control has only one parent. The other container drops it first so that its
            // previewControl and currentMetadata fields stop referring to it.
            PreviewContainer container = control.Parent as PreviewContainer;
            if (container != null && container != this)
            {
                container.RemovePreviewControl();
            }

            this.previewControl = control;

            this.ApplyPreviewTheme();

            // Centring uses the control's current size before it is added; docked controls are
            // left to layout.
            if (metadataChange)
            {
                this.CenterControl();
            }
            this.Controls.Add(control);
        }

        private void ApplyPreviewTheme()
        {
            IComponentTreeHandler treeHandler = this.previewControl as IComponentTreeHandler;
            if (treeHandler != null)
            {
                treeHandler.ThemeName = VSBApplication.Instance.PreviewThemeName;
            }

            // Each descendant returned by ControlHelper.EnumChildControls that is a component tree
            // handler gets the same preview theme as the root.
            foreach (Control c in ControlHelper.EnumChildControls(this.previewControl, true))
            {
                treeHandler = c as IComponentTreeHandler;
                if (treeHandler != null)
                {
                    treeHandler.ThemeName = VSBApplication.Instance.PreviewThemeName;
                }
            }
        }

        /// <summary>
        /// Subclasses can return false to keep the preview where it is when the pane resizes.
        /// </summary>
        protected virtual bool CenterControlOnResize
        {
            get
            {
                return true;
            }
        }

        protected virtual void CenterControl()
        {
            if (this.previewControl == null)
            {
                return;
            }

            if (this.previewControl.Dock == DockStyle.None)
            {
                this.previewControl.Location = this.GetPreviewControlLocation();
            }
        }

        /// <summary>
        /// Centres on each axis that has room. For example, with a display rectangle at (6,6) sized
        /// 300x200 and a control sized 100x50, x = 6 + 200/2 = 106 and y = 6 + 150/2 = 81. An axis
        /// that is too small keeps the rectangle's origin, and integer division rounds any odd gap
        /// down.
        /// </summary>
        protected virtual Point GetPreviewControlLocation()
        {
            Size cs = this.previewControl.Size;
            Rectangle r = this.DisplayRectangle;
            
            int xLoc = r.X;
            if (cs.Width < r.Width)
            {
                xLoc += (r.Width - cs.Width) / 2;
            }

            int yLoc = r.Y;
            if (cs.Height < r.Height)
            {
                yLoc += (r.Height - cs.Height) / 2;
            }
            return new Point(xLoc, yLoc);
        }

        protected override void OnResize(EventArgs e)
        {
            // The base resize runs first, so DisplayRectangle already reflects the new size when
            // the control is recentred.
            base.OnResize(e);
            if (this.CenterControlOnResize)
            {
                this.CenterControl();
            }
        }
    }
}
