/*
 * Bundles an edited RadObject, the RadProperty involved, the kind of edit and the new value into
 * one record with public, writable fields.
 */
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class ElementEditedMessageData
    {
        public RadObject Element;
        public RadProperty Property;
        public ElementEditAction Action;
        public object NewValue;

        public ElementEditedMessageData(RadObject element, RadProperty property, ElementEditAction action, object newValue)
        {
            this.Element = element;
            this.Property = property;
            this.Action = action;
            this.NewValue = newValue;
        }

        /// <summary>
        /// Copies each field by reference, so the copy shares Element, Property and NewValue
        /// objects with the source, while its own fields can be reassigned independently.
        /// </summary>
        public ElementEditedMessageData(ElementEditedMessageData source)
        {
            this.Element = source.Element;
            this.Property = source.Property;
            this.Action = source.Action;
            this.NewValue = source.NewValue;
        }
    }
}
