using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Marks a property to be shown in the designer's property grid even when it is not browsable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VsbBrowsableAttribute : Attribute
    {
        public VsbBrowsableAttribute(bool browsable)
        {
            this.Browsable = browsable;
        }

        public bool Browsable { get; private set; }
    }

    /// <summary>
    /// A property of the selected element as the designer's property grid edits it: the value shown
    /// is the setting of the selected state's style group when there is one, else the element's
    /// own value; editing or resetting it records an undo step and sends ElementEdited, which puts
    /// the setting into (or takes it out of) the group.
    /// </summary>
    public class EditableObjectPropertyDescriptor : PropertyDescriptor
    {
        protected static Image repositoryProperty = new Bitmap(16, 16);
        private static readonly Image styleProperty = new Bitmap(16, 16);

        private readonly EditableObject owner;
        private readonly PropertyDescriptor wrappedDescriptor;

        public EditableObjectPropertyDescriptor(EditableObject owner, PropertyDescriptor wrappedDescriptor, Attribute[] attributes)
            : base(wrappedDescriptor.Name, attributes)
        {
            this.owner = owner;
            this.wrappedDescriptor = wrappedDescriptor;
        }

        public EditableObject Owner
        {
            get { return this.owner; }
        }

        public RadProperty RadProperty
        {
            get { return this.owner.Element.GetRegisteredRadProperty(this.wrappedDescriptor.Name); }
        }

        public override Type ComponentType
        {
            get { return this.wrappedDescriptor.ComponentType; }
        }

        public override bool IsReadOnly
        {
            get { return this.wrappedDescriptor.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return this.wrappedDescriptor.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return this.GetSetting() != null;
        }

        public override object GetValue(object component)
        {
            PropertySetting setting = this.GetSetting();
            if (setting != null)
            {
                return StylesheetHelper.Instance.GetPropertySettingValue(setting);
            }

            return this.wrappedDescriptor.GetValue(this.owner.Element);
        }

        public override void SetValue(object component, object value)
        {
            this.SendEdit(ElementEditAction.ModifyPropertySetting, value);
        }

        public override void ResetValue(object component)
        {
            this.SendEdit(ElementEditAction.RemovePropertySetting, null);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return this.GetSetting() != null;
        }

        /// <summary>
        /// The value the edit set, or RadProperty.UnsetValue when the property is not set here.
        /// </summary>
        public virtual object GetEditedProperty(object component)
        {
            PropertySetting setting = this.GetSetting();
            return setting != null ? StylesheetHelper.Instance.GetPropertySettingValue(setting) : RadProperty.UnsetValue;
        }

        public virtual PropertyValueUIItem[] GetUIItems()
        {
            PropertyEditedInfo info = this.GetItemEditedInfo();
            if (info == null)
            {
                return null;
            }

            return new PropertyValueUIItem[] { new PropertyValueUIItem(info.Icon, new PropertyValueUIItemInvokeHandler(this.HandleUIItem), info.Tooltip) };
        }

        public virtual PropertyEditedInfo GetItemEditedInfo()
        {
            if (this.GetSetting() != null)
            {
                return new PropertyEditedInfo(styleProperty, "Value is set by the style of the selected state.");
            }

            return null;
        }

        /// <summary>
        /// Clicking the mark beside a value does nothing more than show its tooltip.
        /// </summary>
        protected void HandleUIItem(ITypeDescriptorContext context, PropertyDescriptor descriptor, PropertyValueUIItem invokedItem)
        {
        }

        private PropertySetting GetSetting()
        {
            VsbViewSelection selection = VSBApplication.Instance.ViewSelection;
            if (selection.SelectedElementMetadata == null || selection.SelectedState == null)
            {
                return null;
            }

            PropertySettingGroup group = StylesheetHelper.Instance.GetSelectionStyles(selection);
            RadProperty property = this.RadProperty;
            return group != null && property != null ? group.FindSetting(property) : null;
        }

        private void SendEdit(ElementEditAction action, object value)
        {
            if (VSBApplication.Instance.ViewSelection.SelectedState == null)
            {
                return;
            }

            ElementEditedMessageData data = new ElementEditedMessageData(this.owner.Element, this.RadProperty, action, value);
            VsbMessage message = new VsbMessage(MessageType.ElementEdited, data, this);
            VSBApplication.Instance.HistoryService.RecordAction(new EditElementHistoryAction(message));
            VSBApplication.Instance.DispatchMessage(message);
        }
    }
}
