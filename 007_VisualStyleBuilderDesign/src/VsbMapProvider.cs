/*
 * Serves map tiles from one embedded image: every tile request returns the same picture, which is
 * loaded from resources once and then cached. Two named views, Light and Dark, are kept in a list,
 * and SetView marks as current the one whose name matches.
 */
using System.Collections.Generic;
using System.Drawing;
using VisualStyleBuilder.Design.Properties;

using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    class VsbMapProvider : LocalMapProvider
    {
        private Image imageCache;

        private List<MapViewInfo> views = new List<MapViewInfo>();

        public VsbMapProvider()
        {
            views.Add(new MapViewInfo("Light", false, false, true));
            views.Add(new MapViewInfo("Dark", false, false, false));
        }

        private Image GetImage()
        {
            if (imageCache == null)
            {           
                imageCache = Resources.MapVsbTile;
            }

            return imageCache;
        }

        /// <summary>
        /// x, y and zoom are ignored, so every position and zoom level shows the same tile.
        /// </summary>
        public override Image LoadTile(int x, int y, int zoom)
        {
            return this.GetImage();
        }

        public override object Clone()
        {
            VsbMapProvider provider = new VsbMapProvider();
            provider.MinZoomLevel = this.MinZoomLevel;
            provider.MaxZoomLevel = this.MaxZoomLevel;
            provider.NoImageAvailable = this.NoImageAvailable;
            provider.DirectoryPath = this.DirectoryPath;
            provider.FileFormat = this.FileFormat;
            // The clone builds its own view list in its constructor, so the current view chosen on
            // this instance is not carried over.
            provider.Initialized = this.Initialized;
            return provider;
        }

        public override List<MapViewInfo> GetSupportedViews()
        {
            return this.views;
        }

        public override void SetView(MapViewInfo view)
        {
            foreach (MapViewInfo info in this.views)
            {
                // Compares by name only; a view whose name is not in the list leaves every view
                // non-current.
                info.IsCurrent = info.Name == view.Name;
            }
        }
    }
}
