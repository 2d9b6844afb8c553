using System;
using System.Collections.Generic;
using Telerik.WinControls.Styles;

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// A node of the designer's metadata tree standing for one element of a preview control: what
    /// the element is (theme type, class, parent type) so the element can be found again in the
    /// preview by selector, and how it is shown and styled in the designer.
    /// </summary>
    public class VsbElementMetadata
    {
        private readonly RadElement element;
        private readonly List<VsbMetadataAction> actions = new List<VsbMetadataAction>();
        private string styleRelatedTreeHandlerType;

        public VsbElementMetadata(RadElement element)
            : this(element, ElementRepositoryOptions.GetDefault(element))
        {
        }

        public VsbElementMetadata(RadElement element, string repositoryOptions)
        {
            this.element = element;
            this.RepositoryOptions = repositoryOptions;
            this.ElementThemeType = element.GetThemeEffectiveType();
            this.ElementClass = element.Class;
            this.ParentType = element.Parent != null ? element.Parent.GetType() : null;
            this.ElementDefinedPropertiesFilter = element.PropertyFilter ?? element.GetStylablePropertiesFilter();
            this.StylablePropertiesFilter = this.ElementDefinedPropertiesFilter;
            this.CanHaveChildSelector = true;
            this.DisplayText = this.EvaluateDisplayTextFor(element);
        }

        /// <summary>
        /// A node with no element of its own (the control nodes).
        /// </summary>
        public VsbElementMetadata(string displayText)
        {
            this.DisplayText = displayText;
            this.RepositoryOptions = ElementRepositoryOptions.None;
            this.CanHaveChildSelector = true;
        }

        public string DisplayText { get; set; }

        public VsbItemMetadata ParentMetadata { get; internal set; }

        /// <summary>
        /// The control node this node belongs to: itself for a control, else the nearest control
        /// above it.
        /// </summary>
        public VsbControlMetadata ControlMetadata
        {
            get
            {
                VsbElementMetadata current = this;
                while (current != null)
                {
                    VsbControlMetadata control = current as VsbControlMetadata;
                    if (control != null)
                    {
                        return control;
                    }

                    current = current.ParentMetadata;
                }

                return null;
            }
        }

        public Type ElementThemeType { get; protected set; }

        public string ElementClass { get; protected set; }

        public Type ParentType { get; protected set; }

        public string RepositoryOptions { get; set; }

        /// <summary>
        /// The theme class name of the control whose tree holds the element; unset, the parent's.
        /// </summary>
        public virtual string StyleRelatedTreeHandlerType
        {
            get
            {
                if (this.styleRelatedTreeHandlerType == null && this.ParentMetadata != null)
                {
                    return this.ParentMetadata.StyleRelatedTreeHandlerType;
                }

                return this.styleRelatedTreeHandlerType;
            }
            set
            {
                this.styleRelatedTreeHandlerType = value;
            }
        }

        /// <summary>
        /// The element type whose style group styles this node; unset, the parent's.
        /// </summary>
        public Type StyleRelatedElementType { get; set; }

        public IElementSelector UserSelector { get; set; }

        public bool CanHaveChildSelector { get; set; }

        public Filter ElementDefinedPropertiesFilter { get; protected set; }

        public Filter StylablePropertiesFilter { get; set; }

        public List<VsbMetadataAction> Actions
        {
            get { return this.actions; }
        }

        public virtual VsbMetadataType MetadataType
        {
            get { return VsbMetadataType.Element; }
        }

        public bool IsVisible
        {
            get { return this.element == null || this.element.IsElementVisible; }
        }

        /// <summary>
        /// The element the node was built from.
        /// </summary>
        public RadElement Element
        {
            get { return this.element; }
        }

        public string GetSupportedRepositoryOptions()
        {
            return this.RepositoryOptions;
        }

        /// <summary>
        /// The selector of this element below its item: the class when the element has one, else
        /// its theme type.
        /// </summary>
        internal IElementSelector CreateElementSelector()
        {
            if (this.UserSelector != null)
            {
                return this.UserSelector;
            }

            if (!string.IsNullOrEmpty(this.ElementClass))
            {
                return new ClassSelector(this.ElementClass);
            }

            return new TypeSelector(this.ElementThemeType);
        }

        protected virtual string EvaluateDisplayTextFor(RadElement element)
        {
            return element.GetThemeEffectiveType().Name;
        }

        public override string ToString()
        {
            return this.DisplayText;
        }
    }
}
