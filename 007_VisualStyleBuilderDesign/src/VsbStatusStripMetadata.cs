/*
 * Describes a RadStatusStrip to the style builder. The preview control is created undocked, and
 * the child metadata from the base is extended with a recursive walk of its status bar element.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
	public class VsbStatusStripMetadata : VsbGenericControlMetadata<RadStatusStrip>
	{
		public VsbStatusStripMetadata()
			: base("RadStatusStrip")
		{
		}

		protected override RadStatusStrip CreatePreviewControl()
		{
			// Dock None keeps the preview at its own size instead of docking it inside the preview
			// host.
			return new RadStatusStrip() { Dock = DockStyle.None };
		}

		protected override void RegisterChildInfos(RadStatusStrip control)
		{
			base.RegisterChildInfos(control);
			this.AddItemInfoFromElementRecursive(control.StatusBarElement);
		}

	}
}
