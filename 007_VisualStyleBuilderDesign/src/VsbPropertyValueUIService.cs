/*
 * Supplies property value UI items to a property grid. For a property described by an
 * EditableObjectPropertyDescriptor it returns that descriptor's own UI items; for any other
 * property it returns none. Registering handlers and sending change notifications are not
 * supported and throw NotSupportedException.
 */
using System;
using Telerik.WinControls.Themes.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Telerik.WinControls;
using Telerik.WinControls.Design;

namespace VisualStyleBuilder.Design
{
    public class VsbPropertyValueUIService : IPropertyValueUIService
    {
        #region IPropertyValueUIService Members

        public void AddPropertyValueUIHandler(PropertyValueUIHandler newHandler)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null result means the property gets no UI items.
        /// </summary>
        public PropertyValueUIItem[] GetPropertyUIValueItems(ITypeDescriptorContext context, PropertyDescriptor propDesc)
        {
            if (propDesc is EditableObjectPropertyDescriptor)
            {
                EditableObjectPropertyDescriptor descriptor = propDesc as EditableObjectPropertyDescriptor;
                return descriptor.GetUIItems();
            }

            return null;
        }

        public void NotifyPropertyValueUIItemsChanged()
        {
            throw new NotSupportedException();
        }

        public event EventHandler PropertyUIValueItemsChanged;

        /// <summary>
        /// Raises PropertyUIValueItemsChanged with empty arguments, and only when something has
        /// subscribed to it.
        /// </summary>
        protected virtual void OnPropertyUIValueItemsChanged()
        {
            if (PropertyUIValueItemsChanged != null)
            {
                PropertyUIValueItemsChanged(this, new EventArgs());
            }
        }

        public void RemovePropertyValueUIHandler(PropertyValueUIHandler newHandler)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    
}
