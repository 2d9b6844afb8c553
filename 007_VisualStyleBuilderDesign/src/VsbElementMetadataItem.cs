/*
 * List box item that shows an element metadata entry by its display text and keeps the entry for
 * later lookup, while taking its theme from ordinary list box items.
 */
using System;
using Telerik.WinControls.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Themes.Design;

namespace VisualStyleBuilder.Design
{
    public class VsbElementMetadataItem : RadListBoxItem
    {
        VsbElementMetadata elementMetadata;

        public VsbElementMetadataItem(VsbElementMetadata elementMetadata)
        {
            this.elementMetadata = elementMetadata;
            // The metadata must not be null. The text is copied once here and is not refreshed if
            // DisplayText changes later.
            this.Text = this.elementMetadata.DisplayText;
        }

        public VsbElementMetadata ElementMetadata
        {
            get
            {
                return this.elementMetadata;
            }
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadListBoxItem);
            }
        }
    }
}
