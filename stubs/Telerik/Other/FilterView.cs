// Stand-in for the filter view parts of the control library (Telerik.WinControls.UI.FilterView):
// category elements by value kind, each with a header (expand button, text, filter indicator).
using System;

namespace Telerik.WinControls.UI.FilterView
{
    public partial class FilterViewHeaderElement : LightVisualElement
    {
        public LightVisualElement ExpandButton { get; private set; }
        public LightVisualElement TextElement { get; private set; }
        public LightVisualElement FilterIndicator { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.ExpandButton = new LightVisualElement();
            this.TextElement = new LightVisualElement();
            this.FilterIndicator = new LightVisualElement();
            this.Children.Add(this.ExpandButton);
            this.Children.Add(this.TextElement);
            this.Children.Add(this.FilterIndicator);
        }
    }

    /// <summary>One category of a filter view: a property of the items and its display name.</summary>
    public abstract partial class BaseFilterViewCategoryElement : LightVisualElement
    {
        protected BaseFilterViewCategoryElement(string propertyName, Type propertyType, string displayName)
        {
            this.PropertyName = propertyName;
            this.PropertyType = propertyType;
            this.Header.TextElement.Text = displayName;
        }

        public string PropertyName { get; }
        public Type PropertyType { get; }
        public FilterViewHeaderElement Header { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.Header = new FilterViewHeaderElement();
            this.Children.Add(this.Header);
        }
    }

    public partial class FilterViewTextCategoryElement : BaseFilterViewCategoryElement
    {
        public FilterViewTextCategoryElement(string propertyName, string displayName) : base(propertyName, typeof(string), displayName) { }
    }

    public partial class FilterViewNumericCategoryElement : BaseFilterViewCategoryElement
    {
        public FilterViewNumericCategoryElement(string propertyName, Type propertyType, string displayName) : base(propertyName, propertyType, displayName) { }
    }

    public partial class FilterViewDateTimeCategoryElement : BaseFilterViewCategoryElement
    {
        public FilterViewDateTimeCategoryElement(string propertyName, Type propertyType, string displayName) : base(propertyName, propertyType, displayName) { }
    }

    public partial class FilterViewBooleanCategoryElement : BaseFilterViewCategoryElement
    {
        public FilterViewBooleanCategoryElement(string propertyName, string displayName) : base(propertyName, typeof(bool), displayName) { }
    }
}
