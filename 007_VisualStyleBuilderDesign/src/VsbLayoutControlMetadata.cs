/*
 * Builds a sample RadLayoutControl for the style builder and registers one metadata node per kind
 * of layout item. CreatePreviewControl fills the control with label items, items hosting
 * RadButtons, a plain group, a tabbed group of two groups, a separator and a splitter, placing
 * each relative to an item already added. RegisterChildInfos then finds the first descendant of
 * each item type under the container element and hangs them all under one node for that container.
 * The preview must therefore hold at least one item of every kind that RegisterChildInfos looks
 * up.
 */
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Themes.Design;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{		
	public class VsbLayoutControlMetadata : VsbGenericControlMetadata<RadLayoutControl>
	{
		public VsbLayoutControlMetadata() : base("RadLayoutControl")
		{
		}

		protected override RadLayoutControl CreatePreviewControl()
		{
		    RadLayoutControl control = new RadLayoutControl();
		    control.Size = new Size(1000, 300);
		    control.Text = "RadGroupBox";

		    // Label items carry only text. The LayoutControlItem instances below each host a
		    // RadButton and set DrawText, so their captions are drawn as well.
		    LayoutControlLabelItem item1 = new LayoutControlLabelItem();
		    item1.Text = "Item 1";
		    LayoutControlLabelItem item2 = new LayoutControlLabelItem();
		    item2.Text = "Item 2";
		    LayoutControlLabelItem item3 = new LayoutControlLabelItem();
		    item3.Text = "Item 3";

		    LayoutControlItem item41 = new LayoutControlItem();
		    item41.Text = "Item 4";
		    item41.DrawText = true;
		    item41.AssociatedControl = new RadButton() { Text = "RadButton1" };
		    LayoutControlItem item4 = item41;

		    LayoutControlItem item51 = new LayoutControlItem();
		    item51.Text = "Item 5";
		    item51.DrawText = true;
		    item51.AssociatedControl = new RadButton() { Text = "RadButton2" };
		    LayoutControlItem item5 = item51;

		    LayoutControlItem item61 = new LayoutControlItem();
		    item61.Text = "Item 6";
		    item61.DrawText = true;
		    item61.AssociatedControl = new RadButton() { Text = "RadButton3" };
		    LayoutControlItem item6 = item61;

		    LayoutControlItem item71 = new LayoutControlItem();
		    item71.Text = "Item 7";
		    item71.DrawText = true;
		    item71.AssociatedControl = new RadButton() { Text = "RadButton4" };
		    LayoutControlItem item7 = item71;

		    // Group 1 holds items 4 and 5 directly, while groups 2 and 3 become tabs of the tabbed
		    // group.
		    LayoutControlGroupItem groupItem1 = new LayoutControlGroupItem() { Text = "Group 1" };
		    groupItem1.Items.Add(item4);
		    groupItem1.Items.Add(item5);

		    LayoutControlGroupItem groupItem21 = new LayoutControlGroupItem() { Text = "Group 2" };
		    groupItem21.Items.Add(new LayoutControlLabelItem() { Text = "Label Item" });
		    LayoutControlGroupItem groupItem2 = groupItem21;

		    LayoutControlGroupItem groupItem31 = new LayoutControlGroupItem() { Text = "Group 3" };
		    groupItem31.Items.Add(item6);
		    groupItem31.Items.Add(item7);
		    LayoutControlGroupItem groupItem3 = groupItem31;

		    LayoutControlTabbedGroup tabbedGroup = new LayoutControlTabbedGroup();
		    tabbedGroup.ItemGroups.Add(groupItem2);
		    tabbedGroup.ItemGroups.Add(groupItem3);

		    // Placement is relative, so order matters: each reference item must already be in the
		    // control. Item 2 goes after item 1, item 3 and the separator below item 2, the
		    // splitter after item 1, group 1 after item 2, and the tabbed group at the Center drop
		    // position of item 1.
		    control.AddItem(item1);
		    control.AddItem(item2, item1, LayoutControlDropPosition.After);
		    control.AddItem(item3, item2, LayoutControlDropPosition.Below);
		    control.AddItem(new LayoutControlSeparatorItem(), item2, LayoutControlDropPosition.Below);
		    control.AddItem(new LayoutControlSplitterItem(), item1, LayoutControlDropPosition.After);
		    control.AddItem(groupItem1, item2, LayoutControlDropPosition.After);
		    control.AddItem(tabbedGroup, item1, LayoutControlDropPosition.Center);

		    control.ShowDragOverlay();
		    control.HideDragOverlay();

		    control.RootElement.BackColor = System.Drawing.SystemColors.Control;
		    return control;
		}
		
		protected override void RegisterChildInfos(RadLayoutControl control)
		{
			VsbItemMetadata layoutControlMetadata = new VsbItemMetadata(control.ContainerElement);

			// FindDescendant yields one element per type, so one node stands for each kind of
			// item. Of the four LayoutControlItem instances, only the first one found is
			// registered.
			layoutControlMetadata.AddChildMetadata(new VsbItemMetadata(control.ContainerElement.FindDescendant<LayoutControlLabelItem>()));
			layoutControlMetadata.AddChildMetadata(new VsbItemMetadata(control.ContainerElement.FindDescendant<LayoutControlItem>()));
			var groupItem = control.ContainerElement.FindDescendant<LayoutControlGroupItem>();
            VsbItemMetadata groupItemMetadata = new VsbItemMetadata(groupItem);
			// The group's own container element becomes a child of the group node, so the group
			// and its inner container appear as separate nodes.
			groupItemMetadata.AddChildMetadata(new VsbItemMetadata(groupItem.ContainerElement));
            layoutControlMetadata.AddChildMetadata(groupItemMetadata);
			layoutControlMetadata.AddChildMetadata(new VsbItemMetadata(control.ContainerElement.FindDescendant<LayoutControlTabbedGroup>()));
			layoutControlMetadata.AddChildMetadata(new VsbItemMetadata(control.ContainerElement.FindDescendant<LayoutControlSeparatorItem>()));
			layoutControlMetadata.AddChildMetadata(new VsbItemMetadata(control.ContainerElement.FindDescendant<LayoutControlSplitterItem>()));
			
			AddChildMetadata(layoutControlMetadata);
		}
	}
}
