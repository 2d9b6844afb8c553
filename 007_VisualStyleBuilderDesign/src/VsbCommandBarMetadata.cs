/*
 * Supplies the style builder's metadata for RadCommandBar: it builds a preview command bar,
 * registers the command bar element's theme type as a default element-type registration, and maps
 * the preview's element tree into child metadata. RegisterChildInfos roots a nested metadata
 * object at the control's RootElement and fills it by walking CommandBarElement recursively.
 * During that walk, AddElementInfosOverride takes over for split buttons and drop-down buttons so
 * that their inner parts appear as separate, named entries that can be styled.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
	public class VsbCommandBarMetadata : VsbGenericControlMetadata<RadCommandBar>
	{
		public VsbCommandBarMetadata()
			: base("RadCommandBar")
		{
		}

		/// <summary>
		/// Builds a one-row, one-strip command bar that holds one of each common command bar item
		/// kind, so that every item type has a live instance to style.
		/// </summary>
		protected override RadCommandBar CreatePreviewControl()
		{
			RadCommandBar commandBar = new RadCommandBar();
			CommandBarRowElement row = new CommandBarRowElement();
            CommandBarStripElement firstStrip = new CommandBarStripElement();
            RadButtonElement button = new RadButtonElement();
            RadLabelElement label = new RadLabelElement();
            RadStatusBarPanelElement panel = new RadStatusBarPanelElement();
            RadSplitButtonElement spitButtonElement = new RadSplitButtonElement();
            // 
			// radCommandBar1
			// 
            commandBar.AutoSize = true;
            commandBar.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            row});
            commandBar.Name = "radCommandBar1";
            // The fixed 580 by 51 size gives the preview strip a set width to lay out its nine
            // items in.
            commandBar.Size = new System.Drawing.Size(580, 51);
            commandBar.TabIndex = 0;
            commandBar.Text = "radCommandBar1";
			// 
			// radCommandBarLineElement1
			// 
            row.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            firstStrip});
            row.MinSize = new System.Drawing.Size(25, 25);
            row.Name = "radCommandBarLineElement1";
            row.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// The items are created in this order and added below in the same order, which is the
			// left-to-right order on the strip.
			CommandBarButton buttonItem = new CommandBarButton();
            buttonItem.Text = "button item";
            CommandBarDropDownButton ddButtonItem = new CommandBarDropDownButton();
            ddButtonItem.Text = "drop down item";
			// The drop-down and split buttons each get three menu items so their pop-ups have
			// content when they are opened in the preview.
			ddButtonItem.Items.Add(new RadMenuItem("RadMenuItem1"));
			ddButtonItem.Items.Add(new RadMenuItem("RadMenuItem2"));
			ddButtonItem.Items.Add(new RadMenuItem("RadMenuItem3"));
			CommandBarSeparator separatorItem = new CommandBarSeparator();
			CommandBarDropDownList dropDownList = new CommandBarDropDownList();
			dropDownList.Items.Add(new Telerik.WinControls.UI.RadListDataItem("RadListDataItem1"));
			dropDownList.Items.Add(new Telerik.WinControls.UI.RadListDataItem("RadListDataItem2"));
			dropDownList.Items.Add(new Telerik.WinControls.UI.RadListDataItem("RadListDataItem3"));
			CommandBarLabel labelItem = new CommandBarLabel();
            labelItem.Text = "label1";
			CommandBarToggleButton toggleButton = new CommandBarToggleButton();
            toggleButton.Text = "toggle button1";
			CommandBarSplitButton splitButton = new CommandBarSplitButton();
            splitButton.Text = "split button1";
			splitButton.Items.Add(new Telerik.WinControls.UI.RadMenuItem("RadMenuItem1"));
			splitButton.Items.Add(new Telerik.WinControls.UI.RadMenuItem("RadMenuItem2"));
			splitButton.Items.Add(new Telerik.WinControls.UI.RadMenuItem("RadMenuItem3"));
			CommandBarTextBox textBoxItem = new CommandBarTextBox();
            textBoxItem.Text = "textBox";
			CommandBarMaskedEditBox maskedBoxItem = new CommandBarMaskedEditBox();
            maskedBoxItem.Text = "maskedEditBox1";
			// Turning overflow off keeps every sample item on the strip instead of letting narrow
			// widths move some into the overflow menu, where they could not be picked and styled
			// in place.
			firstStrip.ItemsLayout.AllowOverflow = false;
			firstStrip.Items.AddRange(new RadCommandBarBaseItem[] {
															   buttonItem,
															   ddButtonItem,
															   separatorItem,
															   dropDownList,
															   labelItem,
															   toggleButton,
															   splitButton,
															   textBoxItem,
															   maskedBoxItem});
            firstStrip.Name = "radCommandBarStripElement1";
            firstStrip.Orientation = System.Windows.Forms.Orientation.Horizontal;
            firstStrip.Text = "";
			// 
            // radButtonElement1
            // 
			button.Name = "radButtonElement1";
            button.Text = "radButtonElement1";
            // 
            // radLabelElement1
            // 
			label.Name = "radLabelElement1";
            label.Text = "radLabelElement1";
            label.TextWrap = true;
            // 
            // radStatusBarPanelElement1
            // 
			panel.Name = "radStatusBarPanelElement1";
            panel.Text = "radStatusBarPanelElement1";
            // 
            // radSplitButtonElement1
            // 
            spitButtonElement.ArrowButtonMinSize = new System.Drawing.Size(12, 12);
            spitButtonElement.DefaultItem = null;
            spitButtonElement.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            spitButtonElement.ExpandArrowButton = false;
            spitButtonElement.Name = "radSplitButtonElement1";
            spitButtonElement.Text = "radSplitButtonElement1";
            spitButtonElement.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// Only commandBar is returned; the row, strip and items reach it through the Rows and
			// Strips collections filled above.
			return commandBar;
		}
		/// <summary>
		/// Extends the base registrations with one more entry that names the command bar element's
		/// theme type.
		/// </summary>
		protected override void CreateDefaultRegistrations()
		{
			base.CreateDefaultRegistrations ();
			StyleGroup styleBuilderRegistration = GetStyleBuilderRegistration();
			// GetThemeEffectiveType is used rather than GetType so the registration matches the
			// type name that themes resolve styles against.
			Type commandBarElementType = TypedPreviewControl.CommandBarElement.GetThemeEffectiveType();
			// The entry uses the ElementTypeDefault kind and the type's full name, so it is keyed
			// by element type rather than by a control type.
			styleBuilderRegistration.Registrations.Add(new Telerik.WinControls.StyleRegistration(BuilderRegistrationType.ElementTypeDefault.ToString(), commandBarElementType.FullName, string.Empty, string.Empty, string.Empty));
		}

		/// <summary>
		/// The recursive walk starts at CommandBarElement, while the metadata object itself wraps
		/// RootElement.
		/// </summary>
		protected override void RegisterChildInfos(RadCommandBar control)
		{
			VsbCommandBarElementMetadata commandBarElementInfo = new VsbCommandBarElementMetadata(control.RootElement);
			commandBarElementInfo.AddItemInfoFromElementRecursive(control.CommandBarElement);
			this.AddChildMetadata(commandBarElementInfo);
		}

		/// <summary>
		/// Nested metadata that adds split and drop-down buttons with their inner parts listed as
		/// named children.
		/// </summary>
		private class VsbCommandBarElementMetadata : VsbItemMetadata
		{
            public VsbCommandBarElementMetadata(RadItem item)
                : base(item)
            {
            }

			/// <summary>
			/// Returns true only after adding split or drop-down button metadata to info; any other
			/// element gets false and nothing is added.
			/// </summary>
			protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
			{
				// The split button check comes before the drop-down check: CommandBarSplitButton
				// derives from CommandBarDropDownButton in the Telerik command bar, so the second
				// branch would also match it and would skip the action-part border and separator.
				CommandBarSplitButton splitButton = element as CommandBarSplitButton;
				if (splitButton != null)
				{
					// Each inner part gets a DisplayText so it has a readable name in the builder
					// rather than a generic element name.
					VsbItemMetadata splitButtonInfo = CreateChildMetadata(splitButton);
                    VsbElementMetadata arrowButon = new VsbElementMetadata(splitButton.ArrowPart);
                    arrowButon.DisplayText = "CommandBarSplitButtonArrowPart";
                    // Only the arrow part and the separator allow child selectors; the arrow
                    // primitive and action border are added as plain leaf entries.
                    arrowButon.CanHaveChildSelector = true;
                    splitButtonInfo.AddChildMetadata(arrowButon);


                    VsbElementMetadata splitArrow = new VsbElementMetadata(splitButton.ArrowPart.Arrow);
                    splitArrow.DisplayText = "CommandBarSplitButtonArrowPartArrowPrimitive";
                    splitButtonInfo.AddChildMetadata(splitArrow);

                    VsbElementMetadata splitActionBorder = new VsbElementMetadata(splitButton.ActionPartBorder);
                    splitActionBorder.DisplayText = "CommandBarSplitButtonActionPartBorder";
                    splitButtonInfo.AddChildMetadata(splitActionBorder);

                    VsbElementMetadata splitSeparator = new VsbElementMetadata(splitButton.Separator);
                    splitSeparator.DisplayText = "CommandBarSplitButtonSeparator";
                    splitSeparator.CanHaveChildSelector = true;
                    splitButtonInfo.AddChildMetadata(splitSeparator);
                    // The split button entry is attached to info only after all four of its parts
                    // have been added to it.
                    info.AddChildMetadata(splitButtonInfo);
					return true;
				}
                CommandBarDropDownButton dropDownButton = element as CommandBarDropDownButton;
                if (dropDownButton != null)
                {
					VsbItemMetadata dropDownButtonInfo = CreateChildMetadata(dropDownButton);
                    VsbElementMetadata drodownArrowButon = new VsbElementMetadata(dropDownButton.ArrowPart);
                    drodownArrowButon.DisplayText = "CommandBarDropDownButtonArrowPart";
                    dropDownButtonInfo.AddChildMetadata(drodownArrowButon);

                    // The arrow primitive sits inside ArrowPart, but it is added as a sibling of
                    // ArrowPart under the button's entry, not as its child.
                    VsbElementMetadata dropDownArrow = new VsbElementMetadata(dropDownButton.ArrowPart.Arrow);
                    dropDownArrow.DisplayText = "CommandBarDropDownButtonArrowPartArrowPrimitive";
                    dropDownButtonInfo.AddChildMetadata(dropDownArrow);

                    info.AddChildMetadata(dropDownButtonInfo);

					return true;
                }
				// Any other element gets false and nothing is added here.
				return false;
			}

		}
	}
}
