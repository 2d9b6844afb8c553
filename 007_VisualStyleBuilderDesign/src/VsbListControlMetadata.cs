/*
 * Builds a preview RadListControl filled with fifty items that alternate between plain and
 * description-text items. It registers the list element's theme type as a storable style, and then
 * builds the preview metadata tree from the first two visual items the list shows. The tree is a
 * list node with two children: a plain item and a description item with its parts.
 */
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI.VisualElementTree;
using VisualStyleBuilder.Design.Properties;
using System;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents visualization of RadListControl's item tree for Visual StyleBuilder's preview tree.
    /// </summary>
    public class VsbListControlMetadata : VsbGenericControlMetadata<RadListControl>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsbListControlMetadata"/> class.
        /// </summary>
        public VsbListControlMetadata() : base("RadListControl")
        {

        }

        /// <summary>
        /// Creates and configures RadListControl instance.
        /// </summary>
        protected override RadListControl CreatePreviewControl()
        {
            RadListControl list = new RadListControl();
            // The two modulo tests repeat every four items: i=0 is plain without an image, i=1 has
            // a description without an image, i=2 is plain with an image and i=3 has a description
            // with an image.
            for (int i = 0; i < 50; i++)
            {
                RadListDataItem item;
                if (i % 2 == 0)
                {
                    item = new RadListDataItem("Item" + i.ToString());
                }
                else
                {
                    item = new DescriptionTextListDataItem("Item" + i.ToString(), "Description");
                }

                if (i % 4 >= 2)
                {
                    item.Image = Resources.Pin;
                }
                list.Items.Add(item);
            }
            list.Size = new Size(150, 250);
            // Loads the element tree so that the visual items read by index in RegisterChildInfos
            // exist.
            list.LoadElementTree();
            list.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            return list;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            // Adds to the group returned by GetStyleBuilderRegistration after the base class has
            // made its default registrations.
            var group = this.GetStyleBuilderRegistration();

            Type type = this.TypedPreviewControl.ListElement.GetThemeEffectiveType();
            group.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Storable.ToString(), type.FullName,
                                                          string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Configures items hierarchy.
        /// </summary>
        protected override void RegisterChildInfos(RadListControl control)
        {
            VsbItemMetadata listInfo = new VsbItemMetadata(control.ListElement);
            // Takes the first visual item in the list's first child as the template for plain
            // items.
            VsbItemMetadata itemInfo = new VsbItemMetadata(control.ListElement.Children[0].Children[0] as RadListVisualItem);
            listInfo.AddChildMetadata(itemInfo);

            // Takes index 1, which follows the alternating pattern in which odd items are
            // description-text items; the cast uses as, so any other type gives null.
            DescriptionTextListVisualItem descriptionItem = control.ListElement.Children[0].Children[1] as DescriptionTextListVisualItem;
            itemInfo = new VsbItemMetadata(descriptionItem);
            itemInfo.AddChildMetadata(new VsbElementMetadata(descriptionItem.MainContent));
            itemInfo.AddChildMetadata(new VsbElementMetadata(descriptionItem.Separator));
            itemInfo.AddChildMetadata(new VsbItemMetadata(descriptionItem.DescriptionContent));
            itemInfo.AddChildMetadata(new VsbElementMetadata(descriptionItem.ImageContent));
            itemInfo.AddChildMetadata(new VsbElementMetadata(descriptionItem.Children[0]));

            listInfo.AddChildMetadata(itemInfo);

            AddChildMetadata(listInfo);
        }
    }
}
