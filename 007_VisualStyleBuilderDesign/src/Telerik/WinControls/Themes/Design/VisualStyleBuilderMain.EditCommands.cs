/*
 * Event handlers for the style builder form's menus, toolbars and tab strip, most of which edit
 * the property-setting groups of the current style and then call EditedStyleChanged to report the
 * change to the rest of the form. A handler finds its target in one of three places: the selected
 * tree node, the selected tab (whose Tag holds its XmlPropertySettingGroup), or CurrentGroup. Copy
 * and paste share one clipboardData field, which holds a condition, a single group or a collection
 * of groups, and each paste handler checks its type before using it. Pasted settings and
 * conditions come from a Deserialize().Serialize() round trip on the source rather than from the
 * source reference itself. The remaining handlers set preview zoom, toggle tool windows, open the
 * about and spy forms, and give the settings panel rounded corners.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using System.Xml.Serialization;
using Telerik.WinControls.RadControlSpy;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.Docking;


namespace Telerik.WinControls.Themes.Design
{
    public partial class VisualStyleBuilderMain : RadForm, IThemeBuilder, VisualStyleBuilder.Design.IVisualStyleBuilder
    {
        /// <summary>
        /// Removes empty groups from the current style, then opens StyleDesignerForm on that style
        /// and adopts the style the dialog returns, but only if it has at least one group.
        /// </summary>
        private void completeThemeStructureToolStripMenuItem_Click(
            object sender, EventArgs e)
        {
            if (this.currentTheme == null)
                return;

            if (this.currentStyle == null)
                return;

            // The loop runs backwards so that RemoveAt never shifts an index not yet visited. For
            // example, settings counts [3, 0, 0] remove index 2, then index 1, and keep index 0. A
            // forward loop would skip the element that slides into a removed slot.
            for (int i = this.currentStyle.PropertySettingGroups.Count - 1; i >= 0; i--)
            {
                // A group counts as empty when its PropertySettings list is null or has zero
                // entries.
                if (this.currentStyle.PropertySettingGroups[i].PropertySettings == null ||
                    this.currentStyle.PropertySettingGroups[i].PropertySettings.Count < 1)
                {
                    this.currentStyle.PropertySettingGroups.RemoveAt(i);
                }
            }

            StyleDesignerForm dlg = new StyleDesignerForm();
            // The dialog gets the builder's current ThemeName before it is shown, so it matches
            // the main form.
            ThemeResolutionService.ApplyThemeToControlTree(dlg, this.ThemeName);
            dlg.LoadStyle(this.currentStyle);
            dlg.ShowDialog(this);

            // If the dialog returns a null style or a style with no groups, the existing style is
            // kept and nothing is rebuilt or reported.
            if (dlg.CurrentStyle != null)
            {
                if ((dlg.CurrentStyle.PropertySettingGroups != null) &&
                    dlg.CurrentStyle.PropertySettingGroups.Count > 0)
                {
                    this.currentStyle = dlg.CurrentStyle;
                    this.InitializePreviewControls();
                    // Selecting Nodes[0] needs at least one node, so a tree left empty after the
                    // rebuild keeps no selection.
                    if (this.treeView1.Nodes.Count > 0)
                    {
                        this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                    }

                    this.EditedStyleChanged();
                }
            }
        }

        #region Edit toolstrip
        /// <summary>
        /// The menu item's Tag must be a Type or null, because the direct cast throws on any other
        /// object. A sender that is not a RadMenuItem, or a null Tag, is ignored.
        /// </summary>
        private void OpenThemeForControlItem_Click(object sender, EventArgs e)
        {
            RadMenuItem menuItem = sender as RadMenuItem;
            if (menuItem == null)
            {
                return;
            }

            Type type = (Type)menuItem.Tag;
            
            if (type == null)
            {
                return;
            }

            this.InitializeThemeBuilderFromRadControlType(type);
        }

        /// <summary>
        /// The type comes from LoadControlForm after it is themed. A null result leaves the builder
        /// unchanged.
        /// </summary>
        private void fromAssemblyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadControlForm dlg = new LoadControlForm();
            ThemeResolutionService.ApplyThemeToControlTree(dlg, this.ThemeName);
            Type controlType = dlg.GetRadControlType();

            if (controlType != null)
            {
                this.InitializeThemeBuilderFromRadControlType(controlType);
            }
        }

        /// <summary>
        /// Replaces the plain setting behind the selected grid row with an animated setting for the
        /// same property. A setting that is already animated, or a row with no setting, is left
        /// alone.
        /// </summary>
        private void convertToAnimatedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A row whose parent is itself a property is a sub-property, and only top-level
            // property rows are converted.
            if (this.propertyGrid1.SelectedGridItem.Parent.GridItemType == GridItemType.Property)
                return;

            XmlPropertySettingGroup group = this.radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;
            // The grid row label is used as the property name for the GetSetting lookup.
            string propName = this.propertyGrid1.SelectedGridItem.Label;

            XmlPropertySetting setting = this.GetSetting(propName);

            if (setting == null)
            {
                return;
            }

            if (setting is XmlAnimatedPropertySetting)
            {
                return;
            }

            XmlAnimatedPropertySetting animSetting = new XmlAnimatedPropertySetting();
            animSetting.Property = setting.Property;
            // The old value becomes EndValue and Value is cleared. The defaults are then 5 frames
            // at an interval of 50, and the type is always Color, whatever type the property has.
            animSetting.Value = null;
            animSetting.EndValue = setting.Value;
            animSetting.Interval = 50;
            animSetting.NumFrames = 5;
            animSetting.AnimationType = RadAnimationType.Color;

            // Remove followed by Add moves the setting to the end of the group's list.
            group.PropertySettings.Remove(setting);
            group.PropertySettings.Add(animSetting);

            this.EditedStyleChanged();
        }

        /// <summary>
        /// Turns the animated setting behind the selected grid row back into a plain setting. Only
        /// EndValue survives, and the start value, interval, frame count and animation type are
        /// dropped.
        /// </summary>
        private void removeAnimationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.propertyGrid1.SelectedGridItem.Parent.GridItemType == GridItemType.Property)
                return;

            // Unlike the convert handler, this uses a direct cast, so the selected tab's Tag must
            // be an XmlPropertySettingGroup or null.
            XmlPropertySettingGroup group = (XmlPropertySettingGroup)this.radTabStrip1.SelectedTab.Tag;
            string propName = this.propertyGrid1.SelectedGridItem.Label;

            XmlAnimatedPropertySetting animSetting = this.GetSetting(propName) as XmlAnimatedPropertySetting;

            if (animSetting == null)
            {
                return;
            }

            XmlPropertySetting setting = new XmlPropertySetting();
            setting.Property = animSetting.Property;
            setting.Value = animSetting.EndValue;

            group.PropertySettings.Remove(animSetting);
            group.PropertySettings.Add(setting);

            this.EditedStyleChanged();
        }

        /// <summary>
        /// Shows the themed AboutForm modally. The using block disposes the form once the dialog
        /// closes.
        /// </summary>
        private void radMenuItem43_Click(object sender, EventArgs e)
        {
            AboutForm dlg = new AboutForm();
            ThemeResolutionService.ApplyThemeToControlTree(dlg, this.ThemeName); 
            using (dlg)
            {
                dlg.ShowDialog();
            }
        }
        #endregion

        #region Property Groups toolstrip

        /// <summary>
        /// The edit button sits two element levels below its TabItem, which is why Parent.Parent is
        /// used. The tab is selected first, so its group is the selected one while StateEditorForm
        /// is open.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            TabItem tabItem = ((sender as RadButtonElement).Parent.Parent) as TabItem;
            tabItem.IsSelected = true;
            XmlPropertySettingGroup group = tabItem.Tag as XmlPropertySettingGroup;

            XmlSelectorBase selector = group.Selectors[0] as XmlSelectorBase;
            StateEditorForm stateEdit = new StateEditorForm(this);
            ThemeResolutionService.ApplyThemeToControlTree(stateEdit, this.ThemeName); 
            stateEdit.ShowDialog();
            // After the editor closes, the change is reported and the tab title is refreshed,
            // whatever the editor did.
            this.EditedStyleChanged();
            this.RefreshCurrGroupTitle();

            // The second control in panelSettings may be an ISettingsControl. Animation stays off
            // only when the selected tab's text is "Initial State".
            if(this.panelSettings.Controls.Count > 1 && this.panelSettings.Controls[1] is ISettingsControl)
                (this.panelSettings.Controls[1] as ISettingsControl).EnableAnimation = ((this.radTabStrip1.SelectedTab as TabItem).Text != "Initial State");
        }

        /// <summary>
        /// Removes the tab's group from the style only after the user answers Yes. Any other answer
        /// changes nothing.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            DialogResult answer = MessageBox.Show("Are you sure you would like to remove this state permanently from the theme?", 
                "Contoso Visual Style Builder", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (answer == DialogResult.Yes)
            {
                TabItem tab = ((sender as RadButtonElement).Parent.Parent) as TabItem;
                // Selecting the tab first is required, because the next steps remove
                // radTabStrip1.SelectedTab.
                tab.IsSelected = true;
                XmlPropertySettingGroup group = tab.Tag as XmlPropertySettingGroup;

                this.currentStyle.PropertySettingGroups.Remove(group);

                this.radTabStrip1.Items.Remove(this.radTabStrip1.SelectedTab);

                this.themeModified = true;

                this.EditedStyleChanged();
            }
        }
        #endregion

        /// <summary>
        /// Marks the theme as modified, adds a new group with a selector from CreateGroupSelector
        /// to the style, and creates its tab.
        /// </summary>
        private void buttonAddGroup_Click(object sender, EventArgs e)
        {
            this.themeModified = true;

            XmlPropertySettingGroup group = new XmlPropertySettingGroup();
            CreateGroupSelector(group);
            this.currentStyle.PropertySettingGroups.Add(group);
            
            // Create Tab
            AddTab(group);
            
            // The new tab is the last item. It is selected only while buildingTabs is false, so
            // bulk tab building does not move the selection.
            if(!this.buildingTabs)
                this.radTabStrip1.SelectedTab = this.radTabStrip1.Items[this.radTabStrip1.Items.Count - 1];
        }

        /// <summary>
        /// Edits the ForeColor of the element in the selected tree node with a color dialog preset
        /// to its current value. EnsureSelectedGroup runs before SetProperty.
        /// </summary>
        private void toolStripExpertForeColor_Click(object sender, EventArgs e)
        {
            if (this.selectedStructureElement == null)
            {
                return;
            }

            this.EnsureSelectedGroup();

            RadColorDialogForm dlg = new RadColorDialogForm();

            ElementTreeNode itemNode = this.treeView1.SelectedNode as ElementTreeNode;
            dlg.SelectedColor = (itemNode.Element as VisualElement).ForeColor;

            // On OK, the value is set, the settings view is refreshed and the change is reported.
            // The property grid is refreshed even after Cancel.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.SetProperty(itemNode.Element, "ForeColor", dlg.SelectedColor);

                RefreshSettings();
                this.EditedStyleChanged();
            }
            this.propertyGrid1.Refresh();
        }

        /// <summary>
        /// Same pattern as the ForeColor handler, applied to BackColor.
        /// </summary>
        private void toolStripExpertBackColor_Click(object sender, EventArgs e)
        {
            if (this.selectedStructureElement == null)
            {
                return;
            }

            this.EnsureSelectedGroup();

            RadColorDialogForm dlg = new RadColorDialogForm();

            ElementTreeNode itemNode = this.treeView1.SelectedNode as ElementTreeNode;
            dlg.SelectedColor = (itemNode.Element as VisualElement).BackColor;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.SetProperty(itemNode.Element, "BackColor", dlg.SelectedColor);

                RefreshSettings();
                this.EditedStyleChanged();
            }
            this.propertyGrid1.Refresh();
        }

        /// <summary>
        /// Same pattern, using a FontDialog preset to the element's current Font.
        /// </summary>
        private void toolStripExpertFont_Click(object sender, EventArgs e)
        {
            if (this.selectedStructureElement == null)
            {
                return;
            }

            this.EnsureSelectedGroup();

            FontDialog dlg = new FontDialog();
            ElementTreeNode itemNode = this.treeView1.SelectedNode as ElementTreeNode;
            dlg.Font = (itemNode.Element as VisualElement).Font;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.SetProperty(itemNode.Element, "Font", dlg.Font);

                RefreshSettings();
                this.EditedStyleChanged();
            }
            this.propertyGrid1.Refresh();        
        }

        /// <summary>
        /// Shape editing starts from the element's own CustomShape if it has one, or from a new
        /// CustomShape otherwise.
        /// </summary>
        private void toolStripExpertShape_Click(object sender, EventArgs e)
        {
            if (this.selectedStructureElement == null)
            {
                return;
            }
            
            this.EnsureSelectedGroup();

            CustomShapeEditorForm dlg = new CustomShapeEditorForm();
            ElementTreeNode itemNode = this.treeView1.SelectedNode as ElementTreeNode;
            CustomShape shape = new CustomShape();
            if (itemNode.Element.Shape is CustomShape) shape = (CustomShape)itemNode.Element.Shape;
            // EditShape returns the edited shape, and the outcome is read from dlg.Result rather
            // than from a ShowDialog return value.
            shape = dlg.EditShape(shape);
            if (dlg.Result == System.Windows.Forms.DialogResult.OK)
            {
                this.SetProperty(itemNode.Element, "Shape", shape);
                                
                RefreshSettings();
                this.EditedStyleChanged();
            }
            this.propertyGrid1.Refresh();       
        }

        /// <summary>
        /// Edits the gradient of an IFillElement. Elements that do not implement IFillElement are
        /// ignored after EnsureSelectedGroup has already run.
        /// </summary>
        private void toolStripExpertGradient_Click(object sender, EventArgs e)
        {
            if (this.selectedStructureElement == null)
            {
                return;
            }

            this.EnsureSelectedGroup();

            ElementTreeNode itemNode = this.treeView1.SelectedNode as ElementTreeNode;
            RadElement element = itemNode.Element;

            if (!(element is IFillElement))
            {
                return;
            }

            RadGradientDialog gradientEditor = new RadGradientDialog();
            // Each value is unboxed with a direct cast, so GetValue must return exactly the cast
            // type. For example, GradientPercentage must come back as a boxed float, and a boxed
            // double would throw.
            gradientEditor.Fill.GradientPercentage = (float)this.GetValue(element, "GradientPercentage");
            gradientEditor.Fill.GradientPercentage2 = (float)this.GetValue(element, "GradientPercentage2");
            gradientEditor.Fill.GradientAngle = (float)this.GetValue(element, "GradientAngle");
            gradientEditor.Fill.BackColor = (Color)this.GetValue(element, "BackColor");
            gradientEditor.Fill.BackColor2 = (Color)this.GetValue(element, "BackColor2");
            gradientEditor.Fill.BackColor3 = (Color)this.GetValue(element, "BackColor3");
            gradientEditor.Fill.BackColor4 = (Color)this.GetValue(element, "BackColor4");
            gradientEditor.Fill.GradientStyle = (GradientStyles)this.GetValue(element, "GradientStyle");
            gradientEditor.Fill.NumberOfColors = (int)this.GetValue(element, "NumberOfColors");

            // On OK, all nine fill properties are written back, including ones the user left
            // unchanged.
            if (gradientEditor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.SetProperty(element, "GradientStyle", gradientEditor.Fill.GradientStyle);
                this.SetProperty(element, "GradientAngle", gradientEditor.Fill.GradientAngle);
                this.SetProperty(element, "GradientPercentage", gradientEditor.Fill.GradientPercentage);
                this.SetProperty(element, "GradientPercentage2", gradientEditor.Fill.GradientPercentage2);
                this.SetProperty(element, "BackColor", gradientEditor.Fill.BackColor);
                this.SetProperty(element, "BackColor2", gradientEditor.Fill.BackColor2);
                this.SetProperty(element, "BackColor3", gradientEditor.Fill.BackColor3);
                this.SetProperty(element, "BackColor4", gradientEditor.Fill.BackColor4);
                this.SetProperty(element, "NumberOfColors", gradientEditor.Fill.NumberOfColors);

                this.RefreshSettings();
                this.EditedStyleChanged();
            }

            this.propertyGrid1.Refresh();
        }

        #region radMenuItem4_Click

        /// <summary>
        /// Zoom handlers copy the clicked item's text to the drop-down button caption and scale the
        /// preview controls equally on both axes. Here 0.5 halves each dimension.
        /// </summary>
        private void radMenuItem4_Click(object sender, EventArgs e)
        {
            this.radDropDownButton1.Text = ((RadMenuItem)sender).Text;

            this.ScaleControls(new SizeF(0.5f, 0.5f));
        }
        #endregion

        /// <summary>
        /// A factor of 1.0 on both axes gives actual size.
        /// </summary>
        private void radMenuItem16_Click(object sender, EventArgs e)
        {
            this.radDropDownButton1.Text = ((RadMenuItem)sender).Text;

            this.ScaleControls(new SizeF(1.0f, 1.0f));
        }

        /// <summary>
        /// 2.0 doubles width and height.
        /// </summary>
        private void radMenuItem17_Click(object sender, EventArgs e)
        {
            this.radDropDownButton1.Text = ((RadMenuItem)sender).Text;

            this.ScaleControls(new SizeF(2.0f, 2.0f));
        }

        /// <summary>
        /// 3.0 triples width and height.
        /// </summary>
        private void radMenuItem37_Click(object sender, EventArgs e)
        {
            this.radDropDownButton1.Text = ((RadMenuItem)sender).Text;

            this.ScaleControls(new SizeF(3.0f, 3.0f));
        }

        /// <summary>
        /// 4.0 quadruples width and height.
        /// </summary>
        private void radMenuItem38_Click(object sender, EventArgs e)
        {
            this.radDropDownButton1.Text = ((RadMenuItem)sender).Text;

            this.ScaleControls(new SizeF(4.0f, 4.0f));
        }

        /// <summary>
        /// The visibility of toolWindow1 follows the item's check state: checked docks it,
        /// unchecked hides it.
        /// </summary>
        private void radMenuItem44_Click(object sender, EventArgs e)
        {
            //selected
            if(this.radMenuItem44.IsChecked)
            {
                this.toolWindow1.DockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            }
            else
            {
                this.toolWindow1.DockState = Telerik.WinControls.UI.Docking.DockState.Hidden;
            }
        }

        /// <summary>
        /// The same check-state mapping applies to toolWindow2.
        /// </summary>
        private void radMenuItem45_Click(object sender, EventArgs e)
        {
            //selected
            if (this.radMenuItem45.IsChecked)
            {
                this.toolWindow2.DockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            }
            else
            {
                this.toolWindow2.DockState = Telerik.WinControls.UI.Docking.DockState.Hidden;
            }
        }

        /// <summary>
        /// Warns first that spy edits are not saved to the theme, then opens the spy form without
        /// blocking.
        /// </summary>
        private void radMenuItem46_Click(object sender, EventArgs e)
        {
            MessageBox.Show("The changes you make to properties of UI elements, using the Spy tool, will not be persisted in the theme file. It should only be used for small modifications to the preview control.",
                "Contoso Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Information);

            RadControlSpyForm spy = new RadControlSpyForm();
            // The selected preview element takes priority. Otherwise, once the builder is
            // initialized and the first preview control is a RadControl or RadFormControlBase, the
            // control is chosen by the active dock window.
            if (this.selectedPreviewElement != null)
            {
                spy.SetElementToSpy(this.selectedPreviewElement);
            }
            else if (this.isInitialized && (this.controlStyleBuilderInfoList[0].PreviewControl is RadControl
                || this.controlStyleBuilderInfoList[0].PreviewControl is RadFormControlBase))
            {
                // When the active window's text is "Design View", the design list's first preview
                // control is spied. Otherwise the first entry of previewControlInfos is spied.
                if (this.radDock1.ActiveWindow != null && this.radDock1.ActiveWindow.Text == "Design View")
                {
                    if (this.controlStyleBuilderInfoList != null && this.controlStyleBuilderInfoList.Count > 0)
                        spy.SetControlToSpy(this.controlStyleBuilderInfoList[0].PreviewControl);
                }
                else
                {
                    if (this.previewControlInfos != null && this.previewControlInfos.Count > 0)
                        spy.SetControlToSpy(this.previewControlInfos[0].PreviewControl);
                }
            }

            spy.Show();
        }

        /// <summary>
        /// Stores a reference to the condition of the current group's first selector. The copy is
        /// made only at paste time.
        /// </summary>
        private void CopyConditionItem_Click(object sender, EventArgs e)
        {
            if (this.CurrentGroup != null && this.CurrentGroup.Selectors.Count > 0)
            {
                this.clipboardData = ((XmlSelectorBase)this.CurrentGroup.Selectors[0]).Condition;
            }
        }

        /// <summary>
        /// Acts only when the clipboard holds an XmlCondition, so a copied group or group
        /// collection is ignored here.
        /// </summary>
        private void PasteConditionItem_Click(object sender, EventArgs e)
        {
            if (this.CurrentGroup != null && this.clipboardData is XmlCondition)
            {
                XmlCondition condition = (XmlCondition)this.clipboardData;
                XmlPropertySettingGroup group = this.CurrentGroup;
                SetCopyOfConditionInGroup(condition, group);

                this.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Only the first selector receives the condition. Null arguments or a group with no
        /// selectors make this a no-op.
        /// </summary>
        private static void SetCopyOfConditionInGroup(XmlCondition condition, XmlPropertySettingGroup group)
        {
            if(condition != null && group != null && group.Selectors.Count > 0)
            {
                ((XmlSelectorBase)group.Selectors[0]).Condition = (XmlCondition)condition.Deserialize().Serialize();
            }
        }

        /// <summary>
        /// Stores the group reference itself, so edits made to the source group between copy and
        /// paste show up in what is pasted.
        /// </summary>
        private void CopyItem_Click(object sender, EventArgs e)
        {
            if (this.CurrentGroup != null)
            {
                this.clipboardData = this.CurrentGroup;
            }
        }

        private void PasteItem_Click(object sender, EventArgs e)
        {
            // Pasting a group onto itself is skipped. Otherwise CopySettingsToGroup would clear
            // the very list it then iterates, leaving the group empty.
            if (this.CurrentGroup != null && this.clipboardData is XmlPropertySettingGroup &&
                !object.ReferenceEquals(this.clipboardData, this.CurrentGroup))
            {
                XmlPropertySettingGroup copyFrom = (XmlPropertySettingGroup)this.clipboardData;
                CopySettingsToGroup(copyFrom, this.CurrentGroup);

                this.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Replaces rather than merges. The target's settings are cleared first, then each source
        /// setting is added as a round-trip copy, keeping the source order.
        /// </summary>
        private static void CopySettingsToGroup(XmlPropertySettingGroup copyFrom, XmlPropertySettingGroup copyTo)
        {
            copyTo.PropertySettings.Clear();

            foreach (XmlPropertySetting setting in copyFrom.PropertySettings)
            {
                copyTo.PropertySettings.Add((XmlPropertySetting)setting.Deserialize().Serialize());
            }
        }

        /// <summary>
        /// Empties the current group's settings but keeps the group, its selectors and its tab.
        /// </summary>
        private void ClearState_Click(object sender, EventArgs e)
        {
            if (this.CurrentGroup != null)
            {
                this.CurrentGroup.PropertySettings.Clear();
                this.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Tree nodes are looked up by a key equal to the element's GetHashCode() as a string. The
        /// search covers all levels, and the first match is selected.
        /// </summary>
        private void radBreadCrumb1_BreadCrumbClicked(object sender, EventArgs e)
        {
            RadBreadCrumbItem item = (RadBreadCrumbItem)sender;
            RadElement element = (RadElement)item.Tag;
            if (element != null)
            {
                RadTreeNode[] nodeToSearch = treeView1.Nodes.Find(element.GetHashCode().ToString(), true);
                if (nodeToSearch.Length > 0)
                {
                    this.treeView1.SelectedNode = nodeToSearch[0];
                }
            }
        }
        
        #region Misc events

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Rebuilds the panel's rounded clip region on every resize. The old Region is disposed
        /// first.
        /// </summary>
        private void panelSettings_Resize(object sender, EventArgs e)
        {
            if (this.panelSettings.Region != null)
            {
                this.panelSettings.Region.Dispose();
                this.panelSettings.Region = null;
            }

            // The corner radius is 3, and the path is built from the current client rectangle.
            ElementShape shape = new RoundRectShape(3);

            using (GraphicsPath path = shape.CreatePath(this.panelSettings.ClientRectangle))
            {
                // The path is disposed when the using block ends, after the Region has been built
                // from it.
                panelSettings.Region = new Region(path);
            }
        }

        private void documentPaneDesignView_Resize(object sender, EventArgs e)
        {
            // Preview controls are repositioned whenever the design view pane changes size.
            this.UpdateControlPositions();
        }

        private void item_MouseDown(object sender, MouseEventArgs e)
        {
            // On a right click, the mouse location is converted to screen coordinates through
            // radTabStrip1, and the copy/paste menu opens there.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                CopyPasteMenu.Show(this.radTabStrip1.PointToScreen(e.Location));
            }
        }

        private void dockingManager1_DockingStateChanged(object sender, DockingChangedEventArgs e)
        {
        }

        /// <summary>
        /// The chosen color is applied to both the preview pane and the design view pane. Cancel
        /// leaves both unchanged.
        /// </summary>
        private void radMenuItemChangeDesignerColor_Click(object sender, EventArgs e)
        {
            using (RadColorDialog dlg = new RadColorDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.PreviewPane.BackColor = dlg.SelectedColor;
                    this.DesignViewPane.BackColor = dlg.SelectedColor;
                }
            }
        }

        /// <summary>
        /// Collects every group that ExecuteActionOnGroupsOfSelectedElement passes for the selected
        /// element.
        /// </summary>
        private void itemCopyElementStates_Click(object sender, EventArgs e)
        {
            if(this.selectedStructureElement == null)
            {
                return;
            }
            XmlPropertySettingGroupCollection groupsToCopy = new XmlPropertySettingGroupCollection();

            this.ExecuteActionOnGroupsOfSelectedElement(delegate(XmlPropertySettingGroup group) { groupsToCopy.Add(group); });
            // The clipboard is replaced only when at least one group was found. Otherwise it keeps
            // its earlier content and a message is shown.
            if (groupsToCopy.Count > 0)
            {
                this.clipboardData = groupsToCopy;
            }
            else
            {
                Telerik.WinControls.RadMessageBox.Show("The selected element does not have states defined yet.");
            }
        }

        /// <summary>
        /// Adds one new group per copied group, targeting the selected element. Existing groups are
        /// kept, and the new ones are appended.
        /// </summary>
        private void itemPasteElementStates_Click(object sender, EventArgs e)
        {
            if (this.selectedStructureElement == null)
            {
                return;
            }
            XmlPropertySettingGroupCollection copyFrom = this.clipboardData as XmlPropertySettingGroupCollection;
            if (copyFrom != null && this.currentStyle != null)
            {
                foreach (XmlPropertySettingGroup groupToCopy in copyFrom)
                {
                    XmlSelectorBase selector;
                    // The selector is chosen in order: a non-empty Name gives a name selector,
                    // then a non-empty Class gives a class selector, and otherwise the element's
                    // theme effective type full name gives a type selector.
                    if (!string.IsNullOrEmpty(this.selectedStructureElement.Name))
                        selector = new XmlNameSelector(this.selectedStructureElement.Name);
                    else if (!string.IsNullOrEmpty(this.selectedStructureElement.Class))
                        selector = new XmlClassSelector(this.selectedStructureElement.Class);
                    else
                        selector = new XmlTypeSelector(this.selectedStructureElement.GetThemeEffectiveType().FullName);

                    // From each copied group, the property settings and the first selector's
                    // condition and AutoUnapply are carried over.
                    XmlPropertySettingGroup copyTo = new XmlPropertySettingGroup();
                    // The selector must be added before the condition is copied, because
                    // SetCopyOfConditionInGroup writes only to Selectors[0] and does nothing when
                    // the group has no selectors.
                    copyTo.Selectors.Add(selector);
                    CopySettingsToGroup(groupToCopy, copyTo);
                    if(groupToCopy.Selectors.Count > 0)
                    {
                        SetCopyOfConditionInGroup(((XmlSelectorBase)groupToCopy.Selectors[0]).Condition, copyTo);
                        // This selector is copyTo's first selector, so AutoUnapply lands on the
                        // same selector that received the condition.
                        selector.AutoUnapply = ((XmlSelectorBase)groupToCopy.Selectors[0]).AutoUnapply;
                    }
                    this.currentStyle.PropertySettingGroups.Add(copyTo);

                }
                // Tabs are rebuilt once, after all groups have been added.
                this.BuildTabs();
            }
        }

        /// <summary>
        /// The designer components are disposed when present, and the preview tooltip is disposed
        /// on every disposing call, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.previewControlToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
