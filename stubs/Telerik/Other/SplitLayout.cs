// Stand-in for the panel layout of the control library's split containers
// (Telerik.WinControls.UI.RadSplitContainer): the panels share the container's length along its
// direction, as docking and the designer's previews expect (a panel left at its default size
// would leave a docked form in it with no room); a splitter element stands between each two
// panels; every split panel has its size info from the start, as designer code sets it.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class SplitPanel
    {
        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.SizeInfo = this.SizeInfo ?? new SplitPanelSizeInfo();
        }
    }

    public partial class RadSplitContainer
    {
        private bool arrangingPanels;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            this.SyncSplitters();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            this.SyncSplitters();
        }

        /// <summary>Keeps one splitter element for each pair of neighbouring panels.</summary>
        private void SyncSplitters()
        {
            int wanted = Math.Max(this.Controls.OfType<SplitPanel>().Count() - 1, 0);
            while (this.Splitters.Count < wanted)
            {
                SplitterElement splitter = new SplitterElement();
                this.Splitters.Add(splitter);
                (this.SplitContainerElement ?? (RadElement)this.RootElement).Children.Add(splitter);
            }
            while (this.Splitters.Count > wanted)
            {
                SplitterElement splitter = this.Splitters[this.Splitters.Count - 1];
                this.Splitters.RemoveAt(this.Splitters.Count - 1);
                splitter.Parent?.Children.Remove(splitter);
            }
        }

        /// <summary>
        /// Gives each visible panel a share of the container's length (width when side by side,
        /// height when stacked) in proportion to its present length, the full breadth, and a
        /// splitter's width between panels; the last panel takes what rounding leaves.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            SplitPanel[] panels = this.Controls.OfType<SplitPanel>().Where(p => p.Visible).ToArray();
            if (this.arrangingPanels || panels.Length == 0)
            {
                return;
            }
            this.arrangingPanels = true;
            try
            {
                Rectangle area = this.DisplayRectangle;
                bool sideBySide = this.Orientation == Orientation.Vertical;
                int gap = Math.Max(this.SplitterWidth, 0);
                int length = (sideBySide ? area.Width : area.Height) - gap * (panels.Length - 1);
                double total = panels.Sum(p => (double)Math.Max(sideBySide ? p.Width : p.Height, 1));
                int position = sideBySide ? area.Left : area.Top;
                for (int i = 0; i < panels.Length; i++)
                {
                    SplitPanel panel = panels[i];
                    int share = i == panels.Length - 1
                        ? (sideBySide ? area.Right : area.Bottom) - position
                        : (int)(length * Math.Max(sideBySide ? panel.Width : panel.Height, 1) / total);
                    share = Math.Max(share, 0);
                    panel.Dock = DockStyle.None;
                    panel.Bounds = sideBySide
                        ? new Rectangle(position, area.Top, share, area.Height)
                        : new Rectangle(area.Left, position, area.Width, share);
                    position += share + gap;
                }
            }
            finally
            {
                this.arrangingPanels = false;
            }
        }
    }
}
