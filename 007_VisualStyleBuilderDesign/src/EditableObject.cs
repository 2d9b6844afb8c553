/*
 * Wraps a RadObject so a property grid can read it through ICustomTypeDescriptor. Most queries are
 * passed straight to TypeDescriptor for the wrapped element, while GetProperties filters the list.
 * GetProperties keeps only descriptors whose names match a registered RadProperty, that pass the
 * stylable-property filter, and that survive the browsable check. It then wraps each one through
 * GetPropertyDescriptorOverride, so subclasses can supply their own descriptor type.
 * GetPropertyOwner returns the element, so the grid applies descriptor calls to the element and
 * not to this wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class EditableObject : ICustomTypeDescriptor
    {
        RadObject element;        
        /// <summary>
        /// Optional metadata: it is null when the one-argument constructor is used, and
        /// GetProperties then takes its filter from the element itself.
        /// </summary>
        VsbElementMetadata metadata;

        public EditableObject(RadObject element)
        {
            this.element = element;
        }

        public EditableObject(RadObject element, VsbElementMetadata metadata)
        {
            this.element = element;
            this.metadata = metadata;
        }

        public VsbElementMetadata Metadata
        {
            get
            {
                return this.metadata;
            }
        }

        public RadObject Element
        {
            get
            {
                return this.element;
            }
        }

        #region ICustomTypeDescriptor Members

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this.Element);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this.Element);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this.Element);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this.Element);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this.Element);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this.Element);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this.Element, editorBaseType);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this.Element, attributes);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this.Element);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The caller's attributes are not used; an empty attribute array fetches every
            // property of the element, and visibility is decided by the checks below.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this.Element, new Attribute[0], false);
            List<PropertyDescriptor> propList = new List<PropertyDescriptor>();

            Filter filter = null;
            // A metadata filter wins. Otherwise a RadElement uses its own PropertyFilter, or its
            // stylable-properties filter when that is null. A RadObject that is not a RadElement
            // gets no filter, so only the registered-property check applies.
            if (this.metadata != null)
            {
                filter = this.metadata.StylablePropertiesFilter;
            }
            else
            {
                RadElement element = this.element as RadElement;
                if (element != null)
                {
                    filter = this.element.PropertyFilter == null ? element.GetStylablePropertiesFilter() : this.element.PropertyFilter;
                }
            }
            
            List<Attribute> att = new List<Attribute>();

            foreach (PropertyDescriptor prop in props)
            {
                // Only descriptors whose name resolves to a RadProperty registered on the element
                // are listed.
                if (this.element.GetRegisteredRadProperty(prop.Name) == null)
                {
                    continue;
                }

                if (filter != null && filter.Match(prop) == false)
                {
                    continue;
                }

                att.Clear();

                // Properties marked Browsable(false) are skipped unless VsbBrowsable(true) brings
                // them back.
                if (!this.IsPropertyBrowsable(prop))
                {
                    continue;
                }

                foreach (Attribute a in prop.Attributes)
                {
                    att.Add(a);
                }
                // BrowsableAttribute compares by value, so this drops the Browsable(false) flag
                // from a property revived by VsbBrowsable and the grid does not hide it again.
                att.Remove(new BrowsableAttribute(false));

                propList.Add(this.GetPropertyDescriptorOverride(prop, att.ToArray()));
            }
            return new PropertyDescriptorCollection(propList.ToArray());
        }

        /// <summary>
        /// Visible unless Browsable(false) is present without any VsbBrowsable(true). For example,
        /// Browsable(false) plus VsbBrowsable(true) gives false || true, which is true.
        /// </summary>
        private bool IsPropertyBrowsable(PropertyDescriptor prop)
        {
            bool browsable = true;
            bool vsbBrowsable = false;
            foreach (Attribute attKey in prop.Attributes)
            {
                BrowsableAttribute att = attKey as BrowsableAttribute;
                if (att != null && !att.Browsable)
                {
                    browsable = false;
                }
                else
                {
                    VsbBrowsableAttribute vsbAttr = attKey as VsbBrowsableAttribute;
                    if (vsbAttr != null && vsbAttr.Browsable)
                    {
                        vsbBrowsable = true;
                    }
                }
            }
            return browsable || vsbBrowsable;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // The Browsable(true) filter passed here has no effect, because the other overload
            // ignores its argument.
            return this.GetProperties(new Attribute[] { new BrowsableAttribute(true) });
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this.Element;
        }

        #endregion

        /// <summary>
        /// Factory hook called once for each listed property; EditableRepositoryObject overrides it
        /// to return repository-aware descriptors.
        /// </summary>
        protected virtual PropertyDescriptor GetPropertyDescriptorOverride(PropertyDescriptor originalDescriptor, Attribute[] attributes)
        {
            return new EditableObjectPropertyDescriptor(this, originalDescriptor, attributes);
        }
    }
}
