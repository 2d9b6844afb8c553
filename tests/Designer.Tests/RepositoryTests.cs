/*
 * Drives the designer's repository panel end to end through DesignerSession, one fresh session per
 * test. OpenTheme writes a one-item theme into the session folder, opens it through File > Open,
 * then selects the RadButton's first node and its fill element row, so the panel lists the
 * gradient item Blue. Each dialog a click will show is queued first with DesignerSession.Answer;
 * its handler gets the dialog and returns the result. Tests then check the view model's keys, the
 * grid rows, and the text Save returns. Protected Control handlers are called by reflection to
 * stand in for mouse input and drops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Design;
using Xunit;
using static Designer.Tests.DesignerSession;

namespace Designer.Tests
{
    /// <summary>
    /// The repository jobs as a user does them in the designer: the repository panel's buttons, its
    /// item dialogs, a drop on the item states panel, Edit > Clear Repository, Undo and Redo; the
    /// result is read back from the saved theme files.
    /// </summary>
    public class RepositoryTests
    {
        // A theme with one gradient item, Blue.
        private const string Theme =
            "<XmlTheme ThemeName=\"A\" ThemeVersion=\"2.0\">" +
            "<StyleRepository><RepositoryItems><XmlRepositoryItem Key=\"Blue\" DisplayName=\"Blue\" ItemType=\"Gradient\"><Settings>" +
            "<XmlPropertySetting Property=\"Telerik.WinControls.VisualElement.BackColor\" Value=\"Blue\" /></Settings></XmlRepositoryItem></RepositoryItems></StyleRepository>" +
            "</XmlTheme>";

        /// <summary>
        /// First throws if no RadButton under the panel has exactly this text, mnemonic ampersand
        /// included (for example "&amp;Ok"). DoEvents lets anything the click posts to the message
        /// loop run before the caller checks state.
        /// </summary>
        private static void Click(Control panel, string text)
        {
            Descendants(panel).OfType<RadButton>().First(b => b.Text == text).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Opens the theme file as File > Open does, and picks the button's fill element.</summary>
        private static DesignerSession OpenTheme()
        {
            // The designer's theme lives as long as the process; each test starts with none.
            ThemeRepository.Remove("VSB_Preview_Theme");
            // The theme file goes in the session's own folder, and AnswerFileDialog supplies its
            // path to the file dialog that Open shows.
            DesignerSession s = new DesignerSession();
            string file = Path.Combine(s.Folder, "A.xml");
            File.WriteAllText(file, Theme);
            DesignerSession.AnswerFileDialog(file);
            s.Run(CommandID.Open);
            // Takes the first tree view in the window. Selecting the RadButton node's first child
            // fills the element grid, and DoEvents lets that selection be handled before the grid
            // is read.
            RadTreeNode button = Descendants(s.View).OfType<RadTreeView>().First().Nodes.First(n => n.Text == "RadButton");
            button.Nodes[0].Selected = true;
            Application.DoEvents();
            // The row whose Content holds a FillPrimitive is made current. Blue, a gradient item,
            // is listed for this element; RepositoryListShowsTheItemTypesOfTheSelectedElement
            // shows a border element lists none.
            s.View.ElementMetadataGrid.CurrentRow = s.View.ElementMetadataGrid.Rows.First(r => ((VsbElementMetadata)r.Cells["Content"].Value).Element is FillPrimitive);
            Application.DoEvents();
            return s;
        }

        /// <summary>
        /// The panel's first RadGridView; tests use both its own rows and the Rows of its hosted
        /// GridControl.
        /// </summary>
        private static RadGridView RepositoryGrid(DesignerSession s) => Descendants(s.View.RepositoryView).OfType<RadGridView>().First();

        /// <summary>
        /// Reads the view model, not the grid, so the order is the model's. After an undone delete
        /// the item comes back last, as in ["GradientItem", "Blue"].
        /// </summary>
        private static List<string> Keys(DesignerSession s) => s.App.ViewModel.Repository.Select(r => r.Key).ToList();

        private static void SelectItem(DesignerSession s, string key)
        {
            RadGridView grid = RepositoryGrid(s);
            // The row is matched by its bound item's key. Making it current is what the panel's
            // Edit..., Delete and Usages... buttons act on.
            grid.CurrentRow = grid.Rows.First(r => ((RepositoryItemViewModelBase)r.DataBoundItem).Key == key);
            Application.DoEvents();
        }

        /// <summary>Sets a property in the item dialog's grid, as its value editor does.</summary>
        private static void SetInGrid(EditRepositoryItemDialog dialog, string property, object value)
        {
            // The property is looked up among the element children of the grid's view, so only a
            // property that currently has a row element there can be set.
            RadPropertyGrid grid = Descendants(dialog).OfType<RadPropertyGrid>().First();
            grid.PropertyGridElement.PropertyTableElement.ViewElement.Children.Cast<PropertyGridItemElementBase>()
                .Select(e => e.Data).OfType<PropertyGridItem>().First(i => i.Name == property).Value = value;
        }

        /// <summary>
        /// Drops the repository item on the state's row of the item states panel, as the panel's
        /// hosted view takes a drop.
        /// </summary>
        private static void DropOnState(DesignerSession s, string key, string state)
        {
            // Refresh and DoEvents make sure the state rows have laid-out elements before
            // GetRowElement reads their bounds.
            RadGridView states = Descendants(s.View.ItemStatesView).OfType<RadGridView>().First();
            states.Refresh();
            Application.DoEvents();
            GridViewRowInfo row = states.Rows.First(r => ((ItemStateViewModel)r.DataBoundItem).StateName == state);
            Rectangle bounds = states.TableElement.GetRowElement(row).ControlBoundingRectangle;
            // The point is 5 pixels inside the row's top-left corner, converted to screen
            // coordinates, which is what DragEventArgs carries.
            Point point = states.PointToScreen(new Point(bounds.X + 5, bounds.Y + 5));
            object item = s.App.ViewModel.RepositoryBindingList.First(i => i.Key == key);
            // The binding-list item itself is the dragged data, and Link is both the allowed and
            // the current effect.
            DragEventArgs drop = new DragEventArgs(new DataObject(item), 0, point.X, point.Y, DragDropEffects.Link, DragDropEffects.Link);
            // OnDragDrop is protected, so it is invoked by reflection on the hosted GridControl;
            // no drag loop runs.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(states.GridControl, new object[] { drop });
            Application.DoEvents();
        }

        /// <summary>File > Save; returns the saved files' text (repository file first).</summary>
        private static string Save(DesignerSession s)
        {
            // Save must report success, or the folder read below may hold no new files.
            Assert.True(s.Run(CommandID.Save));
            string folder = s.App.StorageManager.LastFolder;
            string repository = Path.Combine(folder, "A_Repository.xml");
            // An empty string stands in when no repository file was written. Every other .xml file
            // is appended, except any whose name ends in "A.xml". Tests only use Contains, so the
            // order of the appended files does not matter.
            return (File.Exists(repository) ? File.ReadAllText(repository) : "") +
                string.Concat(Directory.GetFiles(folder, "*.xml").Where(f => f != repository && !f.EndsWith("A.xml")).Select(File.ReadAllText));
        }

        [Fact]
        public void AddedItemIsSavedInTheRepositoryFile()
        {
            using (DesignerSession s = OpenTheme())
            {
                // Both answers are queued before the click: the type dialog's default type is
                // accepted, and the edit dialog gets BackColor Red before Ok. The handler returns
                // the DialogResult that Ok set.
                DesignerSession.Answer<RepositoryItemTypeDialog>(d => DialogResult.OK);
                DesignerSession.Answer<EditRepositoryItemDialog>(d =>
                {
                    SetInGrid(d, "BackColor", Color.Red);
                    Click(d, "&Ok");
                    return d.DialogResult;
                });
                Click(s.View.RepositoryView, "New...");

                // The new item takes the default key GradientItem and is appended after Blue.
                Assert.Equal(new[] { "Blue", "GradientItem" }, Keys(s));
                string saved = Save(s);
                Assert.Contains("Key=\"GradientItem\"", saved);
                Assert.Contains("ItemType=\"Gradient\"", saved);
                Assert.Contains("Value=\"Red\"", saved);
            }
        }

        [Fact]
        public void EditedItemIsSavedWithItsNewValue()
        {
            using (DesignerSession s = OpenTheme())
            {
                SelectItem(s, "Blue");
                DesignerSession.Answer<EditRepositoryItemDialog>(d =>
                {
                    SetInGrid(d, "BackColor", Color.Green);
                    Click(d, "&Ok");
                    return d.DialogResult;
                });
                Click(s.View.RepositoryView, "Edit...");

                string saved = Save(s);
                Assert.Contains("Value=\"Green\"", saved);
                // Green must replace the old value, not sit next to it.
                Assert.DoesNotContain("Value=\"Blue\"", saved);
            }
        }

        [Fact]
        public void RemovedItemIsLeftOutOfTheSavedRepository()
        {
            using (DesignerSession s = OpenTheme())
            {
                // Dropping first gives Blue a use, so deleting it must also drop the state's
                // reference. Hence "Blue" must be absent from the whole saved text, BasedOn
                // included.
                DropOnState(s, "Blue", "RadButtonElement.MouseOver");
                SelectItem(s, "Blue");
                DesignerSession.Answer<DeleteRepositoryItemDialog>(d => DialogResult.OK);
                Click(s.View.RepositoryView, "Delete");

                Assert.Empty(Keys(s));
                Assert.DoesNotContain("Blue", Save(s));
            }
        }

        [Fact]
        public void ClickedRowIsDeletedRightAfterNew()
        {
            using (DesignerSession s = OpenTheme())
            {
                DesignerSession.Answer<RepositoryItemTypeDialog>(d => DialogResult.OK);
                DesignerSession.Answer<EditRepositoryItemDialog>(d => { Click(d, "&Ok"); return d.DialogResult; });
                Click(s.View.RepositoryView, "New...");

                // The user clicks the row the view still shows as current.
                DataGridView view = RepositoryGrid(s).GridControl;
                // Column 0 of the row the DataGridView still shows as current after New... The
                // mouse coordinates are relative to that control.
                Rectangle cell = view.GetCellDisplayRectangle(0, view.CurrentCell.RowIndex, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
                // Down then up on the same point, through the protected handlers. Delete is then
                // expected to remove Blue, the clicked row, and keep GradientItem.
                foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { click });
                DesignerSession.Answer<DeleteRepositoryItemDialog>(d => DialogResult.OK);
                Click(s.View.RepositoryView, "Delete");

                Assert.Equal(new[] { "GradientItem" }, Keys(s));
            }
        }

        [Fact]
        public void RepositoryListShowsTheItemTypesOfTheSelectedElement()
        {
            using (DesignerSession s = OpenTheme())
            {
                // Blue is a gradient item, and with a border element selected the grid is expected
                // to show no rows at all.
                s.View.ElementMetadataGrid.CurrentRow = s.View.ElementMetadataGrid.Rows.First(r => ((VsbElementMetadata)r.Cells["Content"].Value).Element is BorderPrimitive);
                Application.DoEvents();

                Assert.Empty(RepositoryGrid(s).GridControl.Rows);
            }
        }

        [Fact]
        public void ClearRepositoryEmptiesTheSavedRepository()
        {
            using (DesignerSession s = OpenTheme())
            {
                DesignerSession.Answer<ClearRepositoryDialog>(d => DialogResult.OK);
                // The confirmation is answered OK in advance. Model keys, grid rows and the saved
                // text are then all checked for the clear.
                s.Run(CommandID.ClearRepository);

                Assert.Empty(Keys(s));
                Assert.Empty(RepositoryGrid(s).Rows);
                Assert.DoesNotContain("Blue", Save(s));
            }
        }

        [Fact]
        public void ItemDroppedOnAStateIsSavedAsThatStatesBase()
        {
            using (DesignerSession s = OpenTheme())
            {
                DropOnState(s, "Blue", "RadButtonElement.MouseOver");

                // The drop also makes the dropped-on state the selected state.
                Assert.Equal("RadButtonElement.MouseOver", s.App.ViewSelection.SelectedState.StateName);
                string saved = Save(s);
                // BasedOn="Blue" shows the association was written out.
                Assert.Contains("BasedOn=\"Blue\"", saved);
                Assert.Contains("MouseOver", saved);
            }
        }

        [Fact]
        public void FindUsagesListsTheStatesBasedOnTheItem()
        {
            using (DesignerSession s = OpenTheme())
            {
                DropOnState(s, "Blue", "RadButtonElement.MouseOver");
                SelectItem(s, "Blue");
                List<string> usages = null;
                // The answer applies to a RadForm, the usages window. Every node in its first tree
                // is collected depth-first via Flatten before the window is closed with OK.
                DesignerSession.Answer<RadForm>(form =>
                {
                    usages = Descendants(form).OfType<RadTreeView>().First().Nodes.SelectMany(Flatten).Select(n => n.Text).ToList();
                    return DialogResult.OK;
                });
                Click(s.View.RepositoryView, "Usages...");

                // The usage is listed as a FillPrimitive node naming the state, with RadButton as
                // a node too.
                Assert.Contains(usages, u => u.StartsWith("FillPrimitive(State=") && u.Contains("MouseOver"));
                Assert.Contains("RadButton", usages);
            }
        }

        /// <summary>
        /// Joins the keys the selection's styles are based on. With no styles for the selection,
        /// the null goes to an empty array and gives "". After dropping Blue it gives "Blue".
        /// </summary>
        private static string BasedOn(DesignerSession s) =>
            string.Join(",", StylesheetHelper.Instance.GetSelectionStyles(s.App.ViewSelection)?.GetBasedOnRepositoryItems() ?? new string[0]);

        [Fact]
        public void UndoAndRedoOfAddRemoveAndAssociate()
        {
            using (DesignerSession s = OpenTheme())
            {
                DesignerSession.Answer<RepositoryItemTypeDialog>(d => DialogResult.OK);
                DesignerSession.Answer<EditRepositoryItemDialog>(d => { Click(d, "&Ok"); return d.DialogResult; });
                Click(s.View.RepositoryView, "New...");
                // Undo must report it ran. It removes both the item from the model and the row
                // from the grid.
                Assert.True(s.Run(CommandID.Undo));
                Assert.Equal(new[] { "Blue" }, Keys(s));
                Assert.Single(RepositoryGrid(s).Rows);
                Assert.True(s.Run(CommandID.Redo));
                Assert.Equal(new[] { "Blue", "GradientItem" }, Keys(s));

                DropOnState(s, "Blue", "RadButtonElement.MouseOver");
                // The association is undoable on its own, separate from adding and removing items.
                Assert.Equal("Blue", BasedOn(s));
                Assert.True(s.Run(CommandID.Undo));
                Assert.Equal("", BasedOn(s));
                Assert.True(s.Run(CommandID.Redo));
                Assert.Equal("Blue", BasedOn(s));

                SelectItem(s, "Blue");
                DesignerSession.Answer<DeleteRepositoryItemDialog>(d => DialogResult.OK);
                Click(s.View.RepositoryView, "Delete");
                // Deleting Blue also removes the state's association with it.
                Assert.Equal("", BasedOn(s));
                Assert.True(s.Run(CommandID.Undo));
                // The undone delete puts Blue back after GradientItem and restores the
                // association, as the saved BasedOn shows.
                Assert.Equal(new[] { "GradientItem", "Blue" }, Keys(s));
                Assert.Contains("BasedOn=\"Blue\"", Save(s));
                Assert.True(s.Run(CommandID.Redo));
                Assert.Equal(new[] { "GradientItem" }, Keys(s));

                // Clearing the repository is not undone: it empties the history.
                DesignerSession.Answer<ClearRepositoryDialog>(d => DialogResult.OK);
                s.Run(CommandID.ClearRepository);
                // Undo returns false because the history is empty.
                Assert.False(s.Run(CommandID.Undo));
                Assert.Empty(Keys(s));
            }
        }

        [Fact]
        public void CancelledItemDialogLeavesTheItemAndThemeUnchanged()
        {
            using (DesignerSession s = OpenTheme())
            {
                // Cleared after open, so any change the cancelled dialog makes would show up as a
                // modified theme.
                s.App.StorageManager.ThemeModified = false;
                SelectItem(s, "Blue");
                DesignerSession.Answer<EditRepositoryItemDialog>(d =>
                {
                    SetInGrid(d, "BackColor", Color.Green);
                    Click(d, "&Cancel");
                    return d.DialogResult;
                });
                Click(s.View.RepositoryView, "Edit...");

                // The theme has one item with one setting, so Single holds only if Cancel neither
                // added nor replaced anything.
                Assert.Equal(Color.Blue, s.App.ViewModel.Repository.Single().Settings.Single().Value);
                Assert.False(s.App.StorageManager.ThemeModified);
            }
        }

        [Fact]
        public void NewItemWithATakenKeyIsRefusedWithAMessage()
        {
            using (DesignerSession s = OpenTheme())
            {
                Func<string> message = null;
                DesignerSession.Answer<RepositoryItemTypeDialog>(d => DialogResult.OK);
                DesignerSession.Answer<EditRepositoryItemDialog>(d =>
                {
                    // The key box is found by its default text GradientItem and given the taken
                    // key Blue.
                    Descendants(d).OfType<RadTextBox>().First(t => t.Text == "GradientItem").Text = "Blue";
                    // AnswerMessageBox returns a function that yields the shown message text, read
                    // after the dialog work is done.
                    message = DesignerSession.AnswerMessageBox(DialogResult.OK);
                    Click(d, "&Ok");
                    // The dialog stays open after the refused Ok; Cancel then closes it and
                    // nothing is added.
                    Assert.True(d.Visible);
                    Click(d, "&Cancel");
                    return d.DialogResult;
                });
                Click(s.View.RepositoryView, "New...");

                Assert.Contains("same key already exists", message());
                Assert.Equal(new[] { "Blue" }, Keys(s));
            }
        }

        [Fact]
        public void TypePickedInTheTypeDialogIsTheTypeMade()
        {
            using (DesignerSession s = OpenTheme())
            {
                // The layout panel takes every item type; the dialog turns on several radios in turn.
                s.View.ElementMetadataGrid.CurrentRow = s.View.ElementMetadataGrid.Rows.First(r => ((VsbElementMetadata)r.Cells["Content"].Value).Element is Telerik.WinControls.Layouts.ImageAndTextLayoutPanel);
                Application.DoEvents();
                DesignerSession.Answer<RepositoryItemTypeDialog>(d =>
                {
                    RadRadioButton border = Descendants(d).OfType<RadRadioButton>().First(r => (string)r.Tag == "Border");
                    // OnMouseClick is protected and is called by reflection on the radio tagged
                    // "Border". The coordinates 2,2 lie inside the radio.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(border, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                    Click(d, "Create");
                    return d.DialogResult;
                });
                DesignerSession.Answer<EditRepositoryItemDialog>(d => { Click(d, "&Ok"); return d.DialogResult; });
                Click(s.View.RepositoryView, "New...");

                // The new key follows the picked type, BorderItem, and the item is appended at
                // index 1.
                Assert.Equal(new[] { "Blue", "BorderItem" }, Keys(s));
                Assert.Equal("Border", s.App.ViewModel.Repository[1].ItemType);
            }
        }

        /// <summary>
        /// Pre-order: each node, then its subtrees in order.
        /// </summary>
        private static IEnumerable<RadTreeNode> Flatten(RadTreeNode node) => new[] { node }.Concat(node.Nodes.SelectMany(Flatten));
    }
}
