/*
 * Exercises the designer's editing paths against a two-control theme that is written to a file and
 * opened through the file dialog. The helpers select an element as a user does, first the tree
 * node and then the element row. They build a property grid over the selected element the way the
 * detail cell does, and they reach private fields of the main form and of commands by reflection.
 * Saved reads each saved XML file back as short text lines. Each test changes the theme through
 * these paths, saves it or checks command availability, and compares the result with the expected
 * lines, colours or states.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Core;
using VisualStyleBuilder.Design;
using Xunit;

namespace Designer.Tests
{
    /// <summary>
    /// Editing a theme as a user does it: select an element in the control tree and the element
    /// list, change it in the property grid, add and remove states, reset and clear styles, copy and
    /// paste them, run the tree's context actions, undo and redo; each change is read back from the
    /// saved theme.
    /// </summary>
    public class EditTests
    {
        // A fill set for the button's normal state, and one for the repeat button's.
        private const string Theme =
            "<XmlTheme ThemeName=\"A\" ThemeVersion=\"2.0\"><BuilderRegistrations>" +
            "<XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\"><StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup{0}><Selectors><XmlVisualStateSelector VisualState=\"RadButtonElement\"><XmlTypeSelector ElementType=\"Telerik.WinControls.Primitives.FillPrimitive\" /></XmlVisualStateSelector></Selectors>" +
            "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.BackColor\" Value=\"Red\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet></XmlStyleBuilderRegistration>" +
            "<XmlStyleBuilderRegistration BuilderType=\"Telerik.WinControls.XmlStyleSheet\"><StylesheetRelations><RadStylesheetRelation RegistrationType=\"ElementTypeControlType\" ElementType=\"Telerik.WinControls.RootRadElement\" ControlType=\"Telerik.WinControls.UI.RadRepeatButton\" /></StylesheetRelations>" +
            "<XmlStyleSheet><PropertySettingGroups><XmlPropertySettingGroup><Selectors><XmlVisualStateSelector VisualState=\"RadRepeatButtonElement\"><XmlTypeSelector ElementType=\"Telerik.WinControls.Primitives.TextPrimitive\" /></XmlVisualStateSelector></Selectors>" +
            "<PropertySettings><XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.ForeColor\" Value=\"Navy\" /></PropertySettings></XmlPropertySettingGroup></PropertySettingGroups></XmlStyleSheet></XmlStyleBuilderRegistration>" +
            "</BuilderRegistrations>{1}</XmlTheme>";

        /// <summary>
        /// Theme has two placeholders. {0} takes a BasedOn attribute on the button's fill group and
        /// {1} takes a style repository. With no key both are empty. With a key, the fill group is
        /// based on a repository item of that key whose BackColor is Blue.
        /// </summary>
        private static DesignerSession Open(string repositoryKey = null)
        {
            DesignerSession s = new DesignerSession();
            string file = Path.Combine(s.Folder, "A.xml");
            File.WriteAllText(file, repositoryKey == null ? string.Format(Theme, "", "") : string.Format(Theme, " BasedOn=\"" + repositoryKey + "\"",
                "<StyleRepository><RepositoryItems><XmlRepositoryItem Key=\"" + repositoryKey + "\" DisplayName=\"Blue\" ItemType=\"Gradient\"><Settings>" +
                "<XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.BackColor\" Value=\"Blue\" /></Settings></XmlRepositoryItem></RepositoryItems></StyleRepository>"));
            DesignerSession.AnswerFileDialog(file);
            Assert.True(s.Run(CommandID.Open));
            return s;
        }

        /// <summary>
        /// The control tree is a private field of the main form, so it is read by reflection. The
        /// field name must match the form's own.
        /// </summary>
        private static RadTreeView ControlTree(DesignerSession s) =>
            (RadTreeView)typeof(VsbMainForm).GetField("controlStructureTreeView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.View);

        /// <summary>The tree node of the control's first item (e.g. RadButton › RadButtonElement).</summary>
        private static RadTreeNode ItemNode(DesignerSession s, string control) =>
            ControlTree(s).Nodes.Cast<RadTreeNode>().First(n => n.Text == control).Nodes[0];

        /// <summary>Clicks the item in the control tree and the element's row in the element list.</summary>
        private static void Select(DesignerSession s, string control, string element)
        {
            // Selecting a tree node refills the element list, so DoEvents runs before the list's
            // row is looked up.
            ControlTree(s).SelectedNode = ItemNode(s, control);
            Application.DoEvents();
            RadGridView list = s.View.ElementMetadataGrid;
            // Each row holds element metadata in its Content cell. The first row with that display
            // text becomes current, and GridItem later reads the resulting selection.
            list.CurrentRow = list.Rows.First(r => ((VsbElementMetadata)r.Cells["Content"].Value).DisplayText == element);
            Application.DoEvents();
        }

        /// <summary>
        /// The property grid of the selected element's detail row, made as its cell makes it; the
        /// named item is the grid's selected one.
        /// </summary>
        private static PropertyGridItem GridItem(DesignerSession s, string property, out PropertyGridContextMenu menu)
        {
            // The grid is built on the currently selected metadata, so Select must run first.
            VsbElementMetadata metadata = s.App.ViewSelection.SelectedElementMetadata;
            PropertyGridElement grid = new PropertyGridElement();
            // The menu is tied to this grid and this metadata, so its actions, such as Reset
            // Value, apply to this grid's selected item.
            menu = new PropertyGridContextMenu(grid, true) { Metadata = metadata };
            // PerformExecute yields the element the metadata designates. The grid then edits an
            // EditableObject wrapping that element together with its metadata.
            grid.PropertyTableElement.SelectedObject = new EditableObject(SelectElementCommand.PerformExecute(metadata).SelectedElement, metadata);
            // Items are found by name among the grid's item elements. First throws when there is
            // none, and that fails the test.
            PropertyGridItem item = grid.PropertyTableElement.ViewElement.Children.OfType<PropertyGridItemElementBase>()
                .Select(e => e.Data).OfType<PropertyGridItem>().First(i => i.Name == property);
            // Selecting the item makes it the target of the returned menu's actions.
            grid.PropertyTableElement.SelectedGridItem = item;
            return item;
        }

        /// <summary>
        /// Overload for callers that do not need the context menu.
        /// </summary>
        private static PropertyGridItem GridItem(DesignerSession s, string property) => GridItem(s, property, out _);

        /// <summary>Right-clicks the item's tree node; returns the context menu's entries.</summary>
        private static List<RadMenuItem> ContextMenu(DesignerSession s, RadTreeNode node)
        {
            // The command shows the tree's context menu for a node's tag. Its menu is a private
            // field, read back by reflection so that the entries can be listed and clicked.
            IVsbCommand command = s.App.CommandManager.GetCommand(CommandID.DisplayContextMenuForItem);
            Assert.True(command.Execute(node.Tag));
            RadContextMenu menu = (RadContextMenu)command.GetType().GetField("menu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            return menu.Items.OfType<RadMenuItem>().ToList();
        }

        /// <summary>
        /// What the theme files in the folder set: "State Element Property=Value" per setting,
        /// "State Element BasedOn=Key" per association and "Type Element" per style relation.
        /// </summary>
        private static List<string> Saved(DesignerSession s)
        {
            List<string> lines = new List<string>();
            // GetFiles without a search option reads only the session folder itself, not its
            // subfolders, and only files ending in .xml.
            foreach (string file in Directory.GetFiles(s.Folder, "*.xml"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement relation in doc.GetElementsByTagName("RadStylesheetRelation"))
                {
                    // Type names keep only their last dotted part. For example,
                    // Telerik.WinControls.RootRadElement becomes RootRadElement.
                    lines.Add(relation.GetAttribute("RegistrationType") + " " + relation.GetAttribute("ElementType").Split('.').Last());
                }

                foreach (XmlElement group in doc.GetElementsByTagName("XmlPropertySettingGroup"))
                {
                    // [0] takes the first selector of each kind and throws when a group lacks one.
                    // Every group in these themes has both kinds.
                    string selector = ((XmlElement)group.GetElementsByTagName("XmlVisualStateSelector")[0]).GetAttribute("VisualState") + " " +
                        ((XmlElement)group.GetElementsByTagName("XmlTypeSelector")[0]).GetAttribute("ElementType").Split('.').Last();
                    // An association line is written only when the group carries a BasedOn
                    // attribute.
                    if (group.HasAttribute("BasedOn"))
                    {
                        lines.Add(selector + " BasedOn=" + group.GetAttribute("BasedOn"));
                    }

                    foreach (XmlElement setting in group.GetElementsByTagName("XmlPropertySetting"))
                    {
                        // Only settings inside groups are listed; repository items sit outside the
                        // groups. The initial theme, for example, gives "RadButtonElement
                        // FillPrimitive BackColor=Red".
                        lines.Add(selector + " " + setting.GetAttribute("Property").Split('.').Last() + "=" + setting.GetAttribute("Value"));
                    }
                }
            }

            return lines;
        }

        [Fact]
        public void PropertyChangedInTheGridShowsInThePreviewAndTheSavedTheme()
        {
            using (DesignerSession s = Open())
            {
                Select(s, "RadButton", "FillPrimitive");
                // Setting Value on the grid item edits the property as a user's change would.
                GridItem(s, "BackColor").Value = Color.Blue;

                // The element edited is the preview control's own fill.
                RadObject fill = s.App.ViewSelection.SelectedElement;
                // The edited element belongs to the control shown in the preview, so the change
                // shows there.
                Assert.Same(s.App.ViewSelection.SelectedControlMetadata.GetDisplayControl(), ((RadElement)fill).ElementTree.Control);
                Assert.Equal(Color.Blue, fill.GetValue(VisualElement.BackColorProperty));
                Assert.True(s.Run(CommandID.Save));
                // Saved re-reads the file after Save. The new value replaces the old one rather
                // than sitting beside it.
                Assert.Contains("RadButtonElement FillPrimitive BackColor=Blue", Saved(s));
                Assert.DoesNotContain("RadButtonElement FillPrimitive BackColor=Red", Saved(s));
            }
        }

        [Fact]
        public void PropertyGridOfAnExpandedElementEditsThroughTheDesignerAfterADialog()
        {
            using (DesignerSession s = Open())
            {
                Select(s, "RadButton", "FillPrimitive");
                // Expanding the row creates the detail property grid as a child of the grid
                // control. Single fails when there is none or more than one.
                s.View.ElementMetadataGrid.CurrentRow.IsExpanded = true;
                Application.DoEvents();
                PropertyGrid grid = s.View.ElementMetadataGrid.GridControl.Controls.OfType<PropertyGrid>().Single();

                // A modal window enables the grid again as it closes, and the grid refreshes.
                DesignerSession.AnswerMessageBox(DialogResult.OK);
                // A modal window disables and then re-enables the grid. After it closes, the
                // grid's selected item must still use the designer's descriptor.
                s.App.ShowMessageBox("Shown", "Visual Style Builder", MessageBoxButtons.OK, RadMessageIcon.Info);
                Application.DoEvents();
                Assert.IsType<EditableObjectPropertyDescriptor>(grid.SelectedGridItem.PropertyDescriptor);
            }
        }

        [Fact]
        public void AddedStateIsStyledAndRemovingItTakesItsStyleOutOfTheSavedTheme()
        {
            using (DesignerSession s = Open())
            {
                Select(s, "RadButton", "FillPrimitive");
                // The answer picks the Pressed node under MouseOver, which makes the combined
                // state MouseOver.Pressed. It is queued before the states view's button opens the
                // dialog.
                DesignerSession.Answer<StateManagerView>(dialog =>
                {
                    RadTreeView states = dialog.Controls.OfType<RadTreeView>().First();
                    states.SelectedNode = states.Nodes[0].Nodes.Cast<RadTreeNode>().First(n => n.Text == "MouseOver").Nodes.Cast<RadTreeNode>().First(n => n.Text == "Pressed");
                    return DialogResult.OK;
                });
                Control statesView = s.View.ItemStatesView;
                // The first button in the states view opens the state manager.
                statesView.Controls.OfType<RadButton>().First().PerformClick();
                Application.DoEvents();
                RadGridView stateList = statesView.Controls.OfType<RadGridView>().First();
                Assert.Contains("RadButtonElement.MouseOver.Pressed", s.App.ViewModel.ItemStateList.States.Select(st => st.StateName));

                // Making the new state current retargets the property grid at that state, so the
                // Green BackColor goes to it.
                stateList.CurrentRow = stateList.Rows.First(r => ((ItemStateViewModel)r.DataBoundItem).StateName == "RadButtonElement.MouseOver.Pressed");
                Application.DoEvents();
                GridItem(s, "BackColor").Value = Color.Green;
                Assert.True(s.Run(CommandID.Save));
                Assert.Contains("RadButtonElement.MouseOver.Pressed FillPrimitive BackColor=Green", Saved(s));

                // Delete removes only a state that was added: the item's own states stay.
                stateList.CurrentRow = stateList.Rows.First(r => ((ItemStateViewModel)r.DataBoundItem).StateName == "RadButtonElement.MouseOver");
                Application.DoEvents();
                // The first Delete targets one of the item's own states and must leave it. The
                // second Delete removes the state that was added.
                stateList.GridBehavior.ProcessKey(new KeyEventArgs(Keys.Delete));
                stateList.CurrentRow = stateList.Rows.First(r => ((ItemStateViewModel)r.DataBoundItem).StateName == "RadButtonElement.MouseOver.Pressed");
                Application.DoEvents();
                stateList.GridBehavior.ProcessKey(new KeyEventArgs(Keys.Delete));
                Application.DoEvents();

                // Only the item's four own states remain, in this order.
                Assert.Equal(new[] { "RadButtonElement", "RadButtonElement.MouseOver", "RadButtonElement.Pressed", "RadButtonElement.Disabled" },
                    s.App.ViewModel.ItemStateList.States.Select(st => st.StateName));
                Assert.True(s.Run(CommandID.Save));
                Assert.DoesNotContain(Saved(s), line => line.StartsWith("RadButtonElement.MouseOver.Pressed"));
                // Removing the added state leaves the normal state's Red setting in place.
                Assert.Contains("RadButtonElement FillPrimitive BackColor=Red", Saved(s));
            }
        }

        [Fact]
        public void ResetItemAndControlStylesLeaveTheSavedTheme()
        {
            using (DesignerSession s = Open())
            {
                Select(s, "RadButton", "FillPrimitive");
                RadObject fill = s.App.ViewSelection.SelectedElement;
                // Reset Item Styles from the tree's context menu drops the button item's settings,
                // so the fill no longer shows Red.
                ContextMenu(s, ItemNode(s, "RadButton")).First(i => i.Text == "R&eset Item Styles").PerformClick();
                Application.DoEvents();
                Assert.NotEqual(Color.Red, fill.GetValue(VisualElement.BackColorProperty));

                // A reset is a change: Save takes it.
                Assert.True(s.Run(CommandID.Save));
                // Every line for the button element is gone, while the repeat button's line stays.
                Assert.DoesNotContain(Saved(s), line => line.StartsWith("RadButtonElement "));
                Assert.Contains("RadRepeatButtonElement TextPrimitive ForeColor=Navy", Saved(s));

                ControlTree(s).SelectedNode = ItemNode(s, "RadRepeatButton");
                Application.DoEvents();
                // Reset Control Styles is reached through the main form's private actions menu,
                // which acts on the selected tree node.
                RadMenuItem actions = (RadMenuItem)typeof(VsbMainForm).GetField("actionsMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.View);
                actions.Items.OfType<RadMenuItem>().First(i => i.Text == "Reset &Control Styles").PerformClick();
                Application.DoEvents();
                Assert.True(s.App.CommandManager.GetCommand(CommandID.Save).CanExecute(null));
                // After both resets no storage entries remain, yet Save is still offered because
                // the theme has changed.
                Assert.Empty(s.App.StorageManager.GetThemeStorageEntries());
            }
        }

        [Fact]
        public void ClearAllStylesAsksFirstAndEmptiesTheSavedTheme()
        {
            using (DesignerSession s = Open())
            {
                // Answering No cancels: the command returns false and the saved file keeps its
                // settings.
                DesignerSession.AnswerMessageBox(DialogResult.No);
                Assert.False(s.Run(CommandID.ClearControlsStyles));
                Assert.Contains("RadButtonElement FillPrimitive BackColor=Red", Saved(s));

                DesignerSession.AnswerMessageBox(DialogResult.Yes);
                Assert.True(s.Run(CommandID.ClearControlsStyles));
                // Once everything is cleared, there is nothing left to clear, so the command is
                // disabled.
                Assert.False(s.App.CommandManager.GetCommand(CommandID.ClearControlsStyles).CanExecute(null));
                Assert.True(s.Run(CommandID.Save));
                // No saved line carries a setting or an association. Relation lines have no '='
                // and may remain.
                Assert.DoesNotContain(Saved(s), line => line.Contains("="));
            }
        }

        [Fact]
        public void CopiedItemStylesArePastedOntoAnotherControl()
        {
            // The key names the repository item that the button's fill group is based on.
            using (DesignerSession s = Open("PasteBlue"))
            {
                VsbItemMetadata button = (VsbItemMetadata)ItemNode(s, "RadButton").Tag;
                VsbItemMetadata repeatButton = (VsbItemMetadata)ItemNode(s, "RadRepeatButton").Tag;

                // The element actions Copy and Paste run these commands on the metadata.
                Assert.False(s.App.CommandManager.GetCommand(CommandID.PasteStyles).CanExecute(repeatButton));
                Assert.True(s.Run(CommandID.CopyStyles, button));
                // Paste refuses control metadata even after a copy; it takes item metadata.
                Assert.False(s.App.CommandManager.GetCommand(CommandID.PasteStyles).CanExecute(button.ControlMetadata));
                Assert.True(s.Run(CommandID.PasteStyles, repeatButton));

                Assert.True(s.Run(CommandID.Save));
                // The fill group's association with the repository item is carried to the repeat
                // button, while the repeat button's own text setting stays.
                Assert.Contains("RadRepeatButtonElement FillPrimitive BasedOn=PasteBlue", Saved(s));
                Assert.Contains("RadRepeatButtonElement TextPrimitive ForeColor=Navy", Saved(s));
            }
        }

        [Fact]
        public void ContextMenuActionOfATreeItemShowsInTheSavedTheme()
        {
            using (DesignerSession s = Open())
            {
                RadTreeNode node = ItemNode(s, "RadButton");
                // The menu is shown twice so that the second listing can confirm its entries were
                // not added again.
                ContextMenu(s, node);
                List<RadMenuItem> menu = ContextMenu(s, node);

                // Shown again, the menu lists the item's actions once.
                Assert.Equal(new[] { "&Reuse Item Style on Other Controls", "&Define Custom Style for Item on This Control", "R&eset Item Styles" }, menu.Select(i => i.Text));
                // The first action starts unchecked. After a click, a fresh listing shows it
                // checked.
                Assert.False(menu[0].IsChecked);
                menu[0].PerformClick();
                Application.DoEvents();
                Assert.True(ContextMenu(s, node)[0].IsChecked);

                // Save As is answered OK so the theme is written. The relation line then shows the
                // item registered as reusable.
                DesignerSession.Answer<SaveThemeDialog>(dialog => DialogResult.OK);
                Assert.True(s.Run(CommandID.SaveAs));
                Assert.Contains("Reusable RadButtonElement", Saved(s));
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughPropertyEditsAndTheSavedThemeFollows()
        {
            using (DesignerSession s = Open())
            {
                Select(s, "RadButton", "FillPrimitive");
                RadObject fill = s.App.ViewSelection.SelectedElement;
                GridItem(s, "ForeColor").Value = Color.Green;
                GridItem(s, "BackColor").Value = Color.Blue;
                // A third call, made only to get the context menu bound to BackColor.
                GridItem(s, "BackColor", out PropertyGridContextMenu menu);
                menu.Items.OfType<RadMenuItem>().First(i => i.Text == "&Reset Value").PerformClick();
                // Reset Value removes the setting, so the fill shows Color.Empty.
                Assert.Equal(Color.Empty, fill.GetValue(VisualElement.BackColorProperty));

                // Undo puts back the removed setting, then the value it replaced, then removes the
                // setting that was new.
                Assert.True(s.Run(CommandID.Undo));
                Assert.Equal(Color.Blue, fill.GetValue(VisualElement.BackColorProperty));
                Assert.True(s.Run(CommandID.Undo));
                Assert.Equal(Color.Red, GridItem(s, "BackColor").Value);
                Assert.Equal(Color.Red, fill.GetValue(VisualElement.BackColorProperty));
                // The third Undo removes the new ForeColor setting. A fourth finds nothing to undo
                // and returns false.
                Assert.True(s.Run(CommandID.Undo));
                Assert.False(s.Run(CommandID.Undo));
                // Redo reapplies only the last undone step, the ForeColor edit. The save therefore
                // shows Green ForeColor alongside the original Red BackColor.
                Assert.True(s.Run(CommandID.Redo));

                Assert.True(s.Run(CommandID.Save));
                List<string> saved = Saved(s);
                Assert.Contains("RadButtonElement FillPrimitive ForeColor=Green", saved);
                Assert.Contains("RadButtonElement FillPrimitive BackColor=Red", saved);

                // A new edit drops what could be redone.
                GridItem(s, "BackColor").Value = Color.Yellow;
                Assert.False(s.Run(CommandID.Redo));
            }
        }

        [Fact]
        public void AnEditPastTheHistoryDepthDropsTheOldestStepAndThePreviousOneStillUndoes()
        {
            using (DesignerSession s = Open())
            {
                // The depth is set before any edit, so all three edits fall under the limit.
                s.App.HistoryService.Depth = 1;
                Select(s, "RadButton", "FillPrimitive");
                RadObject fill = s.App.ViewSelection.SelectedElement;
                GridItem(s, "ForeColor").Value = Color.Green;
                GridItem(s, "BackColor").Value = Color.Blue;
                GridItem(s, "BackColor").Value = Color.Yellow;

                // The history holds depth plus one steps: the two BackColor edits undo, the
                // ForeColor edit, the oldest, was dropped.
                Assert.True(s.Run(CommandID.Undo));
                Assert.Equal(Color.Blue, fill.GetValue(VisualElement.BackColorProperty));
                Assert.True(s.Run(CommandID.Undo));
                Assert.Equal(Color.Red, fill.GetValue(VisualElement.BackColorProperty));
                Assert.False(s.Run(CommandID.Undo));
                // ForeColor stays Green because its step was dropped from the history, not undone.
                Assert.Equal(Color.Green, fill.GetValue(VisualElement.ForeColorProperty));
            }
        }
    }
}
