/*
 * Edits an element against one StyleRepository, which it keeps beside the element. By overriding
 * the descriptor factory, it makes every property listed by the base GetProperties an
 * EditableRepositoryItemPropertyDescriptor that reads from and reports changes against that
 * repository. No metadata is passed, so the element's own filter applies.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class EditableRepositoryObject : EditableObject
    {
        StyleRepository editedRepositoryItem;

        public EditableRepositoryObject(RadElement editedElement, StyleRepository editedRepositoryItem)
            : base(editedElement)
        {
            this.editedRepositoryItem = editedRepositoryItem;
        }

        public StyleRepository RepositoryItem
        {
            get
            {
                return this.editedRepositoryItem;
            }
        }

        protected override PropertyDescriptor GetPropertyDescriptorOverride(PropertyDescriptor originalDescriptor, Attribute[] attributes)
        {
            return new EditableRepositoryItemPropertyDescriptor(this, originalDescriptor, attributes);
        }
    }
}
