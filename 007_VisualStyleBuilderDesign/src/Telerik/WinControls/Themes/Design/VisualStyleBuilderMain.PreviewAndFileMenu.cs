/*
 * Handles the preview side and the file menu of the style builder window. Mouse moves over a
 * design-mode preview control record the primitive under the cursor in hoveredElement. A left
 * click promotes it to selectedPreviewElement and selects the matching node in the structure tree.
 * Tree selection builds the property tabs, and tab selection loads the property grid. The paint
 * handler reads these shared fields to draw hover and selection overlays. The remaining handlers
 * edit the current stylesheet (reset, animate, clear, new rule), guard unsaved changes with
 * themeModified, save and open theme files, and keep the dock layout in a config file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.IO;
using Telerik.WinControls;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using Telerik.WinControls.Design;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Localization;
using System.Xml;
using System.ComponentModel.Design.Serialization;

namespace Telerik.WinControls.Themes.Design
{
    public partial class VisualStyleBuilderMain : RadForm, IThemeBuilder, VisualStyleBuilder.Design.IVisualStyleBuilder
    {
        /// <summary>
        /// Moves each previewed control on the design pane, and the preview-pane control at the
        /// same index, to the location computed from its registered placement. The two panes' child
        /// collections are treated as parallel lists, so the pairing holds only while both keep the
        /// same order.
        /// </summary>
        private void UpdateControlPositions()
        {
            if (this.DesignViewPane == null)
            {
                return;
            }

            for (int i = 0; i < this.DesignViewPane.Controls.Count; i++)
            {
                if (this.DesignViewPane.Controls[i] is RadControl ||
                    this.DesignViewPane.Controls[i] is RadFormControlBase)
                {
                    // Stops as soon as the preview pane has no child at index i, because the
                    // pairing would then read past its collection.
                    if (this.DesignViewPane.Controls.Count <= i ||
                        this.PreviewPane.Controls.Count <= i)
                    {
                        return;
                    }

                    Control controlPrewiew = this.DesignViewPane.Controls[i];
                    Control controlPanel = this.PreviewPane.Controls[i];

                    // Only the info whose PreviewControl is this exact instance decides the
                    // placement; the first match wins.
                    for (int j = 0; j < this.controlStyleBuilderInfoList.Count; j++)
                    {
                        ControlStyleBuilderInfo styleInfo = this.controlStyleBuilderInfoList[j];
                        if (styleInfo.PreviewControl == controlPrewiew)
                        {
                            Point location = GetControlLocation(styleInfo.Placemenet, controlPrewiew.Size, DesignViewPane.Size, controlPrewiew.Location);
                            controlPrewiew.Location = location;
                            controlPanel.Location = location;
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Computes the rectangle for outlining a border primitive in its own coordinates. It
        /// accumulates rotation and scale from the element up through every parent. Then it shifts
        /// the one-pixel-smaller rectangle so the outline stays inside the element after rotation.
        /// </summary>
        private Rectangle GetPatchedRect(RadElement primitive)
        {
            RadElement originalElement = primitive;

            Size size = originalElement.Size;
            float angle = 0;
            SizeF scale = new SizeF(1, 1);


            // Walks to the root so transforms inherited from ancestors count too.
            while (primitive != null)
            {
                angle += primitive.AngleTransform;

                // Scales below 1 are subtracted from the running value. The first scale above 1
                // replaces the starting 1 and later ones add, so one ancestor with ScaleTransform
                // 2 gives 2.
                if (primitive.ScaleTransform.Width != 1)
                {
                    if (primitive.ScaleTransform.Width < 1)
                    {
                        scale.Width -= primitive.ScaleTransform.Width;
                    }
                    else
                    {
                        if (scale.Width == 1)
                            scale.Width = 0;

                        scale.Width += primitive.ScaleTransform.Width;
                    }
                }

                if (primitive.ScaleTransform.Height != 1)
                {
                    if (primitive.ScaleTransform.Height < 1)
                    {
                        scale.Height -= primitive.ScaleTransform.Height;
                    }
                    else
                    {
                        if (scale.Height == 1)
                            scale.Height = 0;

                        scale.Height += primitive.ScaleTransform.Height;
                    }
                }
                primitive = primitive.Parent;
            }

            // A GDI rectangle outline covers width+1 by height+1 pixels, so shrinking by one keeps
            // the outline inside the element: a 100x20 element gives a 99x19 rectangle.
            Size size2 = Size.Subtract(size, new Size(1, 1));

            Rectangle rect = new Rectangle(new Point(0, 0), size2);

            // Removes whole turns, then counts quarter turns. For -270 the first step leaves -270
            // and n becomes -3.
            int n = (int)(angle / 360);
            angle = angle - n * 360;
            n = (int)(angle / 90);

            // When either accumulated scale reaches 2 or more, the full unshrunk size at the
            // origin is returned and no rotation correction is applied.
            if (!(scale.Width < 2 && scale.Height < 2))
            {
                rect.Size = size;
                return rect;
            }

            // A rotation that is not a multiple of 90 degrees (for example 30) gets an inset
            // rectangle: 100x20 becomes (1,1,98,18).
            if (Math.Abs(angle - n * 90) > 0.01)
            {
                return new Rectangle(1, 1, size2.Width - 1, size2.Height - 1);
            }

            // Normalizes into -180..180, so -270 becomes 90 and takes the (0,1) offset below.
            if (angle < -180) angle += 360;
            if (angle > 180) angle -= 360;

            // Each quarter-turn band moves the origin by one pixel on the axis that rotation
            // flips. No rotation keeps (0,0), and 180 degrees either way uses (1,1).
            if (angle > -181 && angle < -135)
            {
                rect.Location = new Point(1, 1);
            }
            else if (angle < -45)
            {
                rect.Location = new Point(1, 0);
            }
            else if (angle < 45)
            {
                rect.Location = new Point(0, 0);
            }
            else if (angle < 135)
            {
                rect.Location = new Point(0, 1);
            }
            else if (angle < 181)
            {
                rect.Location = new Point(1, 1);
            }

            return rect;
        }

        /// <summary>
        /// Draws hover and selection overlays only while a preview control is in design mode (mouse
        /// events disabled). Without that state the control paints normally.
        /// </summary>
        private void PreviewControl_Paint(object sender, PaintEventArgs e)
        {
            if (previewControl == null || !previewControl.Behavior.DisableMouseEvents)
            {
                return;
            }
            Rectangle bounds;

            // The hover overlay is drawn only on the control that raised the paint and only if the
            // hovered element belongs to it. Several preview controls share this handler.
            if (previewControl == sender && hoveredElement != null && ContainsElement((IComponentTreeHandler)sender, hoveredElement))
            {
                bounds = hoveredElement.LayoutEngine.GetFaceRectangle();

                // Using the element's total transform lets the face rectangle, which is in element
                // coordinates, be drawn where the element appears.
                e.Graphics.Transform = hoveredElement.TotalTransform.ToGdiMatrix();

                RadGdiGraphics gr = new RadGdiGraphics(e.Graphics);

                e.Graphics.ResetClip();

                // Borders are outlined in red, text is redrawn in red over itself, and any other
                // primitive gets a faint red fill (alpha 30), so the three kinds look different.
                if (typeof(BorderPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                {
                    bounds = GetPatchedRect(hoveredElement);

                    Pen borderPen = new Pen(Color.FromArgb(255, 0, 0));
                    try
                    {
                        e.Graphics.DrawRectangle(borderPen, bounds);
                    }
                    finally
                    {
                        if (borderPen != null)
                            ((IDisposable)(borderPen)).Dispose();
                    }
                }
                else if (typeof(TextPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                {
                    TextPrimitive tp = (TextPrimitive)hoveredElement;

                    // Shifts text right by one pixel before redrawing.
                    bounds.X += 1;

                    StringFormat stringFormat = new StringFormat();
                    stringFormat.FormatFlags |= StringFormatFlags.FitBlackBox;
                    stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                    gr.DrawString(tp.Text, bounds, tp.Font, Color.Red, tp.TextAlignment, stringFormat, tp.Shadow, tp.TextRenderingHint, tp.TextOrientation, tp.FlipText);
                    stringFormat.Dispose();
                }
                else
                {
                    SolidBrush fillbrush = new SolidBrush(Color.FromArgb(30, 255, 0, 0));
                    try
                    {
                        e.Graphics.FillRectangle(fillbrush, bounds);
                    }
                    finally
                    {
                        if (fillbrush != null)
                            ((IDisposable)(fillbrush)).Dispose();
                    }
                }
            }
            // Washes everything except the selected element with translucent white, so the
            // selection stands out.
            if (selectedPreviewElement != null)
            {
                bounds = selectedPreviewElement.LayoutEngine.GetFaceRectangle();

                e.Graphics.Transform = selectedPreviewElement.TotalTransform.ToGdiMatrix();

                RadGdiGraphics gr = new RadGdiGraphics(e.Graphics);

                // The transform is reset before filling so ClientRectangle is used in control
                // coordinates, not element coordinates.
                e.Graphics.ResetTransform();

                // The selected element's region is cut out of the clip only when it is not the
                // root and lives in this control. Otherwise the whole client area is washed.
                if (!(selectedPreviewElement is RootRadElement) && ContainsElement((IComponentTreeHandler)sender, selectedPreviewElement))
                {
                    Region reg = new Region(this.ClientRectangle);
                    reg.Exclude(GetRegion(selectedPreviewElement));
                    e.Graphics.Clip = reg;
                }

                SolidBrush backBrush = new SolidBrush(Color.FromArgb(200, 255, 255, 255));

                try
                {
                    e.Graphics.FillRectangle(backBrush, ClientRectangle);
                }
                finally
                {
                    if (backBrush != null)
                        ((IDisposable)(backBrush)).Dispose();
                }
            }
        }

        /// <summary>
        /// Tracks the primitive under the cursor and shows a tooltip naming its kind. It works only
        /// in design mode and only while no structure element is selected, so a selection freezes
        /// hover tracking until previewPanel_MouseDown clears it.
        /// </summary>
        private void previewControl_MouseMove(object sender, MouseEventArgs e)
        {
            RadControl control = sender as RadControl;
            if (control != null && control.Behavior.DisableMouseEvents && selectedStructureElement == null)
            {
                RadElement element = FindElement(control, new Point(e.X, e.Y));

                if (element != null)
                {
                    // RadControls repaint only when the hovered primitive changes, which avoids an
                    // invalidate on every move.
                    if (IsPrimitiveType(element) && element != hoveredElement)
                    {
                        hoveredElement = element;
                        control.Invalidate(new Rectangle(Point.Empty, control.Size), true);
                        if (hoveredElement != null)
                        {
                            string s = hoveredElement.GetType().Name;

                            // Labels are "Text", "Fill" or "Border". Other IFillElement types keep
                            // their type name.
                            if (typeof(TextPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                            {
                                s = "Text";
                            }
                            else if (typeof(FillPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                            {
                                s = "Fill";
                            }
                            else if (typeof(BorderPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                            {
                                s = "Border";
                            }

                            previewControlToolTip.Show(s, control, e.X + 10, e.Y + 10);
                        }
                    }
                }
            }
            else
            {
                // Form-based previews take this branch. They use a separate tooltip and invalidate
                // on every move over a primitive.
                IComponentTreeHandler control2 = sender as IComponentTreeHandler;

                if (control2 != null && control2.Behavior.DisableMouseEvents && selectedStructureElement == null)
                {
                    RadElement element = FindElement(control2, new Point(e.X, e.Y));

                    if (element != null)
                    {
                        if (IsPrimitiveType(element))
                        {
                            hoveredElement = element;
                            (control2 as Form).Invalidate();
                            if (hoveredElement != null)
                            {
                                string s = hoveredElement.GetType().Name;

                                if (typeof(TextPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                                {
                                    s = "Text";
                                }
                                else if (typeof(FillPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                                {
                                    s = "Fill";
                                }
                                else if (typeof(BorderPrimitive).IsAssignableFrom(hoveredElement.GetType()))
                                {
                                    s = "Border";
                                }

                                toolTip1.Show(s, control2 as Form, e.X + 10, e.Y + 10);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only borders, text and fill-capable elements can be hovered or picked; other elements
        /// under the cursor are ignored.
        /// </summary>
        private bool IsPrimitiveType(RadElement element)
        {
            return typeof(BorderPrimitive).IsAssignableFrom(element.GetType()) ||
                typeof(TextPrimitive).IsAssignableFrom(element.GetType()) ||
                typeof(IFillElement).IsAssignableFrom(element.GetType());
        }

        /// <summary>
        /// Clears the hover state and its tooltip so the overlay disappears when the cursor leaves
        /// the preview.
        /// </summary>
        private void previewControl_MouseLeave(object sender, EventArgs e)
        {
            RadControl control = sender as RadControl;
            if (control != null && control.Behavior.DisableMouseEvents)
            {
                previewControlToolTip.RemoveAll();
                hoveredElement = null;
                control.Invalidate();
            }
            else if (sender is RadFormControlBase)
            {
                Form forms = sender as Form;
                toolTip1.RemoveAll();
                hoveredElement = null;
                forms.Invalidate();
            }
        }

        /// <summary>
        /// A left click selects the hovered primitive, or falls through to clearing the selection.
        /// A right click with nothing selected offers a menu of all elements under the cursor.
        /// </summary>
        private void previewControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                previewControl = (IComponentTreeHandler)sender;

                if (previewControl != null && previewControl.Behavior.DisableMouseEvents && hoveredElement != null)
                {
                    // Set before the tree is changed so treeView1_Selected keeps this preview
                    // element and does not recompute it from the structure node.
                    disableTreeSelect = true;

                    selectedPreviewElement = hoveredElement;
                    this.hoveredElement = null;
                    FindSelectedPreviewControl(selectedPreviewElement);
                    RefreshPreviewControls();

                    selectedStructureElement = FindElementWithPath(selectedPreviewElement);

                    if (selectedStructureElement != null)
                    {
                        // Tree nodes are found by key, which must be the hash code text of their
                        // structure element.
                        RadTreeNode[] nodes = treeView1.Nodes.Find(selectedStructureElement.GetHashCode().ToString(), true);

                        if (nodes.Length > 0)
                        {
                            treeView1.SelectedNode = nodes[0];
                        }
                    }
                    else
                    {
                        // A preview element with no matching structure element cannot be edited,
                        // so the selection is dropped.
                        selectedPreviewElement = null;
                        treeView1.SelectedNode = null;
                    }

                    disableTreeSelect = false;
                    previewControlToolTip.RemoveAll();
                }
                else
                {
                    previewPanel_MouseDown(sender, e);
                }
            }
            else if (e.Button == MouseButtons.Right && selectedPreviewElement == null)
            {
                List<RadElement> elements = new List<RadElement>();
                // Any right click here reads previewControl, so it expects an earlier left click
                // to have set it.
                FindControlElementAtPoint(previewControl.RootElement, new Point(e.X, e.Y), elements);

                if (elements.Count > 1)
                {
                    ContextMenuStrip cms = new ContextMenuStrip();

                    // The final entry of the hit list is left out, so at least two hits are needed
                    // for any menu item.
                    for (int i = 0; i < elements.Count - 1; i++)
                    {
                        string name = "";
                        // Label preference is Name, then Class, then the type name without
                        // "Primitive", so a BorderPrimitive shows as "Border".
                        if (!String.IsNullOrEmpty(elements[i].Name))
                            name = elements[i].Name;
                        else if (!String.IsNullOrEmpty(elements[i].Class))
                            name = elements[i].Class;
                        else
                            name = elements[i].GetType().Name.Replace("Primitive", "");

                        ToolStripMenuItem item = new ToolStripMenuItem(name);

                        // The element travels in Tag so selectedItemsMenu_Click can select it
                        // without another hit test.
                        item.Tag = elements[i];

                        item.Click += new EventHandler(selectedItemsMenu_Click);

                        cms.Items.Add(item);
                    }

                    RadControl control = previewControl as RadControl;
                    if (control != null)
                    {
                        Point p = control.PointToScreen(new Point(e.X, e.Y));
                        cms.Show(p);
                    }
                    else if (previewControl is RadFormControlBase || previewControl is RadFormControlBase)
                    {
                        Form form = previewControl as Form;
                        Point p = form.PointToScreen(new Point(e.X, e.Y));
                        cms.Show(p);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the element picked from the context menu, using the same steps and the same
        /// disableTreeSelect guard as a left click.
        /// </summary>
        private void selectedItemsMenu_Click(object sender, EventArgs e)
        {
            disableTreeSelect = true;

            selectedPreviewElement = (RadElement)((ToolStripMenuItem)sender).Tag;
            FindSelectedPreviewControl(selectedPreviewElement);
            RefreshPreviewControls();

            selectedStructureElement = FindElementWithPath(selectedPreviewElement);

            if (selectedStructureElement != null)
            {
                RadTreeNode[] nodes = treeView1.Nodes.Find(selectedStructureElement.GetHashCode().ToString(), true);

                if (nodes.Length > 0)
                {
                    treeView1.SelectedNode = nodes[0];
                }
            }
            else
                treeView1.SelectedNode = null;

            disableTreeSelect = false;
        }

        /// <summary>
        /// Clears the current selection and the editor panels so hover tracking resumes. The panels
        /// are cleared only after a style has been applied.
        /// </summary>
        private void previewPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (styleApplied)
            {
                previewControlToolTip.RemoveAll();

                if (this.radTabStrip1.Items.Count > 1)
                    // means it is no longer a "clean" object, so we may ask users to save the theme before closing
                    this.EditedStyleChanged();

                this.treeView1.SelectedNode = null;
                this.propertyGrid1.SelectedObject = null;
                this.radBreadCrumb1.Items.Clear();
                this.radTabStrip1.Items.Clear();

                if (this.controlStyleBuilderInfoList != null)
                {
                    // Each preview control is repainted so the selection wash is removed.
                    foreach (ControlStyleBuilderInfo info in this.controlStyleBuilderInfoList)
                    {
                        if (info.PreviewControl is RadControl ||
                            info.PreviewControl is RadFormControlBase)
                        {
                            ((Control)(object)info.PreviewControl).Invalidate();
                        }
                    }
                }

                RefreshSettings();
            }
            // These are reset even when no style was applied, which re-enables hover tracking in
            // previewControl_MouseMove.
            this.selectedPreviewElement = null;
            this.hoveredElement = null;
            this.selectedStructureElement = null;
        }

        /// <exclude/>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Restores the saved dock layout, prepares menus and panes, and starts loading the
        /// built-in themes in the background before hiding the splash form.
        /// </summary>
        void ThemeDesigner_Load(object sender, EventArgs e)
        {
            string path = Application.CommonAppDataPath + "\\docklayout.cfg";
            try
            {
                if (File.Exists(path))
                {
                    radDock1.LoadFromXml(path);

                    // Tool window 0 is the element tree and window 1 the settings panel. Their
                    // menu checks are cleared to match a hidden state read from the layout.
                    if (radDock1.DockWindows.ToolWindows[0].DockState == DockState.Hidden)// select tree
                    {
                        radMenuItem44.IsChecked = false;
                    }
                    if (radDock1.DockWindows.ToolWindows[1].DockState == DockState.Hidden) // Settings
                    {
                        radMenuItem45.IsChecked = false;
                    }
                }
            }
            catch
            {
                // if something is incorrect in the config file ignore this
            }

            if(!this.isInitialized)
            {
                this.ChangeContorlsEnabled(false);
            }
            this.BuildMenuWithLoadedTypesFromRadGridView();
            this.BuildMenuWithLoadedTypesFromRadScheduler();
            this.BuildMenuWithLoadedTypesFromRadControlsUI();

            DesignViewPane.AutoScroll = true;
            PreviewPane.AutoScroll = true;

            UpdateControlPositions();
            LoadPredefinedThemes();

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += delegate(object dowork, DoWorkEventArgs done) { LoadAllThemes(); };

            // BeginInvoke defers starting the worker until the form's Load message has finished.
            // LoadAllThemes then runs on a background thread.
            BeginInvoke(new MethodInvoker(backgroundWorker.RunWorkerAsync));

            this.splashForm.Hide();
        }

        /// <summary>
        /// Constructs each built-in theme object once per form instance. The flag is set before
        /// construction, so repeat calls return at once.
        /// </summary>
        private void LoadAllThemes()
        {
            if (themesLoaded)
                return;

            themesLoaded = true;
            DesertTheme desertTheme = new Telerik.WinControls.Themes.DesertTheme();
            AquaTheme aquaTheme = new Telerik.WinControls.Themes.AquaTheme();
            Office2007BlackTheme office2007BlackTheme = new Telerik.WinControls.Themes.Office2007BlackTheme();
            Office2007SilverTheme office2007SilverTheme = new Telerik.WinControls.Themes.Office2007SilverTheme();
            TelerikTheme telerikTheme = new Telerik.WinControls.Themes.TelerikTheme();
            VistaTheme vistaTheme = new Telerik.WinControls.Themes.VistaTheme();
            BreezeTheme breezeTheme = new Telerik.WinControls.Themes.BreezeTheme();
        }

        /// <summary>
        /// Adds one menu item per predefined theme name. All items share a handler that reads the
        /// item text.
        /// </summary>
        private void LoadPredefinedThemes()
        {
            for (int i = 0; i < predefinedThemes.Length; i++)
            {
                RadMenuItem menuItem = new RadMenuItem(predefinedThemes[i]);
                menuItem.Click += new EventHandler(predefinedThemeItem_Click);
                predefinedThemesMenuItem.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// Asks before discarding unsaved edits, then rebuilds the designer for the chosen theme
        /// name if designed control data exists. The modified flag is cleared even when no rebuild
        /// happens.
        /// </summary>
        private void predefinedThemeItem_Click(object sender, EventArgs e)
        {         
            if (themeModified)
            {
                if (MessageBox.Show("Changes not saved. Are you sure you want to reject them?", "Telerik Visual Style Builder", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return;
            }

            themeModified = false;

            RadMenuItemBase menuItem = sender as RadMenuItemBase;
            if (designedControlsData != null)
            {
                this.InitializeThemeDesignerForDesignerData(designedControlsData, menuItem.Text);
            }
        }

        private void ThemeDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (themeModified)
                if (MessageBox.Show("Changes not saved. Are you sure you want to exit?", "Telerik Visual Style Builder", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    e.Cancel = true;

            // The dock layout is saved on every closing attempt, including one the user cancels.
            radDock1.SaveToXml(Application.CommonAppDataPath + "\\docklayout.cfg");
        }

        private void ThemeDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            RestorePreviewControl();
        }

        /// <summary>
        /// Loads the grid for the selected tab unless tabs are being rebuilt. The grid is enabled
        /// only when the tab carries a Tag and is read-only otherwise; a null TabItem leaves it
        /// unchanged.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, Telerik.WinControls.UI.TabEventArgs args)
        {
            if (!this.buildingTabs && args.TabItem != null)
            {
                LoadPropertyGrid(this.radTabStrip1.SelectedTab as TabItem);
            }

            if (args.TabItem != null && args.TabItem.Tag != null)
            {
                this.propertyGrid1.Enabled = true;
            }
            else if (args.TabItem != null && args.TabItem.Tag == null)
            {
                this.propertyGrid1.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the preview selection, tabs, breadcrumbs and preview repaint in step with the
        /// tree.
        /// </summary>
        private void treeView1_Selected(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            ElementTreeNode node = this.treeView1.SelectedNode as ElementTreeNode;

            FindSelectedPreviewControl(node);

            if (node != null)
            {
                selectedStructureElement = node.Element;

                // When a preview click drove this selection, selectedPreviewElement is already set
                // and must not be overwritten.
                if (!disableTreeSelect)
                    selectedPreviewElement = SelectElement(previewControl, selectedStructureElement);
                BuildTabs();
                RefreshBreadCrumbs();

                RefreshPreviewControls();
            }
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Sub-properties of a composite value lack the builder descriptor. The change is
            // pushed through the nearest parent that has it, with the parent's whole new value.
            if (!(e.ChangedItem.PropertyDescriptor is RadStyleBuilderPropertyDescriptor))
            {
                GridItem parent = FindParentItem(e.ChangedItem);
                if (parent != null)
                {
                    RadStyleBuilderPropertyDescriptor descriptor = (RadStyleBuilderPropertyDescriptor)parent.PropertyDescriptor;
                    descriptor.SubPropertyValueChanged((ThemeDesignRadObject)propertyGrid1.SelectedObject, parent.Value);
                    themeModified = true;
                }
            }
            // Every edit marks the theme modified so later close, new-theme and predefined-theme
            // actions ask before discarding it.
            themeModified = true;
            EditedStyleChanged();
            RefreshSettings();
        }

        /// <summary>
        /// Opens the style relations dialog for the registration whose stylesheet is being edited.
        /// </summary>
        private void stylesheetRelationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentTheme == null)
                return;

            // With no stylesheet chosen, the first registration's stylesheet becomes current.
            if (this.currentStyle == null)
            {
                if (this.currentTheme.BuilderRegistrations == null)
                    return;

                if (this.currentTheme.BuilderRegistrations.Length == 0)
                    return;

                this.currentStyle = (XmlStyleSheet)(object)this.currentTheme.BuilderRegistrations[0].BuilderData;
            }

            XmlStyleBuilderRegistration foundReg = null;

            // The registration is matched by reference to the current stylesheet object.
            foreach (XmlStyleBuilderRegistration reg in this.currentTheme.BuilderRegistrations)
            {
                if (reg.BuilderData == this.currentStyle)
                {
                    foundReg = reg;
                    break;
                }
            }

            if (foundReg == null)
            {
                MessageBox.Show("Did not find any Stylesheet registration suitable for currently edited control.", "Telerik Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string mainElementName = null;

            // No break here, so the last info with this registration supplies the main element
            // class name.
            foreach (ControlStyleBuilderInfo info in this.controlStyleBuilderInfoList)
            {
                if (info.Registration == foundReg)
                {
                    mainElementName = info.MainElementClassName;
                }
            }

            if (String.IsNullOrEmpty(mainElementName))
                return;

            VisualStyleBuilder.Design.StyleRelationsForm rform = new VisualStyleBuilder.Design.StyleRelationsForm();

            // The dialog gets the builder's own theme so it looks like the main window.
            ThemeResolutionService.ApplyThemeToControlTree(rform, this.ThemeName);

            rform.StyleBuilderRegistration = foundReg;
            rform.MainElementClassName = mainElementName;

            rform.ShowDialog();
        }

        /// <summary>
        /// Removes the selected property's setting from the group on the selected tab, which
        /// returns the property to its unstyled value.
        /// </summary>
        private void menuItemReset_Click(object sender, EventArgs e)
        {
            XmlPropertySettingGroup group = this.radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;

            if (group == null)
            {
                return; // we are trying to reset a property we are unable to manipulate or control (i.e. not existing in the controlStyle)
            }
            // A parent of type Property means a sub-property is selected; only whole properties
            // are reset.
            if (propertyGrid1.SelectedGridItem.Parent.GridItemType == GridItemType.Property)
            {
                return;//we select sub-property
            }

            string name = propertyGrid1.SelectedGridItem.Label;

            XmlPropertySetting currentSetting = this.GetSetting(name);
            group.PropertySettings.Remove(currentSetting);

            this.EditedStyleChanged();
            this.RefreshSettings();
        }

        /// <summary>
        /// Makes the selected property animated and opens the animation dialog. A plain setting is
        /// swapped for an animated one carrying the same property and value.
        /// </summary>
        private void menuItemAnimate_Click(object sender, EventArgs e)
        {
            if (propertyGrid1.SelectedGridItem.Parent.GridItemType == GridItemType.Property)
            {
                return;
            }

            XmlPropertySettingGroup group = this.radTabStrip1.SelectedTab.Tag as XmlPropertySettingGroup;
            if (group == null)
                return;

            string name = propertyGrid1.SelectedGridItem.Label;
            RadProperty prop = selectedStructureElement.GetRegisteredRadProperty(name);

            XmlPropertySetting currentSetting = this.GetSetting(name);

            XmlAnimatedPropertySetting animation;

            XmlPropertySetting eraseMe = null;
            bool added = false;

            if (!(currentSetting is XmlAnimatedPropertySetting))
            {
                animation = new XmlAnimatedPropertySetting();

                if (currentSetting != null)
                {
                    animation.Property = currentSetting.Property;
                    animation.Value = currentSetting.Value;

                    eraseMe = currentSetting;
                    group.PropertySettings.Remove(currentSetting);
                }
                else
                    animation.Property = prop.FullName;

                // Defaults for a new animation: 50 ms interval, 5 frames, bounce.
                animation.Interval = 50;
                animation.NumFrames = 5;
                animation.AnimationType = RadAnimationType.Bounce;

                added = true;

                group.PropertySettings.Add(animation);
            }
            else
                animation = currentSetting as XmlAnimatedPropertySetting;

            // On cancel, a newly added animation is removed and any replaced plain setting is put
            // back, so the group ends as it was. An already animated setting is edited in place.
            if (!ShowAnimationDialog(prop, animation))
            {
                if (added)
                {
                    group.PropertySettings.Remove(animation);
                    if (eraseMe != null)
                    {
                        group.PropertySettings.Add(eraseMe);
                    }
                }
            }

            EditedStyleChanged();
        }

        /// <summary>
        /// Close still raises FormClosing, so unsaved changes are still confirmed there.
        /// </summary>
        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies the name box into the theme, requires a non-empty name, and then saves. It saves
        /// to the known file, or asks for one when none is set.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentTheme == null)
            {
                return;
            }

            if (this.currentTheme.ThemeName != this.tbThemeName.Text)
            {
                this.currentTheme.ThemeName = this.tbThemeName.Text;
            }

            if (this.currentTheme != null && string.IsNullOrEmpty(this.currentTheme.ThemeName))
            {
                MessageBox.Show("Enter a name for this theme", "Telerik Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                if (!string.IsNullOrEmpty(CurrentFileName))
                {
                    SaveThemeToFile();
                }
                else
                {
                    if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        this.CurrentFileName = this.saveFileDialog1.FileName;
                        SaveThemeToFile();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any save failure is shown with the full exception text instead of ending the
                // application.
                MessageBox.Show("Error saving theme document: " + ex.ToString(), "Telerik Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With the stored name empty, saveToolStripMenuItem_Click always takes the dialog path. If
        /// the user cancels, no file name remains.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentFileName = string.Empty;
            saveToolStripMenuItem_Click(sender, e);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A theme is opened only when a control is loaded into the designer.
            if (!this.IsAnyControlLoaded())
            {
                return;
            }
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                using (XmlReader reader = XmlReader.Create(this.openFileDialog1.FileName))
                {
                    XmlTheme theme = XmlTheme.LoadFromReader(reader);

                    // The file name is recorded before initialization, so a later Save writes back
                    // to this file.
                    this.CurrentFileName = this.openFileDialog1.FileName;
                    this.InitializeFromExistingTheme(theme);
                    this.InitializePreviewControls();

                    // Selecting the first node raises treeView1_Selected, which builds tabs and
                    // refreshes the preview for the loaded theme.
                    this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening theme document: " + ex.ToString(), "Telerik Visual Style Builder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// After confirmation, empties every registration's stylesheet and removes styles from the
        /// previews. The file name and theme name are kept.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("All existing styles will be cleared. Are you sure you want to continue? ", "Telerik Visual Style Builder", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                foreach (XmlStyleBuilderRegistration reg in this.currentTheme.BuilderRegistrations)
                {
                    XmlStyleSheet style = (XmlStyleSheet)(object)reg.BuilderData;
                    if (style != null)
                    {
                        style.PropertySettingGroups.Clear();
                    }
                }

                foreach (ControlStyleBuilderInfo info in controlStyleBuilderInfoList)
                {
                    if (info.PreviewControl != null)
                    {
                        // The dispatcher, when present, is told to drop the style for the preview
                        // root before the root's own Style is cleared.
                        if (info.StyleDispatcher != null)
                        {
                            info.StyleDispatcher.SetStyleByTargetElement(null, info.StylePreviewRoot);
                        }

                        info.StylePreviewRoot.Style = null;
                    }
                }

                // Reselecting the root node rebuilds the tabs against the now empty stylesheets.
                this.treeView1.SelectedNode = this.treeView1.Nodes[0];
                this.EditedStyleChanged();
            }
        }

        /// <summary>
        /// Opens the rule editor on a new empty group. The group joins the current stylesheet only
        /// if the editor returns true, and currentStyle must already be set.
        /// </summary>
        private void newStyleRuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StyleRuleEditorForm dlg = new StyleRuleEditorForm();

            ThemeResolutionService.ApplyThemeToControlTree(dlg, this.ThemeName);

            XmlPropertySettingGroup group = new XmlPropertySettingGroup();

            if (dlg.EditGroup(group))
            {
                this.currentStyle.PropertySettingGroups.Add(group);
            }
        }
    }
}
