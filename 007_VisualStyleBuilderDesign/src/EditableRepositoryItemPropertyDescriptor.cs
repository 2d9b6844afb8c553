/*
 * Presents one element property as it is edited through a StyleRepository. Reads come from the
 * repository item's matching PropertySetting when one exists, and from the wrapped descriptor
 * otherwise. Writes never touch the setting directly: SetValue only dispatches a
 * RepositoryItemEdited message through VSBApplication. ResetValue first clears the element's local
 * value and then sends the same message type, so listeners update the repository. GetSetting
 * matches settings by the RadProperty registered under the wrapped descriptor's name. Most members
 * depend on whether it finds one, including the serialization state and the glyph and tooltip that
 * mark a value as coming from the repository.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class EditableRepositoryItemPropertyDescriptor : EditableObjectPropertyDescriptor
    {
        private EditableRepositoryObject editableObject;
        private PropertyDescriptor wrappedDescriptor;

        public EditableRepositoryItemPropertyDescriptor(EditableRepositoryObject editableObject, PropertyDescriptor wrappedDescriptor, Attribute[] attributes)
            : base(editableObject, wrappedDescriptor, attributes)
        {
            this.editableObject = editableObject;
            this.wrappedDescriptor = wrappedDescriptor;
        }

        public override bool CanResetValue(object component)
        {
            return wrappedDescriptor.CanResetValue(component);
        }

        public override Type ComponentType
        {
            get { return wrappedDescriptor.ComponentType; }
        }

        /// <summary>
        /// When a setting has an EndValue, that value is shown instead of Value.
        /// </summary>
        public override object GetValue(object component)
        {
            PropertySetting setting = this.GetSetting();

            if (setting != null)
            {
                if (setting.EndValue != null)
                {
                    return setting.EndValue;
                }

                return setting.Value;
            }

            return wrappedDescriptor.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            PropertySetting setting = this.GetSetting();

            // Without a matching setting there is nothing to reset, so no message is sent and the
            // element is left untouched.
            if (setting == null)
            {
                return;
            }

            // The setting is non-null at this point, so the flag simply records whether it has an
            // EndValue. It travels in the message's fourth argument.
            bool invertAnimation = setting != null && setting.EndValue != null;

            RepositoryItemEditedMessageData data = new RepositoryItemEditedMessageData(this.editableObject.RepositoryItem, this.GetSetting().Name, null, invertAnimation, RepositoryItemEditAction.ResetSetting);
            VsbMessage msg = new VsbMessage((int)DesignerMessages.RepositoryItemEdited, data, this);

            // Resolves the RadProperty from the setting's name on the element's type. It clears
            // the element's local value before listeners hear about the reset.
            RadProperty prop = PropertySetting.FindProperty(this.editableObject.Element.GetType(), data.PropertyName, true);
            this.editableObject.Element.ResetValue(prop);

            VSBApplication.Instance.DispatchMessage(msg);
        }

        public override void SetValue(object component, object value)
        {
            PropertySetting setting = this.GetSetting();
            // An existing setting is reported as ModifySetting; without one the action becomes
            // AddSetting, so listeners create the setting.
            RepositoryItemEditAction action = RepositoryItemEditAction.ModifySetting;
            if (setting == null)
            {
                action = RepositoryItemEditAction.AddSetting;
            }

            // The property is named by its registered RadProperty's FullName. GetProperties lists
            // only descriptors that have a registered RadProperty, so this lookup is expected to
            // find one.
            RepositoryItemEditedMessageData data = new RepositoryItemEditedMessageData(this.editableObject.RepositoryItem, this.editableObject.Element.GetRegisteredRadProperty(this.wrappedDescriptor.Name).FullName, value, setting != null ? setting.EndValue != null : false, action);
            VsbMessage msg = new VsbMessage((int)DesignerMessages.RepositoryItemEdited, data, this);

            // The new value reaches the repository only through listeners of this message; nothing
            // is stored here.
            VSBApplication.Instance.DispatchMessage(msg);
        }

        /// <summary>
        /// Always editable, whatever the wrapped descriptor reports.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return wrappedDescriptor.PropertyType;
            }
        }

        /// <summary>
        /// True exactly when the repository item holds a setting for this property; the grid uses
        /// this to show the value as modified.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return GetSetting() == null ? false : true;
        }

        /// <summary>
        /// Matches settings against the inherited RadProperty's name instead of calling GetSetting.
        /// Like GetValue, it prefers EndValue over Value, and it returns UnsetValue when no setting
        /// matches.
        /// </summary>
        public override object GetEditedProperty(object component)
        {
            foreach (PropertySetting setting in this.editableObject.RepositoryItem.Settings)
            {
                if (setting.Name == RadProperty.Name)
                {
                    object result = setting.Value;                    
                    if (setting.EndValue != null)
                    {
                        result = setting.EndValue;
                    }
                    return result;
                }
            }

            return RadProperty.UnsetValue;
        }

        /// <summary>
        /// Returns null rather than an empty array when there is no setting, so no glyph is shown
        /// for that property.
        /// </summary>
        public override PropertyValueUIItem[] GetUIItems()
        {
            string tooltip = string.Empty;
            Image uiItemImage = null;
            if (GetSetting() != null)
            {
                tooltip = "Value is inherited from a repository item.";
                uiItemImage = repositoryProperty;
            }

            PropertyValueUIItem[] items = null;
            if (uiItemImage != null)
            {
                items = new PropertyValueUIItem [] { new PropertyValueUIItem(uiItemImage, 
                    new PropertyValueUIItemInvokeHandler(HandleUIItem), tooltip) };
            }

            return items;
        }

        /// <summary>
        /// Linear scan of the item's settings. If the descriptor's name has no registered
        /// RadProperty, no setting can match and the result is null.
        /// </summary>
        private PropertySetting GetSetting()
        {
            foreach (PropertySetting setting in this.editableObject.RepositoryItem.Settings)
            {
                RadProperty property = this.editableObject.Element.GetRegisteredRadProperty(this.wrappedDescriptor.Name);

                if (property != null && setting.Name == property.Name)
                {
                    return setting;
                }
            }

            return null;
        }

        /// <summary>
        /// Supplies the same image and tooltip as GetUIItems, or null when the value does not come
        /// from the repository.
        /// </summary>
        public override PropertyEditedInfo GetItemEditedInfo()
        {
            if (this.GetSetting() != null)
            {
                string tooltip = "Value is inherited from a repository item.";
                return new PropertyEditedInfo(repositoryProperty, tooltip);
            }

            return null;
        }
    }
}
