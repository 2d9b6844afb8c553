/*
 * Edits a working copy of one style repository item, then either writes it back to the original or
 * adds it as a new item. The full constructor clones the item's settings and picks the single
 * editor page whose RepositoryType matches the item. It hides the other pages and puts that
 * editor's EditableObject into the property grid. Grid edits come back as RepositoryItemEdited
 * messages through IVsbMessageListener and are applied to the message's StyleRepository. The
 * Animate check box moves settings between plain and animated form. While the lock setting is on,
 * the key and display-name boxes mirror each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{

    public partial class EditRepositoryItemDialog : RadForm, IVsbMessageListener
    {
        #region Fields

        /// <summary>
        /// True from the start of construction until the full constructor has set its initial
        /// state. It stops cbAnimate_ToggleStateChanged from converting settings while the check
        /// box is first set.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Built from the form's font. OnItemFormatting uses it for rows with no edited info and
        /// boldFont for rows that report some.
        /// </summary>
        private Font normalFont;
        private Font boldFont;
        private ThemeViewModel theme;
        /// <summary>
        /// The working copy every edit goes to. The original item's settings are replaced by these
        /// only when OK succeeds.
        /// </summary>
        private StyleRepository clonedItem;
        private PropertyGridContextMenu contextMenu;
        /// <summary>
        /// Set by UpdateActiveEditor to the page editor matching the item type. Later handlers use
        /// it without a null check, so one page must match.
        /// </summary>
        private VisualElementEditorBase activeEditor;
        private RepositoryItemViewModelBase itemToEdit;

        #endregion

        #region Ctor

        public EditRepositoryItemDialog()
        {
            // Set before InitializeComponent so that no handler fired while the controls are built
            // does any conversion.
            this.loading = true;
            this.InitializeComponent();

            //Ensure tabs are present in item selection combo box
            RadPageViewStripElement pageStrip = this.tabStripProperties.ViewElement as RadPageViewStripElement;
            // The view element is a strip only in strip view mode, so the cast can yield null.
            if (pageStrip != null)
            {
                pageStrip.StripButtons = StripViewButtons.All;
                pageStrip.ContentArea.Padding = new Padding(0);
            }

            // Both text handlers write to clonedItem, so text may only be assigned after the full
            // constructor has created the clone.
            this.tbItemDisplayText.TextChanged += this.OnTextBoxDisplayText_TextChanged;
            this.tbItemKey.TextChanged += this.OnTextBoxKey_TextChanged;

            // Enter runs btnOk_Click, which closes the dialog only if validation passes. Escape
            // closes it with Cancel.
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
        }

        /// <summary>
        /// With createNew true, the Save As New button is hidden, since the item being edited is
        /// itself the new one.
        /// </summary>
        public EditRepositoryItemDialog(ThemeViewModel theme, RepositoryItemViewModelBase itemToEdit, bool createNew)
            : this()
        {
            this.normalFont = new Font(Font.FontFamily, Font.Size, FontStyle.Regular);
            this.boldFont = new Font(this.normalFont.FontFamily, this.normalFont.Size, FontStyle.Bold);

            this.btnSaveAsNew.Visible = !createNew;

            this.theme = theme;
            this.itemToEdit = itemToEdit;
            // Must come before the text assignments below, whose TextChanged handlers write Key
            // and Name into the clone.
            this.clonedItem = this.CloneRepositoryItem(itemToEdit.RepositoryItem);

            // With the lock setting on, each assignment is mirrored into the other box by the
            // handlers. The display name set second therefore ends up in both boxes and also in
            // the clone's Key.
            this.tbItemKey.Text = itemToEdit.Key;
            this.tbItemDisplayText.Text = itemToEdit.ItemDisplayName;
            // Sets the initial check state from the clone. loading is still true, so no conversion
            // runs here.
            this.cbAnimate.ToggleState = this.SetIsAnimated();

            // cbLockItemNameAndKey_ToggleStateChanged has no loading guard. Here it only writes
            // the same value back to the settings and, when switching to On, copies the key into
            // the display name.
            if (VSBApplication.Instance.Settings.LockItemNameAndKey)
            {
                this.cbLockItemNameAndKey.ToggleState = ToggleState.On;
            }
            else
            {
                this.cbLockItemNameAndKey.ToggleState = ToggleState.Off;
            }

            // Needs the clone, because the chosen editor is initialized with both the original and
            // the copy.
            this.UpdateActiveEditor();
            this.InitializeContextMenu();
            // Cleared before the createNew branch, so turning Animate off there does run
            // ToggleAnimation when the state actually changes. This turns any animated settings
            // back into plain ones.
            this.loading = false;

            if (createNew)
            {
                this.cbAnimate.ToggleState = ToggleState.Off;
                this.Text = "New Repository Item";
            }

            this.editedItemPropertyGrid.PropertyValueChanged += new PropertyGridItemValueChangedEventHandler(this.editedItemPropertyGrid_PropertyValueChanged);
            this.editedItemPropertyGrid.ItemFormatting += this.editedItemPropertyGrid_ItemFormatting;
            this.editedItemPropertyGrid.MouseUp += this.editedItemPropertyGrid_MouseUp;
            this.editedItemPropertyGrid.ContextMenuOpening += this.editedItemPropertyGrid_ContextMenuOpening;

            this.editedItemPropertyGrid.EditorInitialized += editedItemPropertyGrid_EditorInitialized;

            // The grid's descriptors report each edit of the copy as a message, heard while the
            // dialog is open.
            VSBApplication.Instance.AddMessageListener(DesignerMessages.RepositoryItemEdited, this);
            // Pairs with the line above so that a closed dialog no longer receives edit messages.
            this.FormClosed += (sender, e) => VSBApplication.Instance.RemoveMessageListener(DesignerMessages.RepositoryItemEdited, this);
        }

        void IVsbMessageListener.ProcessMessage(VsbMessage message)
        {
            // Only RepositoryItemEdited is registered for this listener, so the data cast matches
            // it.
            this.OnRepositoryItemEdited((RepositoryItemEditedMessageData)message.Data);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// On a failed validation DialogResult stays unset and the dialog stays open. On success
        /// the key is renamed through the stylesheet helper only if it changed. The original's
        /// settings are then cleared and replaced with the clone's.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.ValidateRepositoryItem(this.itemToEdit.RepositoryItem, this.clonedItem))
            {
                if (this.itemToEdit.Key != this.tbItemKey.Text)
                {
                    StylesheetHelper.Instance.ChangeRepositoryItemKey(VSBApplication.Instance, this.itemToEdit.RepositoryItem, this.tbItemKey.Text);
                }

                // Runs again even if the check box already converted the settings. Both
                // conversions leave settings that are already in the target form untouched, so
                // repeating them changes nothing.
                this.ToggleAnimation();
                this.itemToEdit.ItemDisplayName = this.tbItemDisplayText.Text;
                this.itemToEdit.RepositoryItem.Settings.Clear();
                this.itemToEdit.ItemSettings = this.clonedItem.Settings;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Validation passes null as the original, so the key must differ from every existing
        /// item's key. The clone becomes a new model that is added through a one-entry batch.
        /// </summary>
        private void btnSaveAsNew_Click(object sender, EventArgs e)
        {
            if (this.ValidateRepositoryItem(null, this.clonedItem))
            {
                this.ToggleAnimation();

                RepositoryItemViewModelBase model = RepositoryItemViewModelFactory.CreateRepositoryItemModel(this.clonedItem);
                AddRemoveRepositoryItemBatchCommandContext batchContext = new AddRemoveRepositoryItemBatchCommandContext(new AddRemoveRepositoryItemCommandContext[]{
                    new AddRemoveRepositoryItemCommandContext(model, true, null)
                });
                VsbHistoryAction historyAction = new AddRepositoryHistoryAction(new VsbMessage(VsbMessageKeys.BatchRepositoryItemAdded, batchContext, this));

                // Recorded in history first, and then the same message is dispatched to perform
                // the add.
                VSBApplication.Instance.HistoryService.RecordAction(historyAction);
                VSBApplication.Instance.DispatchMessage(historyAction.Message);

                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// A comma only shows an error; the text still reaches the clone. SetError with an empty
        /// string clears the error icon.
        /// </summary>
        private void OnTextBoxKey_TextChanged(object sender, EventArgs e)
        {
            if (this.tbItemKey.Text.Contains(","))
            {
                this.errorProvider1.SetError(this.tbItemKey, "Commas are not allowed in repository item key.");
            }
            else
            {
                this.errorProvider1.SetError(this.tbItemKey, string.Empty);
            }

            if (VSBApplication.Instance.Settings.LockItemNameAndKey)
            {
                // The display handler writes the same text back to this box. The text does not
                // change, so the mirroring stops after one round.
                this.tbItemDisplayText.Text = this.tbItemKey.Text;
            }

            this.clonedItem.Key = this.tbItemKey.Text;
        }

        /// <summary>
        /// An input editor's inner text box takes its container's fill colour, so the editor shows
        /// one background.
        /// </summary>
        private void editedItemPropertyGrid_EditorInitialized(object sender, PropertyGridItemEditorInitializedEventArgs e)
        {
            BaseInputEditor inputEditor = e.Editor as BaseInputEditor;
            RadTextBoxElement textBoxElement = inputEditor != null ? inputEditor.EditorElement as RadTextBoxElement : null;
            if (textBoxElement != null)
            {
                RadTextBoxItem textBoxItem = textBoxElement.FindDescendant<RadTextBoxItem>();
                if (textBoxItem != null)
                {
                    textBoxItem.BackColor = textBoxElement.Fill.BackColor;
                }
            }
        }

        private void OnActiveEditor_ValueChanged(object sender, VisualElementEditorBase.EditorValueChangedEventArgs args)
        {
            // A page editor changed the clone directly, so the grid table is reset to reread and
            // redraw every row.
            this.editedItemPropertyGrid.PropertyGridElement.PropertyTableElement.Update(PropertyGridTableElement.UpdateActions.Reset);
        }

        private void cbAnimate_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (this.loading)
            {
                return;
            }

            this.ToggleAnimation();
        }

        /// <summary>
        /// A middle click on a row toggles its property between set and reset. A set value is reset
        /// through the application's selected element. A value that is not set has its current
        /// value written back, so it becomes explicitly set. The table and any fill editor are then
        /// refreshed.
        /// </summary>
        private void editedItemPropertyGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                // Clicks on headers or empty space give no item element and are ignored.
                PropertyGridItemElement element = this.editedItemPropertyGrid.PropertyGridElement.PropertyTableElement.GetElementAt(e.Location.X, e.Location.Y) as PropertyGridItemElement;
                if (element == null)
                {
                    return;
                }

                EditableObjectPropertyDescriptor descriptor = ((PropertyGridItem)element.Data).PropertyDescriptor as EditableObjectPropertyDescriptor;
                if (descriptor == null)
                {
                    return;
                }

                RadObject owner = descriptor.Owner.Element;
                if (descriptor.ShouldSerializeValue(owner))
                {
                    descriptor.ResetValue(VSBApplication.Instance.ViewSelection.SelectedElement);
                }
                else
                {
                    descriptor.SetValue(owner, descriptor.GetValue(owner));
                }

                this.editedItemPropertyGrid.PropertyGridElement.PropertyTableElement.Update(PropertyGridTableElement.UpdateActions.Reset);

                FillPrimitiveEditorControl fillEditor = this.activeEditor as FillPrimitiveEditorControl;
                if (fillEditor != null)
                {
                    fillEditor.InternalEditor.Initialize();
                }
            }
        }

        private void OnTextBoxDisplayText_TextChanged(object sender, EventArgs e)
        {
            if (VSBApplication.Instance.Settings.LockItemNameAndKey)
            {
                this.tbItemKey.Text = this.tbItemDisplayText.Text;
            }

            // The clone's Name is set only here. CloneRepositoryItem does not copy it, so the
            // constructor's text assignment provides it.
            this.clonedItem.Name = this.tbItemDisplayText.Text;
        }

        private void editedItemPropertyGrid_ItemFormatting(object sender, PropertyGridItemFormattingEventArgs e)
        {
            // Forwards to a protected virtual method so that a subclass can change row formatting.
            this.OnItemFormatting(e);
        }

        /// <summary>
        /// When the lock is turned on, the key wins and is copied into the display name. The
        /// setting is still Off at that moment, so the display handler does not copy the text back.
        /// The choice is stored in the application settings, not only in this dialog.
        /// </summary>
        private void cbLockItemNameAndKey_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (args.ToggleState == ToggleState.On)
            {
                this.tbItemDisplayText.Text = this.tbItemKey.Text;
            }

            VSBApplication.Instance.Settings.LockItemNameAndKey = args.ToggleState == ToggleState.On;
        }

        private void editedItemPropertyGrid_ContextMenuOpening(object sender, PropertyGridContextMenuOpeningEventArgs e)
        {
            // Gives the context menu the same theme as the grid.
            e.Menu.ThemeName = this.editedItemPropertyGrid.ThemeName;
        }

        void editedItemPropertyGrid_PropertyValueChanged(object sender, PropertyGridItemValueChangedEventArgs e)
        {
            if (e.Item != null)
            {
                EditableObjectPropertyDescriptor descriptor = e.Item.PropertyDescriptor as EditableObjectPropertyDescriptor;

                // if descriptor is null this might be a sub-property => use its parent
                if (descriptor == null)
                {
                    // A sub-property row has a complex descriptor. The closest ancestor with an
                    // EditableObjectPropertyDescriptor supplies the value that is written back.
                    descriptor = GetRadPropertyDescriptor(e.Item.Parent as PropertyGridItem);

                    // Editing currently seems to be triggered the first time a sub-property is changed only.
                    // As a workaround the value from the descriptor is read and set again. 
                    // This will ensure that the change is passed to the element.
                    if (descriptor != null)
                    {
                        descriptor.SetValue(descriptor.Owner.Element, descriptor.GetValue(descriptor.Owner.Element));
                    }
                }
            }

            // Runs for every change, including when no item is given, so the page editor always
            // reflects the clone.
            this.activeEditor.SynchronizeWithPropertyGrid(this.clonedItem);
        }

        protected virtual void OnItemFormatting(PropertyGridItemFormattingEventArgs e)
        {
            PropertyGridItemElement element = e.VisualElement as PropertyGridItemElement;

            if (element == null)
            {
                return;
            }

            PropertyGridItem item = element.Data as PropertyGridItem;
            // Image values are shown as their ToString text in the value cell.
            if (item.PropertyType == typeof(Image) || item.PropertyType.IsSubclassOf(typeof(Image)))
            {
                if (item.Value != null)
                {
                    element.ValueElement.Text = item.Value.ToString();
                }
            }

            PropertyGridTextElement textElement = element.TextElement as PropertyGridTextElement;
            EditableRepositoryItemPropertyDescriptor repositoryItemPropertyDescriptor = item.PropertyDescriptor as EditableRepositoryItemPropertyDescriptor;

            if (repositoryItemPropertyDescriptor != null)
            {
                // A non-null info marks the property as edited. The row then shows the info's icon
                // and tooltip on the value button and uses the bold font.
                PropertyEditedInfo info = repositoryItemPropertyDescriptor.GetItemEditedInfo();

                if (info != null)
                {
                    if (textElement != null)
                    {
                        textElement.PropertyValueButton.Image = info.Icon;
                        textElement.PropertyValueButton.ToolTipText = info.Tooltip;
                        textElement.PropertyValueButton.Visibility = ElementVisibility.Visible;
                    }

                    element.Font = this.boldFont;

                    return;
                }
            }

            // Row elements can be reused for other rows, so this path must collapse the button and
            // restore the normal font explicitly.
            if (textElement != null)
            {
                textElement.PropertyValueButton.Visibility = ElementVisibility.Collapsed;
            }

            element.Font = this.normalFont;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Each setting is rewritten in place by index. With the box checked, only animatable plain
        /// settings are converted. With it unchecked, every setting that has an EndValue is
        /// converted back, whether animatable or not. For example, a setting with Value Red becomes
        /// EndValue Red with a null Value, and unchecking restores Value Red.
        /// </summary>
        private void ToggleAnimation()
        {
            for (int i = 0; i < this.clonedItem.Settings.Count; i++)
            {
                PropertySetting setting = this.clonedItem.Settings[i];
                PropertySetting convertedSetting = setting;

                if (this.cbAnimate.Checked)
                {
                    if (IsPropertySettingAnimatable(setting))
                    {
                        convertedSetting = this.ConvertSettingToAnimated(setting);
                    }
                }
                else
                {
                    convertedSetting = this.ConvertAnimatedSettingToSetting(setting);
                }

                this.clonedItem.Settings[i] = convertedSetting;
            }
        }


        private void UpdateActiveEditor()
        {
            foreach (RadPageViewPage page in this.tabStripProperties.Pages)
            {
                // Each page is expected to hold a VisualElementEditorBase as its first control.
                // Otherwise editor is null and the next line throws.
                VisualElementEditorBase editor = page.Controls[0] as VisualElementEditorBase;

                // If several pages matched, the last one would become the active editor. Only the
                // final active editor is subscribed below.
                if (this.itemToEdit.RepositoryItem.ItemType == editor.RepositoryType)
                {
                    this.activeEditor = editor;
                    this.activeEditor.Initialize(this.itemToEdit, this.clonedItem);
                    this.tabStripProperties.SelectedPage = page;
                    page.Tag = editor.EditableObject;
                }
                else
                {
                    // Pages for other item types stay in the page view but their tabs are hidden.
                    page.Item.Visibility = ElementVisibility.Collapsed;
                }
            }

            this.editedItemPropertyGrid.SelectedObject = this.activeEditor.EditableObject;
            this.activeEditor.EditorValueChanged += this.OnActiveEditor_ValueChanged;
        }

        private void InitializeContextMenu()
        {
            // The menu is attached to the grid element, and its Reset command is handled below.
            this.contextMenu = new PropertyGridContextMenu(this.editedItemPropertyGrid.PropertyGridElement, false);
            this.contextMenu.ResetItemClick += new EventHandler(this.contextMenu_ResetItemClick);
        }

        private void contextMenu_ResetItemClick(object sender, EventArgs e)
        {
            FillPrimitiveEditorControl fillEditor = this.activeEditor as FillPrimitiveEditorControl;
            if (fillEditor != null)
            {
                // A reset changes the fill values behind the editor, so the internal editor is
                // reinitialized to reread them.
                fillEditor.InternalEditor.Initialize();
            }
        }

        /// <summary>
        /// Returns On as soon as any animatable setting already holds an EndValue. For example, one
        /// animatable BackColor setting with EndValue set makes the box start checked.
        /// </summary>
        private ToggleState SetIsAnimated()
        {
            foreach (PropertySetting setting in this.clonedItem.Settings)
            {
                if (IsPropertySettingAnimatable(setting) && setting.EndValue != null)
                {
                    return ToggleState.On;
                }
            }

            return ToggleState.Off;
        }

        private bool ValidateRepositoryItem(StyleRepository originalItem, StyleRepository newItem)
        {
            // The helper decides whether newItem's key clashes with another item. A null original
            // means any existing item with the same key is a clash.
            if (!StylesheetHelper.Instance.ValidateRepositoryItem(originalItem, newItem))
            {
                VSBApplication.Instance.ShowMessageBox("A repository item with the same key already exists.\nPlease, provide a new key for this repository item.", "Invalid Repository Item Key", MessageBoxButtons.OK, RadMessageIcon.Info);
                this.tbItemKey.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each setting is copied through the PropertySetting copy constructor, along with the item
        /// type and key, so edits to the copy do not touch the original's settings.
        /// </summary>
        public StyleRepository CloneRepositoryItem(StyleRepository item)
        {
            StyleRepository clonedRepositoryItem = new StyleRepository();

            foreach (PropertySetting setting in item.Settings)
            {
                clonedRepositoryItem.Settings.Add(new PropertySetting(setting));
            }

            clonedRepositoryItem.ItemType = item.ItemType;
            clonedRepositoryItem.Key = item.Key;

            return clonedRepositoryItem;
        }

        /// <summary>
        /// Static, so the answer for a RadProperty is shared by all dialogs once it has been
        /// computed.
        /// </summary>
        private static readonly Dictionary<RadProperty, bool> animatableCache = new Dictionary<RadProperty, bool>();
        private static bool IsPropertySettingAnimatable(PropertySetting setting)
        {
            bool result;

            RadProperty property = setting.Property;
            if (property == null)
            {
                // Settings without a resolved property are treated as not animatable and are never
                // cached.
                return false;
            }

            if (animatableCache.TryGetValue(property, out result))
            {
                return result;
            }

            // A property is animatable exactly when an animation value calculator exists for its
            // type.
            result = AnimationValueCalculatorFactory.GetCalculator(property.PropertyType) != null;
            animatableCache[property] = result;

            return result;
        }

        /// <summary>
        /// Returns the setting unchanged if it is already animated. Otherwise the value moves to
        /// EndValue with a null Value, and the setting gets an AnimatedSetting of 5 frames at
        /// interval 50.
        /// </summary>
        private PropertySetting ConvertSettingToAnimated(PropertySetting setting)
        {
            if (setting.EndValue != null)
            {
                return setting;
            }

            AnimatedPropertySetting animatedPropertySetting = new AnimatedPropertySetting();
            animatedPropertySetting.Property = setting.Property;
            animatedPropertySetting.EndValue = setting.Value;
            animatedPropertySetting.Interval = 50;
            animatedPropertySetting.NumFrames = 5;
            setting.AnimatedSetting = animatedPropertySetting;
            setting.EndValue = setting.Value;
            setting.Value = null;

            return setting;
        }

        /// <summary>
        /// The reverse of ConvertSettingToAnimated. EndValue moves back to Value, and the animation
        /// data is dropped.
        /// </summary>
        private PropertySetting ConvertAnimatedSettingToSetting(PropertySetting setting)
        {
            if (setting.EndValue == null)
            {
                return setting;
            }

            setting.AnimatedSetting = null;
            setting.Value = setting.EndValue;
            setting.EndValue = null;

            return setting;
        }

        /// <summary>
        /// Searches through the inheritance of an item to find a suitable descriptor. Sub-items are linked with Complex PropertyDescriptors, so by searching 
        /// for the root item, a normal descriptor can be found always.
        /// </summary>
        private EditableObjectPropertyDescriptor GetRadPropertyDescriptor(PropertyGridItem item)
        {
            PropertyGridItem traveler = item;

            while (traveler != null)
            {
                var descriptor = traveler.PropertyDescriptor as EditableObjectPropertyDescriptor;
                if (descriptor != null)
                    return descriptor;

                traveler = traveler.Parent as PropertyGridItem;
            }

            return null;
        }

        private void OnRepositoryItemEdited(RepositoryItemEditedMessageData data)
        {
            StyleRepository editedItem = data.RepositoryItem;

            // Actions other than modify, reset and add are ignored.
            switch (data.EditAction)
            {
                case RepositoryItemEditAction.ModifySetting:
                    this.EditRepositoryItemValue(editedItem, data.PropertyName, data.PropertyValue, data.IsAnimated);
                    break;
                case RepositoryItemEditAction.ResetSetting:
                    this.ResetRepositoryItemValue(editedItem, data.PropertyName, data.PropertyValue, data.IsAnimated);
                    break;
                case RepositoryItemEditAction.AddSetting:
                    this.AddRepositoryItemValue(editedItem, data.PropertyName, data.PropertyValue, data.IsAnimated);
                    break;
            }
        }

        private void AddRepositoryItemValue(StyleRepository editedItem, string propertyName, object propertyValue, bool isAnimated)
        {
            PropertySetting newSetting = null;
            // An animated setting stores its value in EndValue and leaves Value null, matching the
            // form ConvertSettingToAnimated produces.
            if (isAnimated)
            {
                newSetting = new PropertySetting(propertyName, null);
                newSetting.EndValue = propertyValue;
            }
            else
            {
                newSetting = new PropertySetting(propertyName, propertyValue);
            }

            editedItem.Settings.Add(newSetting);
        }

        /// <summary>
        /// Removes the last setting whose FullName matches. The value and animation arguments play
        /// no part.
        /// </summary>
        private void ResetRepositoryItemValue(StyleRepository editedItem, string propertyName, object propertyValue, bool isAnimated)
        {
            PropertySetting settingFound = null;

            foreach (PropertySetting setting in editedItem.Settings)
            {
                if (setting.FullName == propertyName)
                {
                    settingFound = setting;
                }
            }

            editedItem.Settings.Remove(settingFound);
        }

        /// <summary>
        /// Takes the last setting whose FullName matches, so a matching setting must exist. An
        /// animated edit always writes EndValue and clears Value when it was plain. A plain edit
        /// writes Value and, if the setting was animated, clears EndValue and AnimatedSetting.
        /// </summary>
        private void EditRepositoryItemValue(StyleRepository editedItem, string propertyName, object propertyValue, bool isAnimated)
        {
            PropertySetting settingFound = null;

            foreach (PropertySetting setting in editedItem.Settings)
            {
                if (setting.FullName == propertyName)
                {
                    settingFound = setting;
                }
            }

            if (isAnimated)
            {
                //If we don't null the value (with the animated setting),   an exception will be thrown
                if (settingFound.EndValue != null)
                {
                    settingFound.EndValue = propertyValue;
                }
                
                else
                {
                    settingFound.EndValue = propertyValue;
                    settingFound.Value = null;
                }
            }
            else
            {
                //If we don't null the value (without the animated setting),   an exception will be thrown
                if (settingFound.EndValue != null)
                {
                    settingFound.Value = propertyValue;
                    settingFound.EndValue = null;
                    settingFound.AnimatedSetting = null;
                }
                else
                {
                    settingFound.Value = propertyValue;
                }
            }
        }
        #endregion
    }
}
