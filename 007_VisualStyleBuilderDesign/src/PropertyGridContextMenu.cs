/*
 * Builds the right-click menu for a property grid's table and adapts it to the selected property
 * each time it opens. The reset, create-setting and value-source items act on the selected item's
 * EditableObjectPropertyDescriptor. The image items appear only for Image properties and move
 * bitmaps between the clipboard, the property and files. When constructed with filter items, the
 * menu also offers property filters whose Tags are Filter objects, kept in step with the Metadata
 * object and with a drop-down in the current row of the host RadGridView. In that mode Metadata
 * must be assigned before the menu opens or a filter is picked, since both read it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design;

public class PropertyGridContextMenu : RadContextMenu
{
    #region Fields

    private PropertyGridElement propertyGrid;
    private VsbElementMetadata metadata;
    /// <summary>
    /// Fixed at construction; it decides whether filter items exist and where copy and export read
    /// the image from.
    /// </summary>
    private bool displayFilterItems;

    /// <summary>
    /// Holds the filter items in menu order; the last one is the element-defined filter, whose Tag
    /// the Metadata setter fills in.
    /// </summary>
    private List<RadMenuItem> filterItems;
    private RadMenuItem createSettingItem;

    /// <summary>
    /// Shown only together with the three image items, when an Image property is selected.
    /// </summary>
    private RadMenuSeparatorItem imageSettingsSeparator;
    private RadMenuItem copyImageItem;
    private RadMenuItem pasteImageItem;
    private RadMenuItem exportImageItem;

    #endregion

    #region Constructor

    public PropertyGridContextMenu(PropertyGridElement grid, bool filterItems)
    {
        propertyGrid = grid;
        displayFilterItems = filterItems;
        this.filterItems = new List<RadMenuItem>();
        InitItems();
        // Registers the menu with the table so it opens on right-click; this runs after InitItems
        // so the items already exist.
        propertyGrid.PropertyTableElement.ContextMenu = this;
    }

    private void InitItems()
    {
        RadMenuItem resetItem = new RadMenuItem("&Reset Value");
        resetItem.Click += OnResetItem_Click;
        Items.Add(resetItem);

        createSettingItem = new RadMenuItem("Create Property &Setting for Current Value");
        createSettingItem.Click += OnCreateSettingItem_Click;
        Items.Add(createSettingItem);

        RadMenuItem displayValueSourceItem = new RadMenuItem("Display &Value Source");
        displayValueSourceItem.Click += OnDisplayValueSourceItem_Click;
        Items.Add(displayValueSourceItem);

        imageSettingsSeparator = new RadMenuSeparatorItem();
        Items.Add(imageSettingsSeparator);

        copyImageItem = new RadMenuItem("&Copy Image to Clipboard");
        copyImageItem.Click += copyImageItem_Click;
        Items.Add(copyImageItem);

        pasteImageItem = new RadMenuItem("&Paste Image from Clipboard");
        pasteImageItem.Click += pasteImageItem_Click;
        Items.Add(pasteImageItem);

        exportImageItem = new RadMenuItem("&Save Image As");
        exportImageItem.Click += exportImageItem_Click;
        Items.Add(exportImageItem);

        // Without filter items the menu ends after the image entries, and filterItems stays an
        // empty list.
        if (!displayFilterItems)
        {
            return;
        }

        Items.Add(new RadMenuSeparatorItem());
        filterItems = new List<RadMenuItem>();

        // No Filter keeps a null Tag, so it shows as checked when the metadata's
        // StylablePropertiesFilter is null, and picking it sets that filter to null.
        RadMenuItem noFilterItem = new RadMenuItem("&No Filter");
        noFilterItem.Click += OnFilterItem_Click;
        Items.Add(noFilterItem);
        filterItems.Add(noFilterItem);

        RadMenuItem appearanceFilterItem = new RadMenuItem("&Appearance Filter");
        appearanceFilterItem.Click += OnFilterItem_Click;
        appearanceFilterItem.Tag = PropertyFilter.AppearanceFilter;
        Items.Add(appearanceFilterItem);
        filterItems.Add(appearanceFilterItem);

        RadMenuItem layoutFilterItem = new RadMenuItem("&Layout Filter");
        layoutFilterItem.Click += OnFilterItem_Click;
        layoutFilterItem.Tag = PropertyFilter.LayoutFilter;
        Items.Add(layoutFilterItem);
        filterItems.Add(layoutFilterItem);

        RadMenuItem behaviorFilterItem = new RadMenuItem("&Behavior Filter");
        behaviorFilterItem.Click += OnFilterItem_Click;
        behaviorFilterItem.Tag = PropertyFilter.BehaviorFilter;
        Items.Add(behaviorFilterItem);
        filterItems.Add(behaviorFilterItem);

        // Its Tag stays null until Metadata is assigned, because the element-defined filter comes
        // from the metadata.
        RadMenuItem elementDefinedFilterItem = new("Element &Defined Filter");
        elementDefinedFilterItem.Click += OnFilterItem_Click;
        Items.Add(elementDefinedFilterItem);
        filterItems.Add(elementDefinedFilterItem);
    }

    #endregion

    #region Operations

    public VsbElementMetadata Metadata
    {
        get => metadata;
        set
        {
            metadata = value;
            if (!displayFilterItems)
            {
                return;
            }

            // Relies on the element-defined item being added last in InitItems.
            RadMenuItem item = filterItems[filterItems.Count - 1];
            item.Tag = metadata.ElementDefinedPropertiesFilter;
        }
    }

    protected override void OnDropDownOpening(CancelEventArgs args)
    {
        base.OnDropDownOpening(args);

        // Creating a setting is offered only when the value does not already come from a local
        // setting.
        createSettingItem.Enabled = !IsSelectedPropertySetLocally();

        if (displayFilterItems)
        {
            foreach (RadMenuItem item in filterItems)
            {
                // Tag and filter are compared as object references, so only the exact instance
                // stored in the metadata marks an item as checked.
                item.IsChecked = item.Tag == metadata.StylablePropertiesFilter;
            }
        }

        PropertyGridItem item2 = propertyGrid.PropertyTableElement.SelectedGridItem as PropertyGridItem;
        if (item2 != null && item2.PropertyType == typeof(Image))
        {
            copyImageItem.Visibility = ElementVisibility.Visible;
            pasteImageItem.Visibility = ElementVisibility.Visible;
            exportImageItem.Visibility = ElementVisibility.Visible;
            imageSettingsSeparator.Visibility = ElementVisibility.Visible;

            copyImageItem.Enabled = item2.Value != null;
            // Paste is enabled for either clipboard format that pasteImageItem_Click can read.
            pasteImageItem.Enabled = Clipboard.ContainsData("PNG") || Clipboard.ContainsImage();
            exportImageItem.Enabled = item2.Value != null;
        }
        else
        {
            // Collapsed rather than hidden, so the image entries take no room for non-image
            // properties.
            copyImageItem.Visibility = ElementVisibility.Collapsed;
            pasteImageItem.Visibility = ElementVisibility.Collapsed;
            exportImageItem.Visibility = ElementVisibility.Collapsed;
            imageSettingsSeparator.Visibility = ElementVisibility.Collapsed;
        }
    }

    private bool IsSelectedPropertySetLocally()
    {
        EditableObjectPropertyDescriptor descriptor = GetSelectedDescriptor();
        if (descriptor == null)
        {
            return false;
        }

        // ShouldSerializeValue on the owning element serves as the test for a locally set value;
        // no selection, or a descriptor of another type, counts as not set.
        return descriptor.ShouldSerializeValue(descriptor.Owner.Element);
    }

    private EditableObjectPropertyDescriptor GetSelectedDescriptor()
    {
        PropertyGridItem gridItem = propertyGrid.PropertyTableElement.SelectedGridItem as PropertyGridItem;
        if (gridItem == null)
        {
            return null;
        }

        // Yields null when the selected row's descriptor is not an
        // EditableObjectPropertyDescriptor, which callers treat as nothing selected.
        return gridItem.PropertyDescriptor as EditableObjectPropertyDescriptor;
    }

    private void OnCreateSettingItem_Click(object sender, EventArgs e)
    {
        EditableObjectPropertyDescriptor selectedDescriptor = GetSelectedDescriptor();
        if (selectedDescriptor == null)
        {
            return;
        }

        RadObject owner = selectedDescriptor.Owner.Element;
        // Writing the current effective value back through the descriptor turns an inherited or
        // styled value into a local setting without changing what is shown.
        selectedDescriptor.SetValue(owner, selectedDescriptor.GetValue(owner));
        // The reset update redraws the table so the value now shows as locally set.
        propertyGrid.PropertyTableElement.Update(PropertyGridTableElement.UpdateActions.Reset);
    }

    public event EventHandler ResetItemClick;

    private void OnResetItem_Click(object sender, EventArgs e)
    {
        var selectedDescriptor = GetSelectedDescriptor();
        // Clear the local setting only when the property is locally set.
        // Otherwise we might do a local clear (ClearLocalVAlue) when the value comes from theme -
        // this will wipe off the element's StyleID.
        if (selectedDescriptor != null && IsSelectedPropertySetLocally())
        {
            selectedDescriptor.ResetValue(VSBApplication.Instance.ViewSelection.SelectedElement);
            propertyGrid.PropertyTableElement.Update(PropertyGridTableElement.UpdateActions.Reset);
        }

        // The event fires after every Reset click, whether or not a local value was cleared; the
        // handler is copied to a local first so it cannot change between the null check and the
        // call.
        var resettHandler = ResetItemClick;
        resettHandler?.Invoke(sender, EventArgs.Empty);
    }

    private void OnDisplayValueSourceItem_Click(object sender, EventArgs e)
    {
        EditableObjectPropertyDescriptor selectedDescriptor = GetSelectedDescriptor();
        if (selectedDescriptor != null)
        {
            if (selectedDescriptor.RadProperty != null)
            {
                var selectedProperty = selectedDescriptor.RadProperty;
                // The source is reported to the user by its enum name.
                ValueSource valueSource = selectedDescriptor.Owner.Element.GetValueSource(selectedProperty);
                VSBApplication.Instance.ShowMessageBox(
                    "Value source for property '" + selectedDescriptor.Name + "' is " + valueSource.ToString() + ".",
                    "Visual Style Builder", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            else
            {
                VSBApplication.Instance.ShowMessageBox(
                    "Property '" + selectedDescriptor.Name + "' is not RadProperty.", "Visual Style Builder",
                    MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }
    }

    private void OnFilterItem_Click(object sender, EventArgs e)
    {
        Filter filter = (sender as RadMenuItem).Tag as Filter;
        // Setting the filter on the metadata changes which properties are offered; the drop-down
        // below is then synced to match.
        metadata.StylablePropertiesFilter = filter;

        // Assumes the property grid is hosted in a RadGridView whose current row holds a
        // FilterDropDownListCell at visual cell index 2.
        RadGridView grid = propertyGrid.ElementTree.Control as RadGridView;
        GridViewRowInfo gridRow = grid.CurrentRow;
        
        // GetRowElement returns null when the row has no visual element, in which case only the
        // metadata changes.
        GridRowElement row = grid.TableElement.GetRowElement(gridRow);
        if (row != null)
        {
            RadDropDownListElement dropDown = ((FilterDropDownListCell) row.VisualCells[2]).FilterDropDownListElement;
            foreach (RadListDataItem item in dropDown.Items)
            {
                // Matched by reference, as with the menu items; the first match becomes the
                // selection.
                if (item.Tag == filter)
                {
                    dropDown.SelectedItem = item;
                    break;
                }
            }
        }
    }

    private void copyImageItem_Click(object sender, EventArgs e)
    {
        DataObject data = new DataObject();
        // Stored under the custom "PNG" format with autoConvert false, so only readers asking for
        // that exact format see it.
        data.SetData("PNG", false, this.GetImageFromCurrentItemInPropertyGrid());
        // With copy false, the data stays on the clipboard only while this application runs.
        Clipboard.SetDataObject(data, false);
    }

    private void pasteImageItem_Click(object sender, EventArgs e)
    {
        PropertyGridItem item = propertyGrid.PropertyTableElement.SelectedGridItem as PropertyGridItem;
        if (item != null && item.PropertyType == typeof(Image))
        {
            if (Clipboard.ContainsData("PNG"))
            {
                object pngData = Clipboard.GetData("PNG");
                // Another application may place PNG data as a Stream, which is decoded; data set
                // by copyImageItem_Click in this process comes back as the object itself and is
                // assigned as is.
                item.Value = pngData is Stream pngStream ? Image.FromStream(pngStream) : pngData;
            }
            else if (Clipboard.ContainsImage())
            {
                // Falls back to the standard bitmap format when no PNG data is present.
                item.Value = Clipboard.GetImage();
            }
        }
    }

    private void exportImageItem_Click(object sender, EventArgs e)
    {
        PropertyGridItem item = propertyGrid.PropertyTableElement.SelectedGridItem as PropertyGridItem;
        if (item != null && item.PropertyType == typeof(Image))
        {
            Image img = this.GetImageFromCurrentItemInPropertyGrid();
            if (img != null)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.AddExtension = true;
                dlg.AutoUpgradeEnabled = true;
                dlg.OverwritePrompt = true;
                dlg.RestoreDirectory = true;
                dlg.Title = "Export image";
                
                // The filter string is built up below with one entry per installed encoder.
                dlg.Filter = String.Empty;

                ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
                for (int i = 0; i < encoders.Length; i++)
                {
                    var encoder = encoders[i];
                    // Drops the first eight characters and the word Codec, so an encoder named
                    // "Built-in PNG Codec" with extension "*.PNG" becomes the entry "PNG
                    // (*.png)|*.png".
                    string codecName = encoder.CodecName.Substring(8).Replace("Codec", "").Trim();
                    dlg.Filter = String.Format("{0}{1}{2} ({3})|{3}", dlg.Filter,
                                             i > 0 ? "|" : "",
                                             codecName,
                                             encoder.FilenameExtension.ToLower());

                    // Preselects the encoder matching the image's own format; FilterIndex is
                    // 1-based, hence i + 1, and if none matches the dialog's default index is
                    // kept.
                    if (encoder.FormatID == img.RawFormat.Guid)
                    {
                        dlg.FilterIndex = i + 1;
                    }
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Entries were added in encoder order, so FilterIndex - 1 maps the chosen
                    // entry back to its encoder.
                    img.Save(dlg.FileName, encoders[dlg.FilterIndex - 1], null);
                }
            }
        }
    }

    private Bitmap GetImageFromCurrentItemInPropertyGrid()
    {
        // Without filter items the image is the grid item's own value; a value that is not a
        // Bitmap yields null.
        if (!displayFilterItems)
        {
            return ((PropertyGridItem)propertyGrid.PropertyTableElement.SelectedGridItem).Value as Bitmap;
        }
        else
        {
            // Get current state selection styles.
            EditableObjectPropertyDescriptor descriptor = GetSelectedDescriptor();
            RadProperty radProp = VSBApplication.Instance.ViewSelection.SelectedElement.GetRegisteredRadProperty(descriptor.Name);
            
            var selection = VSBApplication.Instance.ViewSelection;
            string stateName = selection.SelectedState.StateName;
            // In filter mode the image comes from the stylesheet settings for the selected
            // element's current state rather than from the grid value.
            PropertySettingGroup settingGroup = StylesheetHelper.Instance.GetSelectionStyles(selection, stateName, false);
            if (settingGroup == null)
            {
                return null;
            }
            // The group's own setting takes precedence; repositories are searched only when it has
            // none.
            PropertySetting valueSource = settingGroup.FindSetting(radProp);
            if (valueSource == null && settingGroup.Repositories.Count > 0)
            {
                // There is no break, so when several repositories define the property the last one
                // in the list wins.
                foreach (StyleRepository repo in settingGroup.Repositories)
                {
                    PropertySetting setting = repo.FindSetting(radProp);
                    if (setting != null)
                    {
                        valueSource = setting;
                    }
                }
            }
            return valueSource == null ? null : valueSource.Value as Bitmap;
        }
    }

    #endregion
}
