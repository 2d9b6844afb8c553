/*
 * Describes one ribbon bar group for the style builder by walking fixed index paths into the
 * groups of the ribbon bar element's first command tab. The node's own item is the tab's Items[1];
 * its layout, fill, border, caption and button parts become named child nodes, and then parts from
 * Items[0] and Items[2] are grafted in. It also keeps the gallery from Items[1] and the drop-down
 * menu of Items[0]'s drop-down button in fields exposed through read-only properties. Every path
 * assumes the preview ribbon's exact element layout; if that layout changes, a cast yields null or
 * an index goes out of range.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRibbonBarGroupMetadata : VsbItemMetadata
    {
        /// <summary>
        /// Set near the end of the constructor from the drop-down button of the tab's Items[0].
        /// </summary>
        private RadRibbonBarGroupDropDownMenu groupDropDownMenu;

        public RadRibbonBarGroupDropDownMenu GroupDropDownMenu
        {
            get { return groupDropDownMenu; }
        }

        /// <summary>
        /// Set from the element at Children[1].Children[1].Children[1].Children[0] of the Items[1]
        /// group, which is the same element the gallery node wraps.
        /// </summary>
        private RadGalleryElement galleryElement;

        public RadGalleryElement GalleryElement
        {
            get { return galleryElement; }
        }

        /// <summary>
        /// The base call and the next line both resolve the tab's Items[1]; the (RibbonTab) cast
        /// throws if the first command tab is of another type.
        /// </summary>
        public VsbRibbonBarGroupMetadata(RadRibbonBarElement ribbonBarElement)
            : base(((RibbonTab)ribbonBarElement.CommandTabs[0]).Items[1])
        {
            // Because of the as-cast, a non-group item here gives null, and the next line's
            // Children access then throws NullReferenceException.
            RadRibbonBarGroup rbGroup = ((RibbonTab)ribbonBarElement.CommandTabs[0]).Items[1] as RadRibbonBarGroup;
            // The group's Children[1] is the root of the paths below. Its Children[0] branch
            // carries the caption parts, and its Children[1] branch carries the inner fill, the
            // inner border and the elements layout.
            VsbElementMetadata groupingLayout = new VsbElementMetadata(rbGroup.Children[1]);
            groupingLayout.DisplayText = "RibbonGroupLayout";
            AddChildMetadata(groupingLayout);

            // The variable is reused, but each earlier node was already passed to AddChildMetadata
            // before reassignment.
            groupingLayout = new VsbElementMetadata(rbGroup.Children[1].Children[0].Children[0]);
            groupingLayout.DisplayText = "RibbonGroupCaptionDockLayout";
            AddChildMetadata(groupingLayout);

            groupingLayout = new VsbElementMetadata(rbGroup.Children[1].Children[1].Children[1]);
            groupingLayout.DisplayText = "RibbonGroupElementsLayout";
            AddChildMetadata(groupingLayout);

            VsbElementMetadata border = new VsbElementMetadata(rbGroup.GroupBorder);
            border.DisplayText = "RibbonGroupOuterBorder";
            AddChildMetadata(border);

            VsbElementMetadata groupElement = new VsbElementMetadata(rbGroup.GroupFill);
            groupElement.DisplayText = "RibbonGroupMainFill";
            AddChildMetadata(groupElement);

            VsbElementMetadata innerGroupBorder = new VsbElementMetadata(rbGroup.Children[1].Children[1].Children[0]);
            innerGroupBorder.DisplayText = "RibbonGroupInnerBorder";
            AddChildMetadata(innerGroupBorder);

            VsbElementMetadata captionFillElement = new VsbElementMetadata(rbGroup.Children[1].Children[0]);
            captionFillElement.DisplayText = "RibbonGroupCaptionFill";
            AddChildMetadata(captionFillElement);

            VsbElementMetadata innerFillElement = new VsbElementMetadata(rbGroup.Children[1].Children[1]);
            innerFillElement.DisplayText = "RibbonGroupInnerFill";
            AddChildMetadata(innerFillElement);

            // The caption text is Children[1] of the caption dock layout, and the caption button
            // registered next is its Children[0].
            VsbElementMetadata captionTextElement = new VsbElementMetadata(rbGroup.Children[1].Children[0].Children[0].Children[1]);
            captionTextElement.DisplayText = "RibbonGroupCaptionText";
            AddChildMetadata(captionTextElement);

            VsbItemMetadata ribbonCaptionButton = AddItemInfoFromElement(rbGroup.Children[1].Children[0].Children[0].Children[0] as RadButtonElement);
            ribbonCaptionButton.DisplayText = "CaptionButton";

            // The elements layout's children are read by position: 0 gallery, 1 toggle button, 2
            // drop-down button, 4 repeat button, 5 split button; index 3 is not registered.
            galleryElement = rbGroup.Children[1].Children[1].Children[1].Children[0] as RadGalleryElement;
            AddChildMetadata(new VsbRibbonGalleryElementMetadata(galleryElement));

            // The variable named splitButtonMetadata wraps the drop-down button at Children[2],
            // while the split button at Children[5] is held by dropDownButtonMetadata.
            VsbDropDownButtonElementMetadata splitButtonMetadata = new VsbDropDownButtonElementMetadata(rbGroup.Children[1].Children[1].Children[1].Children[2] as RadDropDownButtonElement);
            splitButtonMetadata.DisplayText = "DropDownButtonInRibbon";
            AddChildMetadata(splitButtonMetadata);

            VsbItemMetadata dropDownButtonMetadata = new VsbSplitButtonElementMetadata(rbGroup.Children[1].Children[1].Children[1].Children[5] as RadSplitButtonElement);
            dropDownButtonMetadata.DisplayText = "SplitButtonInRibbon";
            AddChildMetadata(dropDownButtonMetadata);

            VsbItemMetadata toggleButtonMetadata = AddItemInfoFromElement(rbGroup.Children[1].Children[1].Children[1].Children[1] as RadToggleButtonElement);
            toggleButtonMetadata.DisplayText = "ToggleButtonInRibbon";

            // The repeat button element is wrapped in the plain button element metadata type.
            VsbButtonElementMetadata repeaButtonMetadata = new VsbButtonElementMetadata(rbGroup.Children[1].Children[1].Children[1].Children[4] as RadRepeatButtonElement);
            repeaButtonMetadata.DisplayText = "RepeatButtonInRibbon";
            AddChildMetadata(repeaButtonMetadata);

            //RadRibbonBarGroup 2
            rbGroup = ((RibbonTab)ribbonBarElement.CommandTabs[0]).Items[0] as RadRibbonBarGroup;
            // From here rbGroup points at the tab's Items[0], whose elements layout holds a button
            // group at 0, a button at 1 and a check box at 2.
            VsbItemMetadata ribbonBarButtonGroupMetadata = AddItemInfoFromElement(rbGroup.Children[1].Children[1].Children[1].Children[0] as RadRibbonBarButtonGroup);
            ribbonBarButtonGroupMetadata.DisplayText = "RibbonBarButtonGroup";

            VsbItemMetadata btnGroupButton = AddItemInfoFromElement(rbGroup.Children[1].Children[1].Children[1].Children[1] as RadButtonElement);
            btnGroupButton.DisplayText = "ButtonInRibbonGroup";

            // Walks into the button group, where Children[1].Children[0] is the first button
            // inside it.
            VsbItemMetadata ribbonBarButtonInGroupMetadata = AddItemInfoFromElement(rbGroup.Children[1].Children[1].Children[1].Children[0].Children[1].Children[0] as RadButtonElement);
            ribbonBarButtonInGroupMetadata.DisplayText = "ButtonInRibbonButtonGroup";

            VsbItemMetadata checkBox = AddItemInfoFromElement(rbGroup.Children[1].Children[1].Children[1].Children[2] as RadCheckBoxElement);
            checkBox.DisplayText = "CheckBoxInRibbonGroup";

            // The check mark node hangs under the check box node, not under this group node.
            VsbElementMetadata checkMarkMetadata = new VsbElementMetadata(rbGroup.Children[1].Children[1].Children[1].Children[2].Children[1].Children[1]);
            checkMarkMetadata.DisplayText = "CheckMarkElement";
            checkBox.AddChildMetadata(checkMarkMetadata);


            //RadRibbonBarGroup 3
            rbGroup = ((RibbonTab)ribbonBarElement.CommandTabs[0]).Items[2] as RadRibbonBarGroup;
            // The separator is taken from the first button group of the tab's Items[2] but
            // attached under the RibbonBarButtonGroup node built from Items[0].
            ribbonBarButtonGroupMetadata.AddItemInfoFromElement((rbGroup.Items[0] as RadRibbonBarButtonGroup).Items[1] as RibbonBarGroupSeparator);

            // Reads the first child of the tab's Items[0] directly, without going through a
            // RadRibbonBarGroup cast.
            RadRibbonBarGroupDropDownButtonElement barGroupDropDownBtnElement = ((RibbonTab)ribbonBarElement.CommandTabs[0]).Items[0].Children[0] as RadRibbonBarGroupDropDownButtonElement;
            VsbItemMetadata barGroupDropDownBtnMetadata = new VsbDropDownButtonElementMetadata(barGroupDropDownBtnElement);
            barGroupDropDownBtnMetadata.DisplayText = "RibbonBarGroupDropDownButton";
            this.AddChildMetadata(barGroupDropDownBtnMetadata);

            this.groupDropDownMenu = barGroupDropDownBtnElement.DropDownMenu as RadRibbonBarGroupDropDownMenu;
            // Loads the menu's element tree so that its root and popup elements can be read on the
            // following lines.
            this.groupDropDownMenu.LoadElementTree(); 
            // The as-cast gives null for a popup element of another type, and the Fill and Border
            // reads below would then throw.
            RadDropDownMenuElement dropDownMenuElement = this.groupDropDownMenu.PopupElement as RadDropDownMenuElement;
           
            // The root element node goes under the drop-down button node, and the popup element,
            // fill and border nodes are all direct children of it rather than nested.
            VsbItemMetadata dropDownMenuRootElementMetadata = new VsbItemMetadata(groupDropDownMenu.RootElement);
            dropDownMenuRootElementMetadata.DisplayText = "RibbonBarGroupDropDownRootElement";
            barGroupDropDownBtnMetadata.AddChildMetadata(dropDownMenuRootElementMetadata);

            VsbElementMetadata dropDownElementMetadata = new VsbElementMetadata(this.groupDropDownMenu.PopupElement);
            dropDownElementMetadata.DisplayText = "RibbonBarGroupDropDownElement";
            dropDownMenuRootElementMetadata.AddChildMetadata(dropDownElementMetadata);

            var fillMetadata = new VsbElementMetadata(dropDownMenuElement.Fill);
            fillMetadata.DisplayText = "RibbonBarGroupDropDownFill";
            dropDownMenuRootElementMetadata.AddChildMetadata(fillMetadata);

            var borderMetadata = new VsbElementMetadata(dropDownMenuElement.Border);
            borderMetadata.DisplayText = "RibbonBarGroupDropDownBorder";
            dropDownMenuRootElementMetadata.AddChildMetadata(borderMetadata);
        }
    }
}
