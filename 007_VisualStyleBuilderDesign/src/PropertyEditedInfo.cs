/*
 * Pairs an icon image with tooltip text; the constructor stores both as given, and both can be set
 * again afterwards.
 */
using System.Drawing;

namespace VisualStyleBuilder.Design {
	public class PropertyEditedInfo {
		public Image Icon { get; set; }
		public string Tooltip { get; set; }

		public PropertyEditedInfo(Image icon, string tooltip) {
			Icon = icon;
			Tooltip = tooltip;
		}
	}
}
