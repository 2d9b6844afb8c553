/*
 * Pairs a theme load mode with the list of XML themes to load, both set by the constructor.
 */
using System.Collections.Generic;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
	public class ThemeLoadContext
	{
		public ThemeLoadMode LoadMode;
		public List<XmlTheme> FilesToLoad;

		public ThemeLoadContext(ThemeLoadMode loadMode, List<XmlTheme> files)
		{
			LoadMode = loadMode;
			// The caller's list is stored by reference, not copied.
			FilesToLoad = files;
		}
	}
}
