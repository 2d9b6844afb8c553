using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Base of the editors of the repository item dialog: each edits the settings of a copy of one
    /// repository item through editor controls whose Tag names the RadProperty they edit, and
    /// shows them on a preview element (the EditableObject).
    /// </summary>
    public class VisualElementEditorBase : UserControl
    {
        private RepositoryItemViewModelBase itemModel;
        private StyleRepository clonedItem;

        public event EventHandler<EditorValueChangedEventArgs> EditorValueChanged;

        /// <summary>
        /// A property of the edited item and its value.
        /// </summary>
        public class EditorValueChangedEventArgs : EventArgs
        {
            public EditorValueChangedEventArgs(string propertyName, object propertyValue)
            {
                this.PropertyName = propertyName;
                this.PropertyValue = propertyValue;
            }

            public string PropertyName { get; private set; }

            public object PropertyValue { get; private set; }
        }

        /// <summary>
        /// The item type this editor edits ("Border", "Text" ...).
        /// </summary>
        public virtual string RepositoryType
        {
            get { return string.Empty; }
        }

        private EditableObject editableObject;

        public EditableObject EditableObject
        {
            get { return this.editableObject; }
            protected set
            {
                this.editableObject = value;
                this.OnEditedObjectChanged();
            }
        }

        /// <summary>
        /// The preview element the editor shows the item on.
        /// </summary>
        public RadObject EditedElement
        {
            get { return this.editableObject != null ? this.editableObject.Element : null; }
        }

        protected virtual void OnEditedObjectChanged()
        {
        }

        protected RepositoryItemViewModelBase ItemModel
        {
            get { return this.itemModel; }
        }

        protected StyleRepository ClonedItem
        {
            get { return this.clonedItem; }
        }

        internal virtual void Initialize(RepositoryItemViewModelBase itemModel, StyleRepository clonedItem)
        {
            this.itemModel = itemModel;
            this.clonedItem = clonedItem;
        }

        internal virtual void SynchronizeWithPropertyGrid(StyleRepository clonedItem)
        {
            this.clonedItem = clonedItem;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.EditableObject != null)
            {
                this.ResetEditorsValues();
            }
        }

        /// <summary>
        /// Reloads every editor control from the item's current values.
        /// </summary>
        protected void ResetEditorsValues()
        {
            this.CallSetEditorInitialValues(this);
        }

        /// <summary>
        /// Loads the editor controls below <paramref name="parent"/> with the events unwired, so
        /// loading them is not taken for an edit.
        /// </summary>
        protected void CallSetEditorInitialValues(Control parent)
        {
            this.UnwireEvents();
            this.SetEditorInitialValues(parent);
            this.WireEvents();
        }

        private void SetEditorInitialValues(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.Tag is RadProperty)
                {
                    this.SetEditorInitialValue(control);
                }

                this.SetEditorInitialValues(control);
            }
        }

        /// <summary>
        /// Shows the value of the control's property in a colour box, spin editor, drop-down list or
        /// check box.
        /// </summary>
        protected virtual void SetEditorInitialValue(Control control)
        {
            object value = this.GetPropertyValue(this.GetPropertyNameFromEditor(control)).PropertyValue;
            if (control is ColorBox)
            {
                if (value is Color)
                {
                    control.BackColor = (Color)value;
                }
            }
            else if (control is RadSpinEditor)
            {
                if (value != null)
                {
                    ((RadSpinEditor)control).Value = Convert.ToDecimal(value);
                }
            }
            else if (control is RadDropDownList)
            {
                ((RadDropDownList)control).SelectedValue = value;
            }
            else if (control is RadCheckBox)
            {
                ((RadCheckBox)control).Checked = value is bool && (bool)value;
            }
        }

        protected virtual void WireEvents()
        {
        }

        protected virtual void UnwireEvents()
        {
        }

        protected virtual string GetPropertyOwnerType()
        {
            return this.RepositoryType;
        }

        protected string GetPropertyNameFromEditor(Control editor)
        {
            RadProperty property = editor != null ? editor.Tag as RadProperty : null;
            return property != null ? property.Name : null;
        }

        /// <summary>
        /// The item's setting of the property, else the preview element's value.
        /// </summary>
        protected EditorValueChangedEventArgs GetPropertyValue(string propertyName)
        {
            PropertySetting setting = this.FindSetting(propertyName);
            if (setting != null)
            {
                return new EditorValueChangedEventArgs(propertyName, StylesheetHelper.Instance.GetPropertySettingValue(setting));
            }

            RadObject element = this.EditableObject != null ? this.EditableObject.Element : null;
            RadProperty property = element != null ? element.GetRegisteredRadProperty(propertyName) : null;
            return new EditorValueChangedEventArgs(propertyName, property != null ? element.GetValue(property) : null);
        }

        /// <summary>
        /// Stores the value as the item's setting of the property and reports the change.
        /// </summary>
        protected void SetPropertyValue(string propertyName, object value)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            PropertySetting setting = this.FindSetting(propertyName);
            if (setting == null)
            {
                RadProperty property = this.EditableObject.Element.GetRegisteredRadProperty(propertyName);
                setting = property != null ? new PropertySetting(property, value) : new PropertySetting(propertyName, value);
                this.clonedItem.Settings.Add(setting);
            }
            else if (setting.EndValue != null)
            {
                setting.EndValue = value;
            }
            else
            {
                setting.Value = value;
            }

            this.OnEditorValueChanged(new EditorValueChangedEventArgs(propertyName, value));
        }

        /// <summary>
        /// Removes the item's setting of the property; the preview goes back to its default value.
        /// </summary>
        protected void ResetPropertyValue(string propertyName)
        {
            PropertySetting setting = this.FindSetting(propertyName);
            if (setting != null)
            {
                this.clonedItem.Settings.Remove(setting);
            }

            RadObject element = this.EditableObject.Element;
            RadProperty property = element.GetRegisteredRadProperty(propertyName);
            if (property != null)
            {
                element.ResetValue(property);
            }

            this.OnEditorValueChanged(new EditorValueChangedEventArgs(propertyName, property != null ? element.GetValue(property) : null));
        }

        protected virtual void OnEditorValueChanged(EditorValueChangedEventArgs args)
        {
            EventHandler<EditorValueChangedEventArgs> handler = this.EditorValueChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Fills the list with the enum's values, shown by name.
        /// </summary>
        protected void InitializeComboEditorWithEnumValues(RadDropDownList combo, Type enumType)
        {
            foreach (object value in Enum.GetValues(enumType))
            {
                combo.Items.Add(new RadListDataItem(Enum.GetName(enumType, value), value));
            }
        }

        private PropertySetting FindSetting(string propertyName)
        {
            if (this.clonedItem == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            foreach (PropertySetting setting in this.clonedItem.Settings)
            {
                if (setting.Name == propertyName)
                {
                    return setting;
                }
            }

            return null;
        }
    }
}
