/*
 * Walks the grid preview's metadata tree and collects the elements it exposes, then checks that
 * each specialised kind of cell in the sample grid is among them. It then checks that the hidden
 * helper columns resist being shown. Finally it runs each "Show…View" action and walks the tree
 * again, which now has to contain a light visual element inside a data cell.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;

namespace ThemeDesigner.Tests
{
    /// <summary>
    /// The designer's grid preview: its metadata walks the sample grid's element tree into themable
    /// parts, and its view actions rearrange the same grid.
    /// </summary>
    public class GridPreviewTests
    {
        /// <summary>
        /// Walks the tree depth first in pre-order, yielding each node before the nodes below it.
        /// Only VsbItemMetadata nodes have children: their item infos come first, then their
        /// element infos. The walk is lazy, so it reflects the tree as it is at the moment it is
        /// enumerated.
        /// </summary>
        private static IEnumerable<VsbElementMetadata> Walk(VsbElementMetadata node)
        {
            yield return node;
            VsbItemMetadata item = node as VsbItemMetadata;
            if (item == null)
            {
                yield break;
            }

            foreach (VsbElementMetadata child in item.ChildItemInfos.Cast<VsbElementMetadata>().Concat(item.ChildElementInfos))
            {
                foreach (VsbElementMetadata below in Walk(child))
                {
                    yield return below;
                }
            }
        }

        [Fact]
        public void GridMetadata_ReachesEachPartOfTheSampleGrid_AndItsViewsRun()
        {
            VsbGridMetadata metadata = new VsbGridMetadata();
            // Nodes without an element are dropped.
            List<RadElement> parts = Walk(metadata).Select(m => m.Element).Where(e => e != null).ToList();

            Assert.Contains(parts, e => e is GridHeaderCellElement);
            Assert.Contains(parts, e => e is GridFilterCellElement);
            Assert.Contains(parts, e => e is GridSearchCellElement);
            Assert.Contains(parts, e => e is GridGroupExpanderCellElement);
            Assert.Contains(parts, e => e is GridHyperlinkCellElement);
            Assert.Contains(parts, e => e is GridMergeCellElement);
            Assert.Contains(parts, e => e is ColumnChooserItem);

            // The two helper columns stay hidden: the metadata cancels any change to their visibility.
            RadGridView grid = metadata.TypedPreviewControl;
            grid.Columns["HiddenColumn1"].IsVisible = true;
            Assert.False(grid.Columns["HiddenColumn1"].IsVisible);

            // Only actions whose names start with "Show" and end with "View" are run.
            foreach (VsbMetadataAction action in metadata.Actions.Where(a => a.DisplayName.StartsWith("Show") && a.DisplayName.EndsWith("View")))
            {
                action.ActionCallback(metadata, new MetadataActionEventArgs(new UIProperties(), metadata));
            }

            // The tree is walked afresh because the actions have changed the grid.
            Assert.Contains(Walk(metadata), m => m.Element is LightVisualElement && m.Element.Parent is GridDataCellElement);
        }
    }
}
