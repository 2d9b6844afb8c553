/*
 * Describes a RadFilterView for the style builder: it builds a preview control filled with five
 * sample categories and registers a metadata tree for the parts a theme can style.
 * RegisterChildInfos nests metadata in levels: the filter view element first, then its first
 * category, then that category's header. The header's expand button, text element and filter
 * indicator are the leaves. CreatePreviewControl supplies text, integer, decimal, date and boolean
 * categories. Each gets ten sample values except the boolean one, which gets two.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.FilterView;

namespace VisualStyleBuilder.Design
{
    public class VsbFilterViewMetadata : VsbGenericControlMetadata<RadFilterView>
    {
        public VsbFilterViewMetadata() : base("RadFilterView")
        {
        }

        protected override void RegisterChildInfos(RadFilterView control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata viewMetadata = new VsbItemMetadata(control.FilterViewElement);
            this.AddChildMetadata(viewMetadata);

            // Only the first category is used for all categories, so the control must already hold
            // at least one. Its entry gets a fixed display text rather than one taken from the
            // element.
            BaseFilterViewCategoryElement item = control.FilterViewElement.Categories[0];
            VsbItemMetadata itemMetadata = new VsbItemMetadata(item);
            itemMetadata.DisplayText = "BaseCategoryElement";

            viewMetadata.AddChildMetadata(itemMetadata);

            FilterViewHeaderElement header = item.Header;
            VsbItemMetadata headerMetadata = new VsbItemMetadata(header);
            itemMetadata.AddChildMetadata(headerMetadata);

            headerMetadata.AddChildMetadata(new VsbItemMetadata(header.ExpandButton));
            headerMetadata.AddChildMetadata(new VsbItemMetadata(header.TextElement));
            headerMetadata.AddChildMetadata(new VsbItemMetadata(header.FilterIndicator));
        }

        protected override RadFilterView CreatePreviewControl()
        {
            RadFilterView view = new RadFilterView();

            // One list is reused for every category; it is cleared before each new batch of sample
            // values is added.
            List<object> items = new List<object>();

            for (int i = 1; i <= 10; i++)
            {
                items.Add("Text " + i);
            }

            BaseFilterViewCategoryElement category = new FilterViewTextCategoryElement("StringProperty", "Text Property");
            view.FilterViewElement.SetupCategory(category, items);

            items.Clear();
            for (int i = 1; i <= 10; i++)
            {
                // Yields 10, 20, ..., 100; for example, i = 3 gives 30.
                items.Add((i * 10));
            }
            category = new FilterViewNumericCategoryElement("IntProperty", typeof(int), "Integer Property");
            view.FilterViewElement.SetupCategory(category, items);

            items.Clear();
            for (int i = 1; i <= 10; i++)
            {
                items.Add((i * 10));
            }
            category = new FilterViewNumericCategoryElement("Decimal", typeof(decimal), "Decimal Property");
            view.FilterViewElement.SetupCategory(category, items);

            items.Clear();
            for (int i = 1; i <= 10; i++)
            {
                // Dates run from tomorrow to ten days after today.
                items.Add(DateTime.Today.AddDays(i));
            }
            category = new FilterViewDateTimeCategoryElement("DateTimeProperty", typeof(DateTime), "DateTime Property");
            view.FilterViewElement.SetupCategory(category, items);

            items.Clear();
            items.Add(true);
            items.Add(false);
            category = new FilterViewBooleanCategoryElement("Boolean", "Boolean Property");
            view.FilterViewElement.SetupCategory(category, items);

            view.Size = new Size(450, 350);

            return view;
        }
    }
}
