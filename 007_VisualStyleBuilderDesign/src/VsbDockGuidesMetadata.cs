/*
 * Describes the RadDock docking guides to the style builder. The preview is a guides control of
 * 165 by 165 pixels. Its toolbox icon is borrowed from RadDock. The guides element is registered
 * recursively.
 */
using System;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    internal class VsbDockGuidesMetadata : VsbGenericControlMetadata<DockingGuidesControl>
    {
        public VsbDockGuidesMetadata()
            : base("RadDock - DockingGuides")
        { 
        }

        protected override DockingGuidesControl CreatePreviewControl()
        {
            return new DockingGuidesControl()
            {
                Size = new Size(165, 165)
            };
        }

        /// <summary>
        /// The toolbox icon comes from RadDock, not from DockingGuidesControl.
        /// </summary>
        protected override Type ToolboxBitmapType
        {
            get { return typeof(Telerik.WinControls.UI.Docking.RadDock); }
        }
		
		protected override void RegisterChildInfos(DockingGuidesControl control)
        {
            this.AddItemInfoFromElementRecursive(control.GuidesElement);
        }
    }
}
