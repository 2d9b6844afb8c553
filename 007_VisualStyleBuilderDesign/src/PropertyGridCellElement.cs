/*
 * Hosts a property grid inside a grid detail cell and fills it with the properties of the element
 * that the hierarchy row's bound data describes. The constructor uses propertyGrid, which is
 * assigned only in InitializeFields, so it depends on InitializeFields and CreateChildElements
 * having already run from the base constructor. Item formatting marks edited properties in bold
 * with an icon button, and a middle click toggles a property between its stored and default state.
 * Mouse down makes the owning master row current, and disposal detaches every handler that
 * CreateChildElements attached.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class PropertyGridCellElement : GridDetailViewCellElement
    {
        /// <summary>
        /// OnItemFormatting picks between these two fonts for each property item.
        /// </summary>
        private Font normalFont;
        private Font boldFont;
        private PropertyGridElement propertyGrid;

        public PropertyGridCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            // Column index 2 of the hierarchy row's DataRowView holds the metadata, and a direct
            // cast throws if that row is bound to anything else.
            var first = (Telerik.WinControls.Themes.VsbElementMetadata)((DataRowView)((GridViewRowInfo)this.HierarchyRow).DataBoundItem).Row[2];
            // Selects the element that the metadata describes, then wraps the selected element
            // with its metadata in an EditableObject so the grid edits it through
            // EditableObjectPropertyDescriptor.
            var selectContext = SelectElementCommand.PerformExecute(first);
            this.propertyGrid.PropertyTableElement.SelectedObject = (object)new EditableObject(selectContext.SelectedElement, first);
            (this.propertyGrid.PropertyTableElement.ContextMenu as PropertyGridContextMenu).Metadata = first;
            this.propertyGrid.ToolbarVisible = true;
            this.propertyGrid.SplitElement.HelpVisible = false;
            ((RadElement)this.ChildTableElement).Visibility = ElementVisibility.Hidden;
        }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            this.propertyGrid = new PropertyGridElement();
            // Both fonts copy the family and size of the cell's current font, so only the weight
            // differs between edited and plain items.
            this.normalFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Regular);
            this.boldFont = new Font(this.normalFont.FontFamily, this.normalFont.Size, FontStyle.Bold);
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            ((RadElement)this.propertyGrid).StretchHorizontally = true;
            // Caps the grid at eight item rows; for example, an ItemHeight of 24 gives a maximum
            // height of 192.
            var height = this.propertyGrid.PropertyTableElement.ItemHeight * 8;
            ((RadElement)this.propertyGrid).MaxSize = new Size(0, height);
            this.propertyGrid.PropertyTableElement.PropertySort = PropertySort.Alphabetical;
            this.propertyGrid.PropertyTableElement.ContextMenu = new PropertyGridContextMenu(this.propertyGrid, true);
            ((RadElement)this.propertyGrid.PropertyTableElement).MouseUp += new MouseEventHandler(this.PropertyTableElement_MouseUp);
            ((RadElement)this.propertyGrid.PropertyTableElement).MouseDown += new MouseEventHandler(this.PropertyTableElement_MouseDown);
            this.propertyGrid.PropertyTableElement.ItemFormatting += new PropertyGridItemFormattingEventHandler(this.PropertyTableElement_ItemFormatting);
            this.propertyGrid.PropertyTableElement.EditorInitialized += new PropertyGridItemEditorInitializedEventHandler(this.PropertyTableElement_EditorInitialized);
            this.propertyGrid.PropertyTableElement.ContextMenuOpening += new PropertyGridContextMenuOpeningEventHandler(this.PropertyTableElement_ContextMenuOpening);
            this.Children.Add((RadElement)this.propertyGrid);
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            ((RadElement)this.propertyGrid.PropertyTableElement).MouseUp -= new MouseEventHandler(this.PropertyTableElement_MouseUp);
            ((RadElement)this.propertyGrid.PropertyTableElement).MouseDown -= new MouseEventHandler(this.PropertyTableElement_MouseDown);
            this.propertyGrid.PropertyTableElement.ItemFormatting -= new PropertyGridItemFormattingEventHandler(this.PropertyTableElement_ItemFormatting);
            this.propertyGrid.PropertyTableElement.EditorInitialized -= new PropertyGridItemEditorInitializedEventHandler(this.PropertyTableElement_EditorInitialized);
            this.propertyGrid.PropertyTableElement.ContextMenuOpening -= new PropertyGridContextMenuOpeningEventHandler(this.PropertyTableElement_ContextMenuOpening);
        }

        public PropertyGridElement PropertyGrid
        {
            get
            {
                return this.propertyGrid;
            }
        }

        protected virtual void OnItemFormatting(PropertyGridItemFormattingEventArgs e)
        {
            PropertyGridItemElement visualElement = e.VisualElement as PropertyGridItemElement;
            if (visualElement == null)
                return;
            PropertyGridItem data = visualElement.Data as PropertyGridItem;
            // For Image properties the value cell shows the value's ToString text, and it is left
            // unchanged when the value is null.
            if (data.PropertyType == typeof(Image) || data.PropertyType.IsSubclassOf(typeof(Image)))
            {
                if (data.Value != null)
                    visualElement.ValueElement.Text = data.Value.ToString();
            }
            PropertyGridTextElement textElement = visualElement.TextElement as PropertyGridTextElement;
            EditableObjectPropertyDescriptor descriptor = data.PropertyDescriptor as EditableObjectPropertyDescriptor;
            if (descriptor != null)
            {
                // A non-null edited info marks the property as edited: its icon and tooltip go on
                // the value button and the row turns bold, and the return skips the reset below.
                var editedInfo = descriptor.GetItemEditedInfo();
                if (editedInfo != null)
                {
                    if (textElement != null)
                    {
                        textElement.PropertyValueButton.Image = editedInfo.Icon;
                        textElement.PropertyValueButton.ToolTipText = editedInfo.Tooltip;
                        textElement.PropertyValueButton.Visibility = ElementVisibility.Visible;
                    }
                    visualElement.Font = this.boldFont;
                    return;
                }
            }
            // Restores the defaults so that an element formatted earlier as edited does not keep
            // the visible button or the bold font.
            if (textElement != null)
                textElement.PropertyValueButton.Visibility = ElementVisibility.Collapsed;
            visualElement.Font = this.normalFont;
        }

        protected virtual void OnPropertyGridMouseUp(MouseEventArgs e)
        {
            // Only the middle button acts, and only on items backed by
            // EditableObjectPropertyDescriptor. If the owner element has a serialized value, the
            // value is reset on the view selection's current element. Otherwise the current value
            // is written back so that it becomes explicitly stored.
            if (e.Button == MouseButtons.Middle)
            {
                PropertyGridItemElement elementAt = this.propertyGrid.PropertyTableElement.GetElementAt(e.Location.X, e.Location.Y) as PropertyGridItemElement;
                if (elementAt == null)
                    return;
                EditableObjectPropertyDescriptor descriptor = ((PropertyGridItem)((PropertyGridItemElementBase)elementAt).Data).PropertyDescriptor as EditableObjectPropertyDescriptor;
                if (descriptor == null)
                    return;
                Telerik.WinControls.RadObject element = descriptor.Owner.Element;
                if (descriptor.ShouldSerializeValue((object)element))
                    descriptor.ResetValue((object)VSBApplication.Instance.ViewSelection.SelectedElement);
                else
                    descriptor.SetValue((object)element, descriptor.GetValue((object)element));
                // Signals a state change so formatting runs again and the bold marking follows the
                // new state.
                this.propertyGrid.PropertyTableElement.Update(PropertyGridTableElement.UpdateActions.StateChanged);
            }
        }

        private void PropertyTableElement_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnPropertyGridMouseUp(e);
        }

        private void PropertyTableElement_MouseDown(object sender, MouseEventArgs e)
        {
            // Skips cells that are not in a detail row with a parent, because the cast below needs
            // a GridViewDetailsRowInfo.
            if (this.RowInfo == null || this.RowInfo.Parent == null)
                return;
            // Clicking inside the embedded grid makes the master row that owns this detail row
            // current.
            this.GridControl.CurrentRow = (GridViewRowInfo)((GridViewDetailsRowInfo)this.RowInfo).Owner;
        }

        private void PropertyTableElement_ItemFormatting(object sender, PropertyGridItemFormattingEventArgs e)
        {
            this.OnItemFormatting(e);
        }

        private void PropertyTableElement_EditorInitialized(object sender, PropertyGridItemEditorInitializedEventArgs e)
        {
            // For text box editors, the inner RadTextBoxItem gets the back color of the text box
            // fill so its text area matches the fill.
            BaseInputEditor baseInputEditor = e.Editor as BaseInputEditor;
            if (baseInputEditor != null)
            {
                RadElement radElement = (RadElement)(baseInputEditor.EditorElement as RadItem);
                RadTextBoxItem descendant = radElement.FindDescendant<RadTextBoxItem>();
                RadTextBoxElement radTextBoxElement = radElement as RadTextBoxElement;
                if (descendant != null && radTextBoxElement != null)
                    ((VisualElement)descendant).BackColor = ((VisualElement)radTextBoxElement.Fill).BackColor;
            }
        }

        private void PropertyTableElement_ContextMenuOpening(object sender, PropertyGridContextMenuOpeningEventArgs e)
        {
            // The context menu takes the theme of this cell's element tree.
            e.Menu.ThemeName = this.ElementTree.ThemeName;
        }
    }
}
