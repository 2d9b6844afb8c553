/*
 * Builds sample controls for previews: a data grid, a ribbon bar, a scheduler, a tree view and a
 * pivot grid, each filled with fixed demo content. Each public Create method makes a new control,
 * sets its layout and options, fills it with data or child items and returns it without placing it
 * on a form. The grid path runs InitGrid and then BindGrid, which hooks Grid_AutoGeneratingColumn
 * before it assigns the data source, so column substitution happens while binding. The pivot path
 * runs InitPivotGrid and then BindPivotGrid, which waits until the pivot reports that its update
 * has completed. The nested VsbPreviewGridBehavior replaces the grid's input handling so that a
 * left click can make a cell current while other input is not processed by the base behavior.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Telerik.Pivot.Core;
using Telerik.Pivot.Core.Aggregates;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// All members are static and no fields are kept, so each call returns an independent control
    /// that shares nothing with earlier results.
    /// </summary>
    public class VsbSampleControlFactory
    {
        public static RadGridView CreateGrid()
        {
            RadGridView grid = new RadGridView();
            InitGrid(grid);

            BindGrid(grid);

            grid.Columns["HiddenColumn1"].IsVisible = false;
            grid.Columns["HiddenColumn2"].IsVisible = false;

            return grid;
        }

        /// <summary>
        /// Sets the grid's appearance, size, input behavior and template options; it binds no data,
        /// so it can run before BindGrid.
        /// </summary>
        private static void InitGrid(RadGridView grid)
        {
            // Gives the unparented grid its own binding context, so the DataTable assigned in
            // BindGrid can bind before the grid is placed on any form.
            grid.BindingContext = new BindingContext();

            // Overrides the default values rather than setting local ones, so these system colors
            // apply only where nothing else supplies a back or fore color.
            grid.RootElement.SetDefaultValueOverride(VisualElement.BackColorProperty, SystemColors.Control);
            grid.RootElement.SetDefaultValueOverride(VisualElement.ForeColorProperty, SystemColors.ControlText);

            grid.Location = new Point(191, 62);
            grid.Size = new System.Drawing.Size(950, 390);
            // Routes keyboard and mouse input through the nested preview behavior declared at the
            // end of this class.
            grid.GridBehavior = new VsbPreviewGridBehavior();

            // These switches make the search row, filter row, header cell buttons and grouping
            // panel appear, so their elements exist in the preview.
            grid.MasterTemplate.AllowSearchRow = true;
            grid.MasterTemplate.EnableFiltering = true;
            grid.MasterTemplate.ShowHeaderCellButtons = true;
            grid.MasterTemplate.EnableGrouping = true;

            // These switches turn off interactions that would reorder columns, add groups by
            // dragging, edit rows or open cell context menus.
            grid.MasterTemplate.AllowColumnReorder = false;
            grid.MasterTemplate.AllowDragToGroup = false;
            grid.MasterTemplate.AllowEditRow = false;
            grid.MasterTemplate.AllowCellContextMenu = false;

            // Grouped columns stay visible in the grid, and any group that is formed starts out
            // expanded.
            grid.MasterTemplate.ShowGroupedColumns = true;
            grid.MasterTemplate.AutoExpandGroups = true;

            // Fill mode stretches the columns so that together they span the grid's width instead
            // of keeping their own widths.
            grid.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Creates the master DataTable, adds three unbound columns, adds two child templates
        /// through relations on the Decimal column, assigns the data source, and then turns on
        /// vertical cell merging for one column.
        /// </summary>
        private static void BindGrid(RadGridView grid)
        {
            // Must be attached before the DataSource assignment below, because that assignment
            // generates the columns this handler swaps out.
            grid.AutoGeneratingColumn += Grid_AutoGeneratingColumn;

            DataTable data = new DataTable();

            data.Columns.Add("Decimal", typeof(int));
            data.Columns.Add("ID", typeof(int));
            data.Columns.Add("ParentID", typeof(int));
            data.Columns.Add("Text", typeof(string));
            data.Columns.Add("Bool", typeof(bool));
            data.Columns.Add("DateTime", typeof(DateTime));
            data.Columns.Add("Image", typeof(Image));
            data.Columns.Add("HiddenColumn2", typeof(string));
            data.Columns.Add("HiddenColumn1", typeof(string));
            data.Columns.Add("SecondGroupColumn", typeof(bool));
            data.Columns.Add("Link", typeof(string));
            data.Columns.Add("Calculator", typeof(decimal));
            data.Columns.Add("Color", typeof(Color));
            data.Columns.Add("Browse", typeof(string));
            data.Columns.Add("Rating", typeof(double));

            // Values match the columns by position. For the first row that gives Decimal 1, ID 1,
            // ParentID 0, Text Red, Bool true, an image, two empty hidden values,
            // SecondGroupColumn true, Link, Calculator 1, Color Red, a Browse path, and Rating 15.
            data.Rows.Add(1, 1, 0, "Red", true, new DateTime(2000, 1, 1), CreateImage(Color.Red, 50), string.Empty, string.Empty, true, "Link", 1, Color.Red, @"C:\Song1.wav", 15);
            data.Rows.Add(10, 2, 1, "Green", false, new DateTime(2001, 2, 1), CreateImage(Color.Green, 50), string.Empty, string.Empty, true, "Link", 10, Color.Orange, @"C:\Song2.wav", 30);
            data.Rows.Add(3, 3, 1, "Blue", false, new DateTime(2002, 3, 2), CreateImage(Color.Blue, 50), string.Empty, string.Empty, false, "Link", 3, Color.Yellow, @"C:\Song3.wav", 60);
            data.Rows.Add(5, 4, 0, "Cyan", true, new DateTime(2003, 5, 12), CreateImage(Color.Cyan, 50), string.Empty, string.Empty, false, "Link", 5, Color.Green, @"C:\Song4.wav", 10);
            data.Rows.Add(7, 5, 4, "Magenta", false, new DateTime(2004, 3, 26), CreateImage(Color.Magenta, 50), string.Empty, string.Empty, true, "Link", 7, Color.Blue, @"C:\Song5.wav", 90);
            data.Rows.Add(1, 6, 4, "Yellow", false, new DateTime(2005, 7, 28), CreateImage(Color.Yellow, 50), string.Empty, string.Empty, false, "Link", 1, Color.Indigo, @"C:\Song6.wav", 100);
            data.Rows.Add(3, 7, 0, "Khaki", false, new DateTime(2006, 1, 12), CreateImage(Color.Khaki, 50), string.Empty, string.Empty, true, "Link", 3, Color.Violet, @"C:\Song7.wav", 67);
            data.Rows.Add(5, 8, 7, "Chartreuse", true, new DateTime(2007, 8, 1), CreateImage(Color.Chartreuse, 50), string.Empty, string.Empty, false, "Link", 5, Color.White, @"C:\Song8.wav", 45);
            data.Rows.Add(5, 9, 7, "Moccasin", false, new DateTime(2008, 12, 21), CreateImage(Color.Moccasin, 50), string.Empty, string.Empty, false, "Link", 5, Color.Black, @"C:\Song9.wav", 28);

            // Unbound columns are added before the data source is set, so they exist alongside the
            // generated ones; with UseDefaultText every command button shows "Click".
            GridViewCommandColumn commandColumn = new GridViewCommandColumn("Command", "");
            commandColumn.UseDefaultText = true;
            commandColumn.DefaultText = "Click";
            grid.Columns.Add(commandColumn);

            // The multi-combo and combo columns get empty header text and no items or data source.
            GridViewMultiComboBoxColumn multiComboBoxColumn = new Telerik.WinControls.UI.GridViewMultiComboBoxColumn("MultiComboColumn", string.Empty);
            grid.Columns.Add(multiComboBoxColumn);

            GridViewComboBoxColumn comboBoxColumn = new GridViewComboBoxColumn("ComboColumn", string.Empty);
            grid.Columns.Add(comboBoxColumn);

            // The child table has a single row with ID 1 and ParentID 1.
            DataTable data2 = new DataTable();
            data2.Columns.Add("ID", typeof(int));
            data2.Columns.Add("ParentID", typeof(int));
            data2.Rows.Add(1, 1);
            GridViewTemplate t2 = new GridViewTemplate();
            t2.DataSource = data2;

            // Links the master's Decimal values to the child's ParentID. Only master rows with
            // Decimal 1 (Red and Yellow) match the single child row whose ParentID is 1.
            GridViewRelation relationAndSource2 = new GridViewRelation(grid.MasterTemplate);
            relationAndSource2.ChildTemplate = t2;
            relationAndSource2.ParentColumnNames.Add("Decimal");
            relationAndSource2.ChildColumnNames.Add("ParentID");
            grid.Relations.Add(relationAndSource2);

            // A second child table with the same shape and the same single row, related to the
            // master the same way as the first.
            DataTable data3 = new DataTable();
            data3.Columns.Add("ID", typeof(int));
            data3.Columns.Add("ParentID", typeof(int));
            data3.Rows.Add(1, 1);
            GridViewTemplate t3 = new GridViewTemplate();
            t3.DataSource = data3;

            GridViewRelation relationAndSource3 = new GridViewRelation(grid.MasterTemplate);
            relationAndSource3.ChildTemplate = t3;
            relationAndSource3.ParentColumnNames.Add("Decimal");
            relationAndSource3.ChildColumnNames.Add("ParentID");
            grid.Relations.Add(relationAndSource3);

            // Adds the child template to the master template before the master data source is
            // assigned on the next line.
            grid.MasterTemplate.Templates.Add(t2);
            // Assigning the table here raises AutoGeneratingColumn once for each DataTable column.
            grid.DataSource = data;

            // Vertical merging joins adjacent cells that hold equal values in columns that allow
            // it.
            grid.MergeCellsMode = MergeCellsMode.Vertical;

            // Only SecondGroupColumn allows merging. In the initial row order its values are true,
            // true, false, false, true, false, true, false, false, so rows 1–2, 3–4 and 8–9 merge.
            foreach (GridViewDataColumn col in grid.Columns)
            {
                col.AllowCellMerging = col.Name == "SecondGroupColumn";
            }
        }

        /// <summary>
        /// Replaces the generated column with a specialized column type when the field name matches
        /// one of five names; any other field keeps the column the grid generated. Each replacement
        /// is built from the same string as the field name.
        /// </summary>
        private static void Grid_AutoGeneratingColumn(object sender, GridViewAutoGeneratingColumnEventArgs e)
        {
            if (e.Column.FieldName == "Link")
            {
                e.Column = new GridViewHyperlinkColumn("Link");
                return;
            }

            if (e.Column.FieldName == "Calculator")
            {
                e.Column = new GridViewCalculatorColumn("Calculator");
                return;
            }

            if (e.Column.FieldName == "Color")
            {
                e.Column = new GridViewColorColumn("Color");
                return;
            }

            if (e.Column.FieldName == "Browse")
            {
                e.Column = new GridViewBrowseColumn("Browse");
                return;
            }

            if (e.Column.FieldName == "Rating")
            {
                e.Column = new GridViewRatingColumn("Rating");
                return;
            }
        }

        /// <summary>
        /// Draws an anti-aliased ellipse in the given color that fills a bitmap dim wide and dim /
        /// 3 high. Integer division means a dim of 50 gives a 50 × 16 bitmap.
        /// </summary>
        private static Image CreateImage(Color color, int dim)
        {
            // The bitmap is returned, so only the Graphics and the brush are disposed here; the
            // caller keeps the bitmap, which in BindGrid ends up stored in a DataTable cell.
            Bitmap image = new Bitmap(dim, dim / 3);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    graphics.FillEllipse(brush, new Rectangle(Point.Empty, image.Size));
                }
            }

            return image;
        }

        /// <summary>
        /// Builds a ribbon docked to the top of its container, then makes the caption's help button
        /// visible once BuildRibbonBar has run.
        /// </summary>
        public static RadRibbonBar CreateRibbon()
        {
            RadRibbonBar ribbonBar = new RadRibbonBar
            {
                Dock = DockStyle.Top
            };

            BuildRibbonBar(ribbonBar);

            ribbonBar.RibbonBarElement.RibbonCaption.HelpButton.Visibility = ElementVisibility.Visible;
            return ribbonBar;
        }

        /// <summary>
        /// Assembles two command tabs, "Write" and "Insert", together with the start menu, the
        /// quick access toolbar, and the exit and options buttons. Groups and elements are created
        /// first and their properties set later; this works because the objects are already in the
        /// item collections by reference. Write ends with four groups: Clipboard, Paragraph, the
        /// nested-groups group, and a group of two toggle buttons appended at the end. Insert
        /// receives no groups.
        /// </summary>
        private static void BuildRibbonBar(RadRibbonBar ribbonBar)
        {
            // radRibbonBarCommandTab1
            RibbonTab radRibbonBarCommandTab1 = new RibbonTab();
            // radRibbonBarChunk1
            RadRibbonBarGroup radRibbonBarChunk1 = new RadRibbonBarGroup();
            // Shows the small dialog launcher button on this group.
            radRibbonBarChunk1.ShowDialogButton = true;

            // radRibbonBarButtonGroup1
            RadRibbonBarButtonGroup radRibbonBarButtonGroup1 = new RadRibbonBarButtonGroup();
            // radRibbonBarButtonGroup6
            RadRibbonBarButtonGroup radRibbonBarButtonGroup6 = new RadRibbonBarButtonGroup();
            // Stacks the B1, B2 and B3 buttons added further down vertically instead of side by
            // side.
            radRibbonBarButtonGroup6.Orientation = Orientation.Vertical;

            // nested button groups
            RadRibbonBarButtonGroup outerGroup = new RadRibbonBarButtonGroup();
            outerGroup.Name = "OuterHorizontalGroup1";
            outerGroup.Orientation = Orientation.Horizontal;
            RadRibbonBarButtonGroup innerGroup1 = new RadRibbonBarButtonGroup();
            innerGroup1.Name = "InnerGroup1";
            innerGroup1.Items.Add(new RadButtonElement("B1"));
            RadRibbonBarButtonGroup innerGroup2 = new RadRibbonBarButtonGroup();
            innerGroup2.Name = "InnerGroup2";
            innerGroup2.Items.Add(new RadButtonElement("B1"));
            RadRibbonBarButtonGroup innerGroup3 = new RadRibbonBarButtonGroup();
            innerGroup3.Name = "InnerGroup2";
            innerGroup3.Items.Add(new RadButtonElement("B1"));
            outerGroup.Items.Add(innerGroup1);
            outerGroup.Items.Add(new RibbonBarGroupSeparator());
            outerGroup.Items.Add(innerGroup2);
            outerGroup.Items.Add(new RibbonBarGroupSeparator());
            outerGroup.Items.Add(innerGroup3);

            // This group holds two arrangements of the same structure: the horizontal one added
            // here and a vertical one added below.
            RadRibbonBarGroup nestedGroupsChunk = new RadRibbonBarGroup();
            nestedGroupsChunk.Items.Add(outerGroup);

            // Reassigns the variables to new instances. The previous instances stay inside the
            // first outer group's Items, so the second set forms a separate vertical arrangement.
            outerGroup = new RadRibbonBarButtonGroup();
            outerGroup.Orientation = Orientation.Vertical;
            innerGroup1 = new RadRibbonBarButtonGroup();
            innerGroup1.Items.Add(new RadButtonElement("B1"));
            innerGroup2 = new RadRibbonBarButtonGroup();
            innerGroup2.Items.Add(new RadButtonElement("B1"));
            innerGroup3 = new RadRibbonBarButtonGroup();
            innerGroup3.Items.Add(new RadButtonElement("B1"));
            outerGroup.Items.Add(innerGroup1);
            outerGroup.Items.Add(new RibbonBarGroupSeparator());
            outerGroup.Items.Add(innerGroup2);
            outerGroup.Items.Add(new RibbonBarGroupSeparator());
            outerGroup.Items.Add(innerGroup3);
            nestedGroupsChunk.Items.Add(outerGroup);

            RadRibbonBarGroup radRibbonBarChunk4 = new RadRibbonBarGroup();
            radRibbonBarChunk4.ShowDialogButton = true;

            RibbonTab radRibbonBarCommandTab2 = new RibbonTab();

            // Content aligns to the bottom left, the tab can take focus, and the tab's content
            // panel is made transparent.
            radRibbonBarCommandTab1.Alignment = ContentAlignment.BottomLeft;
            radRibbonBarCommandTab1.CanFocus = true;
            // radRibbonBarCommandTab1.ContentPanel
            radRibbonBarCommandTab1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            radRibbonBarCommandTab1.ContentPanel.CausesValidation = true;

            // Sets the tab's initial group order to Clipboard, Paragraph, then the nested groups;
            // the toggle group is appended after these at the end of the method.
            radRibbonBarCommandTab1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radRibbonBarChunk1,
            radRibbonBarChunk4,
            nestedGroupsChunk});
            radRibbonBarCommandTab1.Name = "radRibbonBarCommandTab1";
            radRibbonBarCommandTab1.StretchHorizontally = false;
            radRibbonBarCommandTab1.Text = "Write";

            RadButtonElement p1Button1 = new RadButtonElement("Button 1");
            RadButtonElement p1Button2 = new RadButtonElement("Button 2");
            RadButtonElement p1Button3 = new RadButtonElement("Button 1");

            RadButtonElement b1 = new RadButtonElement("B1");
            RadButtonElement b2 = new RadButtonElement("B2");
            RadButtonElement b3 = new RadButtonElement("B3");

            // RadButtonElement
            RadButtonElement radButtonElement1 = new RadButtonElement("Button in Ribbon Group");
            // radCheckBoxElement1
            RadCheckBoxElement radCheckBoxElement1 = new RadCheckBoxElement();
            radCheckBoxElement1.Text = "checkbox element";

            // Collapse step 1 for this group, which has a minimum size of 70 × 77. Its items are
            // the horizontal button group followed by a standalone button and a check box.
            radRibbonBarChunk1.Orientation = Orientation.Vertical;
            radRibbonBarChunk1.CollapseStep = 1;
            radRibbonBarChunk1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radRibbonBarButtonGroup1});
            radRibbonBarChunk1.MinSize = new System.Drawing.Size(70, 77);
            radRibbonBarChunk1.Name = "radRibbonBarChunk1";
            radRibbonBarChunk1.Text = "Clipboard";
            radRibbonBarChunk1.Items.Add(radButtonElement1);
            radRibbonBarChunk1.Items.Add(radCheckBoxElement1);

            // radRepeatButtonElement1
            RadRepeatButtonElement radRepeatButtonElement1 = new RadRepeatButtonElement();
            // radGalleryElement1
            RadGalleryElement radGalleryElement1 = new RadGalleryElement();
            // radToggleButtonElement1
            RadToggleButtonElement radToggleButtonElement1 = new RadToggleButtonElement();
            // radDropDownButtonElement1
            RadDropDownButtonElement radDropDownButtonElement1 = new RadDropDownButtonElement();
            // splitButtonElement1
            RadSplitButtonElement splitButtonElement1 = new RadSplitButtonElement();

            // splitButtonElement1
            splitButtonElement1.Text = "SplitButton";

            // radDropDownButtonElement1
            radDropDownButtonElement1.ArrowPosition = DropDownButtonArrowPosition.Right;
            // The arrow sits to the right of the drop-down button's text.
            radDropDownButtonElement1.Text = "DropDownButton";
            // radToggleButtonElement1
            radToggleButtonElement1.Text = "ToggleButton";
            // Toggle and repeat buttons keep their natural size inside the group instead of
            // stretching.
            radToggleButtonElement1.StretchHorizontally = false;
            radToggleButtonElement1.StretchVertically = false;
            // radRepeatButtonElement1
            radRepeatButtonElement1.Text = "RepeatButton";
            radRepeatButtonElement1.StretchHorizontally = false;
            radRepeatButtonElement1.StretchVertically = false;
            // radGalleryElement1
            radGalleryElement1.MaxColumns = 2;
            radGalleryElement1.ItemSelection = true;
            AddItemsInGallery(radGalleryElement1);

            // These additions set the Paragraph group's item order, from the gallery through to
            // the split button.
            radRibbonBarChunk4.Items.Add(radGalleryElement1);
            radRibbonBarChunk4.Items.Add(radToggleButtonElement1);
            radRibbonBarChunk4.Items.Add(radDropDownButtonElement1);
            radRibbonBarChunk4.Items.Add(radRibbonBarButtonGroup6);
            radRibbonBarChunk4.Items.Add(radRepeatButtonElement1);
            radRibbonBarChunk4.Items.Add(splitButtonElement1);

            // radRibbonBarButtonGroup1
            radRibbonBarButtonGroup1.CollapseStep = 1;
            radRibbonBarButtonGroup1.Margin = new System.Windows.Forms.Padding(2);
            radRibbonBarButtonGroup1.MinSize = new System.Drawing.Size(22, 22);
            radRibbonBarButtonGroup1.Name = "radRibbonBarButtonGroup1";
            radRibbonBarButtonGroup1.Orientation = Orientation.Horizontal;
            radRibbonBarButtonGroup1.Items.Add(p1Button1);
            radRibbonBarButtonGroup1.Items.Add(p1Button2);
            radRibbonBarButtonGroup1.Items.Add(p1Button3);
            radRibbonBarButtonGroup1.StretchVertically = false;

            radRibbonBarButtonGroup6.Items.Add(b1);
            radRibbonBarButtonGroup6.Items.Add(b2);
            radRibbonBarButtonGroup6.Items.Add(b3);

            // Paragraph lays out its items horizontally and has collapse step 1.
            radRibbonBarChunk4.CollapseStep = 1;
            radRibbonBarChunk4.Name = "radRibbonBarChunk4";
            radRibbonBarChunk4.Orientation = Orientation.Horizontal;
            radRibbonBarChunk4.Text = "Paragraph";

            RadGalleryGroupItem radGalleryGroupItem = new RadGalleryGroupItem();
            RadGalleryItem radGalleryItem1 = new RadGalleryItem();
            RadGalleryGroupFilter radGalleryGroupFilter1 = new RadGalleryGroupFilter();
            RadMenuItem modifyTableItem = new RadMenuItem();
            RadMenuItem clearTableItem = new RadMenuItem();
            RadMenuItem newTableItem = new RadMenuItem();

            // Text and DescriptionText are assigned again below, so the item ends up with the text
            // "radGalleryItem1" and an empty description.
            radGalleryItem1.Text = "radGalleryItem";
            radGalleryItem1.DescriptionText = "radGalleryItem";
            radGalleryGroupItem.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryItem1});
            radGalleryGroupItem.Name = "radGalleryGroupItem1";
            radGalleryGroupItem.Text = "Plain Tables";
            radGalleryItem1.DescriptionText = "";
            radGalleryItem1.DisplayStyle = DisplayStyle.Text;
            radGalleryItem1.Image = null;
            radGalleryItem1.Name = "radGalleryItem1";
            radGalleryItem1.StretchHorizontally = false;
            radGalleryItem1.StretchVertically = false;
            radGalleryItem1.Text = "radGalleryItem1";
            radGalleryItem1.MinSize = new System.Drawing.Size(50, 50);
            radGalleryGroupFilter1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            radGalleryGroupItem});
            radGalleryGroupFilter1.Name = "radGalleryGroupFilter1";
            radGalleryGroupFilter1.Text = "Plain Tables";
            // modifyTableItem
            modifyTableItem.DropDownHeaderText = null;
            modifyTableItem.Image = null;
            modifyTableItem.Name = "radMenuItem12";
            modifyTableItem.Padding = new System.Windows.Forms.Padding(0);
            modifyTableItem.Text = "&Modify Table Style...";
            modifyTableItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // clearTableItem
            clearTableItem.DropDownHeaderText = null;
            clearTableItem.Image = null;
            clearTableItem.Name = "radMenuItem13";
            clearTableItem.Padding = new System.Windows.Forms.Padding(0);
            clearTableItem.Text = "&Clear";
            clearTableItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // radMenuItem14
            newTableItem.DropDownHeaderText = null;
            newTableItem.Image = null;
            newTableItem.Name = "radMenuItem14";
            newTableItem.Padding = new System.Windows.Forms.Padding(0);
            newTableItem.Text = "&New Table Style...";
            newTableItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // radRibbonBarCommandTab2
            radRibbonBarCommandTab2.Alignment = ContentAlignment.BottomLeft;
            radRibbonBarCommandTab2.CanFocus = true;
            // radRibbonBarCommandTab2.ContentPanel
            radRibbonBarCommandTab2.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            radRibbonBarCommandTab2.ContentPanel.CausesValidation = true;
            radRibbonBarCommandTab2.Name = "radRibbonBarCommandTab2";
            radRibbonBarCommandTab2.StretchHorizontally = false;
            radRibbonBarCommandTab2.Text = "Insert";
            // radRibbonBar1
            ribbonBar.AutoSize = true;
            ribbonBar.CommandTabs.AddRange(new Telerik.WinControls.RadItem[] {
            radRibbonBarCommandTab1,
            radRibbonBarCommandTab2});

            ribbonBar.EnableKeyMap = true;
            ribbonBar.ExitButton.Alignment = ContentAlignment.TopRight;
            ribbonBar.ExitButton.ButtonElement.TextImageRelation = TextImageRelation.ImageBeforeText;
            ribbonBar.ExitButton.CanFocus = true;
            ribbonBar.ExitButton.Image = null;
            ribbonBar.ExitButton.Text = "Exit";
            ribbonBar.ExitButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            ribbonBar.ExitButton.ZIndex = 2;
            ribbonBar.ForeColor = System.Drawing.Color.Black;
            ribbonBar.Name = "radRibbonBar1";
            ribbonBar.OptionsButton.Alignment = ContentAlignment.TopRight;
            ribbonBar.OptionsButton.ButtonElement.TextImageRelation = TextImageRelation.ImageBeforeText;
            ribbonBar.OptionsButton.CanFocus = true;
            ribbonBar.OptionsButton.Text = "Options";
            ribbonBar.OptionsButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            ribbonBar.OptionsButton.ZIndex = 2;
            ribbonBar.QuickAccessToolbarBelowRibbon = false;
            ribbonBar.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            ribbonBar.RootElement.ForeColor = Color.Black;
            // Raises the default minimum size of the application button to 40 × 40 without setting
            // a local value.
            ribbonBar.RibbonBarElement.ApplicationButtonElement.SetDefaultValueOverride(RadRibbonBarApplicationButtonElement.MinSizeProperty, new Size(40, 40));

            RadMenuItem newMenuItem = new RadMenuItem();
            RadMenuItem openMenuItem = new RadMenuItem();
            RadMenuItem saveAsMenuItem = new RadMenuItem();

            // Fills the left column of the start menu with New, Open and Save As; their properties
            // are set below, after they are added.
            ribbonBar.StartMenuItems.AddRange(new Telerik.WinControls.RadItem[] {
            newMenuItem,
            openMenuItem,
            saveAsMenuItem});
            ribbonBar.TabIndex = 1;
            ribbonBar.Text = "RadRibbonBar";

            // radMenuItem6
            RadMenuItem radMenuItem6 = new RadMenuItem();
            // radMenuItem7
            RadMenuItem radMenuItem7 = new RadMenuItem();
            // radMenuItem8
            RadMenuItem radMenuItem8 = new RadMenuItem();

            // newMenuItem
            newMenuItem.Image = null;
            newMenuItem.Name = "radMenuItem1";
            newMenuItem.Text = "New";
            newMenuItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            // openMenuItem
            openMenuItem.Image = null;
            openMenuItem.Name = "radMenuItem2";
            openMenuItem.Text = "Open";
            openMenuItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            // saveAsMenuItem
            saveAsMenuItem.Image = null;
            saveAsMenuItem.Name = "radMenuItem3";
            saveAsMenuItem.Text = "Save As";
            saveAsMenuItem.TextImageRelation = TextImageRelation.ImageBeforeText;
            // RadRibbonBar
            ribbonBar.StartMenuRightColumnItems.AddRange(new Telerik.WinControls.RadItem[] {
            radMenuItem6,
            radMenuItem7,
            radMenuItem8});
            // radMenuItem6
            radMenuItem6.Enabled = false;
            radMenuItem6.Name = "radMenuItem6";
            radMenuItem6.Text = "Recent Documents";
            radMenuItem6.TextImageRelation = TextImageRelation.ImageBeforeText;
            // radMenuItem7
            radMenuItem7.Name = "radMenuItem7";
            radMenuItem7.Text = "Document1";
            radMenuItem7.TextImageRelation = TextImageRelation.ImageBeforeText;
            // radMenuItem8
            radMenuItem8.Name = "radMenuItem8";
            radMenuItem8.Text = "Document2";
            radMenuItem8.TextImageRelation = TextImageRelation.ImageBeforeText;

            RadButtonElement btn = new RadButtonElement();
            btn.Text = "Quick Access Button";

            // Adds a single button to the quick access toolbar, which stays above the ribbon
            // because QuickAccessToolbarBelowRibbon is false.
            ribbonBar.QuickAccessToolBarItems.Add(btn);

            // radRibbonBarChunk6
            RadRibbonBarGroup radRibbonBarChunk6 = new RadRibbonBarGroup();
            radRibbonBarChunk6.Orientation = Orientation.Vertical;

            RadToggleButtonElement modeToggleButton = new RadToggleButtonElement();
            // The lambda captures ribbonBar and the toggle. On switches the application menu to
            // Backstage, and any other state (Off or Indeterminate) switches it back to Classic.
            modeToggleButton.ToggleStateChanged += (object sender, StateChangedEventArgs args) =>
            {
                ribbonBar.ApplicationMenuStyle = modeToggleButton.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On ? ApplicationMenuStyle.Backstage : ApplicationMenuStyle.Classic;
            };

            modeToggleButton.Text = "Backstage Mode";
            modeToggleButton.StretchHorizontally = true;
            modeToggleButton.StretchVertically = true;
            radRibbonBarChunk6.Items.Add(modeToggleButton);

            RadToggleButtonElement rtlToggleButton = new RadToggleButtonElement();
            // On sets the ribbon to right-to-left layout, and any other state sets it back to
            // left-to-right.
            rtlToggleButton.ToggleStateChanged += (object sender, StateChangedEventArgs args) =>
            {
                ribbonBar.RightToLeft = rtlToggleButton.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On ? RightToLeft.Yes : RightToLeft.No;
            };

            rtlToggleButton.Text = "Right-to-Left";
            rtlToggleButton.StretchHorizontally = true;
            rtlToggleButton.StretchVertically = true;
            radRibbonBarChunk6.Items.Add(rtlToggleButton);

            // Added after the AddRange call above, so this group is the fourth and last group on
            // the Write tab.
            radRibbonBarCommandTab1.Items.Add(radRibbonBarChunk6);
        }

        /// <summary>
        /// Adds ten items to two groups, five per group, and also adds each item to the gallery's
        /// own Items, then adds two tool items. The label is built by string concatenation, so i =
        /// 3 gives "Item 31" and i = 9 gives "Item 91".
        /// </summary>
        private static void AddItemsInGallery(RadGalleryElement galleryElement)
        {
            RadGalleryGroupItem itemsGroup1 = new RadGalleryGroupItem("Group 1");
            RadGalleryGroupItem itemsGroup2 = new RadGalleryGroupItem("Group 2");
            galleryElement.Groups.Add(itemsGroup1);
            galleryElement.Groups.Add(itemsGroup2);
            for (int i = 0; i < 10; i++)
            {
                RadGalleryItem galleryItem = new RadGalleryItem("Item " + i.ToString() + 1.ToString());
                galleryItem.Text = "Item " + i.ToString() + 1.ToString();
                galleryItem.DescriptionText = "Item " + i.ToString() + 1.ToString();
                galleryItem.MinSize = new Size(50, 50);
                // Indices 0–4 go to Group 1 and indices 5–9 go to Group 2.
                if (i < 5)
                {
                    itemsGroup1.Items.Add(galleryItem);
                }
                else
                {
                    itemsGroup2.Items.Add(galleryItem);
                }
                galleryElement.Items.Add(galleryItem);
            }

            galleryElement.Tools.Add(new RadGalleryItem("Tool Item 1"));
            galleryElement.Tools.Add(new RadGalleryItem("Tool Item 2"));
        }

        /// <summary>
        /// Returns a 400 × 400 scheduler whose element tree has already been loaded; the second
        /// scheduler created here is neither configured further nor returned.
        /// </summary>
        public static RadScheduler CreateScheduler()
        {
            RadScheduler scheduler = new RadScheduler();
            scheduler.Size = new Size(400, 400);

            RadScheduler scheduler2 = new RadScheduler();
            scheduler2.Bounds = new Rectangle(0, 0, 600, 500);

            // Builds the control's element tree now instead of waiting until it is shown.
            scheduler.LoadElementTree();

            return scheduler;
        }

        /// <summary>
        /// Builds a fixed hierarchy under a single Desktop root with multiselect and alternating
        /// row colors, then expands every node before returning.
        /// </summary>
        public static RadTreeView CreateTreeViewNew()
        {
            RadTreeView treeViewControl = new RadTreeView();

            treeViewControl.Size = new Size(300, 500);
            treeViewControl.MultiSelect = true;
            treeViewControl.TreeViewElement.AllowAlternatingRowColor = true;

            RadTreeNode desktop = treeViewControl.Nodes.Add("Desktop");

            RadTreeNode myDocuments = new RadTreeNode("My Documents");
            myDocuments.Nodes.Add("My Music");
            myDocuments.Nodes.Add("My Pictures");
            myDocuments.Nodes.Add("My Videos");

            RadTreeNode myComputer = new RadTreeNode("My Computer");
            // Nodes.Add with a string returns the new node, so children can be added to it at
            // once.
            var localDisk = myComputer.Nodes.Add("Local Disk (C:)");
            localDisk.Nodes.Add("Documents And Settings");
            localDisk.Nodes.Add("Program Files");
            localDisk.Nodes.Add("Temp");
            localDisk.Nodes.Add("Windows");
            myComputer.Nodes.Add("DVD Drive (D:)");
            myComputer.Nodes.Add("Control Panel");

            RadTreeNode myNetworkPlaces = new RadTreeNode("My Network Places");
            myNetworkPlaces.Nodes.Add("Entire Network");

            desktop.Nodes.Add(myDocuments);
            desktop.Nodes.Add(myComputer);
            desktop.Nodes.Add(myNetworkPlaces);

            // Loads the element tree first so that ExpandAll, the scroll range update and the
            // layout pass below act on existing visual elements.
            treeViewControl.LoadElementTree();

            treeViewControl.ExpandAll();
            treeViewControl.TreeViewElement.Scroller.UpdateScrollRange();
            treeViewControl.TreeViewElement.UpdateLayout();

            return treeViewControl;
        }

        /// <summary>
        /// Sets the bounds in InitPivotGrid, then fills and configures the pivot in BindPivotGrid;
        /// the call returns only after the pivot has signalled that its update is complete.
        /// </summary>
        public static RadPivotGrid CreatePivotGrid()
        {
            RadPivotGrid grid = new RadPivotGrid();
            InitPivotGrid(grid);

            BindPivotGrid(grid);

            return grid;
        }

        private static void InitPivotGrid(RadPivotGrid grid)
        {
            grid.Location = new Point(191, 62);
            grid.Size = new Size(950, 390);
        }

        /// <summary>
        /// Generates 1000 rows from a Random with a fixed seed, so every call produces the same
        /// data. It then sets row, column, aggregate and filter descriptions inside one
        /// BeginUpdate/EndUpdate pair and waits for the update to finish.
        /// </summary>
        private static void BindPivotGrid(RadPivotGrid grid)
        {
            List<string> promotions = new List<string>(3);
            List<string> products = new List<string>(4);
            List<string> advertisements = new List<string>(2);

            promotions.Add("Direct Mail");
            promotions.Add("Magazine");
            promotions.Add("Newspaper");

            products.Add("Copy Holder");
            products.Add("Glare Filter");
            products.Add("Mouse Pad");
            products.Add("Printer Stand");

            advertisements.Add("1 Free with 10");
            advertisements.Add("Extra Discount");

            DataTable table = new DataTable();
            table.Columns.Add("Net", typeof(double));
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Advertisement", typeof(string));
            table.Columns.Add("Product", typeof(string));
            table.Columns.Add("Promotion", typeof(string));
            table.Columns.Add("Quantity", typeof(int));

            // Upper bounds of Next are exclusive: years run 2000–2031, months 1–12, days 1–27, and
            // quantities 10–119. Capping the day at 27 keeps every date valid in every month. Net
            // is i % 10950, which for i below 1000 equals i, so it ranges from 0 to 999.
            Random random = new Random(1);
            for (int i = 0; i < 1000; i++)
            {
                // Row values fill the table columns by position, in the order the columns were
                // added above.
                table.Rows.Add(
                    i % 10950,
                    new DateTime(random.Next(2000, 2032), random.Next(1, 13), random.Next(1, 28)),
                    promotions[random.Next(0, 3)],
                    products[random.Next(0, 4)],
                    advertisements[random.Next(0, 2)],
                    random.Next(10, 120));
            }

            // Defers processing until EndUpdate, so the description changes and the data source
            // assignment take effect together.
            grid.BeginUpdate();

            grid.PivotGridElement.ShowFilterArea = true;

            // Three levels of row grouping on the same Date field, by year, then month, then day,
            // each with groups ordered by name.
            grid.PivotGridElement.RowGroupDescriptions.Add(
                new DateTimeGroupDescription
                {
                    PropertyName = "Date",
                    Step = DateTimeStep.Year,
                    GroupComparer = new GroupNameComparer()
                });

            grid.PivotGridElement.RowGroupDescriptions.Add(
                new DateTimeGroupDescription
                {
                    PropertyName = "Date",
                    Step = DateTimeStep.Month,
                    GroupComparer = new GroupNameComparer()
                });

            grid.PivotGridElement.RowGroupDescriptions.Add(
                new DateTimeGroupDescription
                {
                    PropertyName = "Date",
                    Step = DateTimeStep.Day,
                    GroupComparer = new GroupNameComparer()
                });

            // Column groups are Advertisement and then Promotion, each ordered by grand total.
            grid.PivotGridElement.ColumnGroupDescriptions.Add(
                new PropertyGroupDescription
                {
                    PropertyName = "Advertisement",
                    GroupComparer = new GrandTotalComparer()
                });

            grid.PivotGridElement.ColumnGroupDescriptions.Add(
                new PropertyGroupDescription
                {
                    PropertyName = "Promotion",
                    GroupComparer = new GrandTotalComparer()
                });

            // Net is bucketed into ranges 200 wide. With Net from 0 to 999 that yields five
            // ranges, starting at 0, 200, 400, 600 and 800.
            grid.PivotGridElement.ColumnGroupDescriptions.Add(
                new DoubleGroupDescription
                {
                    PropertyName = "Net",
                    Step = 200,
                    GroupComparer = new GroupNameComparer()
                });

            // Each cell shows the sum of Quantity for the rows in that row and column group.
            grid.PivotGridElement.AggregateDescriptions.Add(
                new PropertyAggregateDescription
                {
                    PropertyName = "Quantity",
                    AggregateFunction = AggregateFunctions.Sum
                });

            grid.PivotGridElement.DataSource = table;
            // Product is placed in the filter area, which ShowFilterArea made visible above.
            grid.PivotGridElement.FilterDescriptions.Add(
                new PropertyFilterDescription
                {
                    PropertyName = "Product"
                });

            // The handler is attached before EndUpdate so that a completion raised by EndUpdate
            // itself is recorded in the captured flag.
            bool isCompleted = false;
            grid.PivotGridElement.UpdateCompleted += (sender, e) =>
            {
                isCompleted = true;
            };

            grid.EndUpdate();

            // Polls the flag every 20 ms, so the calling thread is held here until UpdateCompleted
            // has run.
            while (!isCompleted)
            {
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Overrides the input handlers without calling the base implementations, so the default
        /// behavior's processing of keys, wheel, double-click and mouse-up never runs. Only
        /// mouse-down does any work.
        /// </summary>
        public class VsbPreviewGridBehavior : BaseGridBehavior
        {
            public override bool ProcessKeyDown(KeyEventArgs keys)
            {
                return false;
            }

            public override bool ProcessKeyPress(KeyPressEventArgs keys)
            {
                return false;
            }

            public override bool ProcessKeyUp(KeyEventArgs keys)
            {
                return false;
            }

            public override bool OnMouseDoubleClick(MouseEventArgs e)
            {
                return false;
            }

            /// <summary>
            /// For a left button press over a cell that has a row, the cell's row and, if present,
            /// its column become current. A group expander cell then returns false and any other
            /// cell returns true. Any other button, or a point not over such a cell, returns false.
            /// </summary>
            public override bool OnMouseDown(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Hit-tests the element tree at the mouse position; the as-cast yields null
                    // when the element under the pointer is not a grid cell.
                    GridCellElement cell = this.GridControl.ElementTree.GetElementAtPoint(e.Location) as GridCellElement;

                    if (cell != null && cell.RowInfo != null)
                    {
                        cell.RowInfo.IsCurrent = true;

                        if (cell.ColumnInfo != null)
                        {
                            cell.ColumnInfo.IsCurrent = true;
                        }

                        // The check comes after the row and column are made current, so an
                        // expander cell is selected too but returns false instead of true.
                        if (cell is GridGroupExpanderCellElement)
                        {
                            return false;
                        }

                        return true;
                    }
                }

                return false;
            }

            public override bool OnMouseUp(MouseEventArgs e)
            {
                return false;
            }

            public override bool OnMouseWheel(MouseEventArgs e)
            {
                return false;
            }
        }
    }
}
