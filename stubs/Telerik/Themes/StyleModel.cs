// Stand-in for the control library's runtime theme model (Telerik.WinControls): property settings,
// groups of settings with their selector, style groups with their registrations, repository
// items and conditions. Written from the callers; it is what theme files load into and apply from.
using System;
using System.Collections.Generic;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    public partial interface IPropertySetting
    {
        RadProperty Property { get; set; }
    }

    /// <summary>Gives the property a setting is applied to on the target (null: the setting does not apply there).</summary>
    public delegate RadProperty PropertyMapper(RadProperty property, RadObject target);

    /// <summary>A value for one registered property.</summary>
    public partial class PropertySetting : IPropertySetting
    {
        private string fullName;
        private RadProperty property;
        private object endValue;

        public PropertySetting()
        {
        }

        public PropertySetting(RadProperty property, object value)
        {
            this.Property = property;
            this.Value = value;
        }

        /// <summary>A setting for the property with this full name; it stays unresolved while no loaded type registers it.</summary>
        public PropertySetting(string fullName, object value)
        {
            this.fullName = fullName;
            this.property = RadProperty.Find(fullName);
            this.Value = value;
        }

        public PropertySetting(PropertySetting source)
        {
            this.fullName = source.fullName;
            this.property = source.property;
            this.Value = source.Value;
            this.endValue = source.endValue;
            if (source.AnimatedSetting != null)
            {
                this.AnimatedSetting = (AnimatedPropertySetting)source.AnimatedSetting.Clone();
            }
        }

        public RadProperty Property
        {
            get { return this.property; }
            set
            {
                this.property = value;
                this.fullName = value?.FullName;
            }
        }

        public string FullName => this.fullName;

        public string Name
        {
            get
            {
                string name = this.fullName ?? string.Empty;
                return name.Substring(name.LastIndexOf('.') + 1);
            }
        }

        public virtual object Value { get; set; }

        /// <summary>The value an animation of this setting ends at, if it is animated.</summary>
        public virtual object EndValue
        {
            get { return this.AnimatedSetting != null ? this.AnimatedSetting.EndValue : this.endValue; }
            set
            {
                if (this.AnimatedSetting != null)
                {
                    this.AnimatedSetting.EndValue = value;
                }
                else
                {
                    this.endValue = value;
                }
            }
        }

        public AnimatedPropertySetting AnimatedSetting { get; set; }

        /// <summary>Maps the property to the one set on each target (e.g. a border item's settings onto an element's own border).</summary>
        public PropertyMapper PropertyMapper { get; set; }

        /// <summary>The registered property with this name on the type or its bases (name alone or full name).</summary>
        public static RadProperty FindProperty(Type type, string name, bool fallback)
        {
            if (type == null || string.IsNullOrEmpty(name))
            {
                return null;
            }

            RadProperty property = RadProperty.Find(type, name.Substring(name.LastIndexOf('.') + 1));
            if (property == null && fallback)
            {
                property = RadProperty.Find(name);
            }

            return property;
        }

        /// <summary>Gives the element this setting's value (the animation's end value if animated) as its style value.</summary>
        public virtual void ApplyValue(RadObject element)
        {
            RadProperty target = this.property != null && this.PropertyMapper != null ? this.PropertyMapper(this.property, element) : this.property;
            if (target == null || !element.IsPropertyApplicable(target))
            {
                return;
            }

            object value = this.AnimatedSetting != null ? this.AnimatedSetting.EndValue ?? this.Value : this.Value;
            element.SetStyleValue(target, value);
        }

        public virtual void UnapplyValue(RadObject element)
        {
            if (this.property != null)
            {
                element.ResetValue(this.property, ValueResetFlags.Style | ValueResetFlags.Animation);
            }
        }

        public XmlPropertySetting Serialize()
        {
            AnimatedPropertySetting animation = this.AnimatedSetting ?? this as AnimatedPropertySetting;
            if (animation != null)
            {
                return new XmlAnimatedPropertySetting
                {
                    Property = this.fullName,
                    Value = this == animation ? animation.StartValue : this.Value,
                    EndValue = animation.EndValue,
                    StartValueIsCurrentValue = animation.StartValue == null,
                    Interval = animation.Interval,
                    NumFrames = animation.NumFrames,
                    ApplyEasingType = animation.ApplyEasingType,
                    UnapplyEasingType = animation.UnapplyEasingType,
                    AnimationType = animation.AnimationType,
                    AnimatorStyle = animation.AnimatorStyle,
                    AnimationLoopType = animation.AnimationLoopType,
                };
            }

            return new XmlPropertySetting { Property = this.fullName, Value = this.Value };
        }

        public override string ToString() => this.Name + " = " + this.Value;
    }

    /// <summary>An animated change of a property from a start value to an end value in frames.</summary>
    public partial class AnimatedPropertySetting : PropertySetting
    {
        private readonly HashSet<RadObject> animating = new HashSet<RadObject>();
        private object animatedEndValue;

        public AnimatedPropertySetting()
        {
            this.Interval = 40;
            this.NumFrames = 4;
            this.AnimatorStyle = AnimatorStyles.AnimateAlways;
        }

        public object StartValue
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        public override object EndValue
        {
            get { return this.animatedEndValue; }
            set { this.animatedEndValue = value; }
        }

        public int Interval { get; set; }
        public int NumFrames { get; set; }
        public RadEasingType ApplyEasingType { get; set; }
        public RadEasingType UnapplyEasingType { get; set; }
        public RadAnimationType AnimationType { get; set; }
        public AnimatorStyles AnimatorStyle { get; set; }
        public LoopType AnimationLoopType { get; set; }
        public bool RemoveAfterApply { get; set; }

        /// <summary>Applies the end value at once (the stand-in does not run frames); removes it again when asked to.</summary>
        public override void ApplyValue(RadObject element)
        {
            if (this.Property == null || !element.IsPropertyApplicable(this.Property))
            {
                return;
            }

            if (this.RemoveAfterApply)
            {
                element.ResetValue(this.Property, ValueResetFlags.Animation);
                this.animating.Remove(element);
                return;
            }

            element.SetAnimatedValue(this.Property, this.EndValue ?? this.StartValue);
        }

        /// <summary>
        /// No code in this stub ever adds to the animating set, so this is always false here. In
        /// the library it is true while an animation of this setting runs on the element.
        /// </summary>
        public bool IsAnimating(RadObject element) => this.animating.Contains(element);

        /// <summary>
        /// Here this only removes the element from a set that is never filled, since this stub runs
        /// no animation frames. The library's Stop halts a running animation of the setting on the
        /// element.
        /// </summary>
        public void Stop(RadObject element)
        {
            this.animating.Remove(element);
        }

        public object Clone() => this.MemberwiseClone();
    }

    /// <summary>Settings applied together to the elements the selector picks.</summary>
    public partial class PropertySettingGroup
    {
        private readonly List<string> basedOnKeys = new List<string>();

        public PropertySettingGroup()
        {
            this.PropertySettings = new List<PropertySetting>();
            this.Repositories = new List<StyleRepository>();
        }

        public ElementSelector Selector { get; set; }

        public List<PropertySetting> PropertySettings { get; }

        /// <summary>The repository items found for <see cref="BasedOn"/> when the theme was combined.</summary>
        public List<StyleRepository> Repositories { get; }

        /// <summary>Comma-separated keys of the repository items whose settings this group takes.</summary>
        public string BasedOn
        {
            get { return this.basedOnKeys.Count == 0 ? null : string.Join(",", this.basedOnKeys.ToArray()); }
            set
            {
                this.basedOnKeys.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    foreach (string key in value.Split(','))
                    {
                        string trimmed = key.Trim();
                        if (trimmed.Length > 0 && !this.basedOnKeys.Contains(trimmed))
                        {
                            this.basedOnKeys.Add(trimmed);
                        }
                    }
                }
            }
        }

        public PropertySetting FindSetting(RadProperty property)
        {
            foreach (PropertySetting setting in this.PropertySettings)
            {
                if (setting.Property == property)
                {
                    return setting;
                }
            }

            return null;
        }

        public PropertySetting FindSetting(string propertyName)
        {
            foreach (PropertySetting setting in this.PropertySettings)
            {
                if (setting.Name == propertyName || setting.FullName == propertyName)
                {
                    return setting;
                }
            }

            return null;
        }

        public bool IsBasedOnRepositoryItem(string key) => this.basedOnKeys.Contains(key);

        public IEnumerable<string> GetBasedOnRepositoryItems() => this.basedOnKeys.ToArray();

        public void AssociateWithRepositoryItem(string key)
        {
            if (!string.IsNullOrEmpty(key) && !this.basedOnKeys.Contains(key))
            {
                this.basedOnKeys.Add(key);
            }
        }

        public void ResetRepositoryItemAssociation(string key)
        {
            this.basedOnKeys.Remove(key);
            this.Repositories.RemoveAll(item => item.Key == key);
        }

        /// <summary>Applies the repository items' settings first, then the group's own (which win).</summary>
        internal void Apply(RadElement element)
        {
            foreach (StyleRepository item in this.Repositories)
            {
                foreach (PropertySetting setting in item.Settings)
                {
                    setting.ApplyValue(element);
                }
            }

            foreach (PropertySetting setting in this.PropertySettings)
            {
                setting.ApplyValue(element);
            }
        }
    }

    /// <summary>Which controls/elements a style group is for.</summary>
    public partial class StyleRegistration
    {
        public StyleRegistration()
        {
        }

        public StyleRegistration(string registrationType, string elementType, string controlType, string elementName, string controlName)
        {
            this.RegistrationType = registrationType;
            this.ElementType = elementType;
            this.ControlType = controlType;
            this.ElementName = elementName;
            this.ControlName = controlName;
        }

        public string RegistrationType { get; set; }
        public string ElementType { get; set; }
        public string ControlType { get; set; }
        public string ElementName { get; set; }
        public string ControlName { get; set; }

        internal string Key => this.RegistrationType + "|" + this.ElementType + "|" + this.ControlType + "|" + this.ElementName + "|" + this.ControlName;
    }

    /// <summary>The settings of one builder registration: where they apply and what they set.</summary>
    public partial class StyleGroup
    {
        public StyleGroup()
        {
            this.Registrations = new List<StyleRegistration>();
            this.PropertySettingGroups = new List<PropertySettingGroup>();
        }

        public List<StyleRegistration> Registrations { get; }

        public List<PropertySettingGroup> PropertySettingGroups { get; }

        public StyleSheet GetStyleSheet()
        {
            StyleSheet sheet = new StyleSheet();
            sheet.PropertySettingGroups.AddRange(this.PropertySettingGroups);
            return sheet;
        }
    }

    /// <summary>The runtime form of a theme file's style sheet.</summary>
    public partial class StyleSheet
    {
        public StyleSheet()
        {
            this.PropertySettingGroups = new List<PropertySettingGroup>();
        }

        public List<PropertySettingGroup> PropertySettingGroups { get; }
    }

    /// <summary>A keyed, named set of shared settings of one kind that groups can be based on.</summary>
    public partial class StyleRepository
    {
        public StyleRepository()
        {
            this.Settings = new List<PropertySetting>();
        }

        public StyleRepository(string itemType, string name, string key) : this()
        {
            this.ItemType = itemType;
            this.Name = name;
            this.Key = key;
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public string ItemType { get; set; }
        public List<PropertySetting> Settings { get; }

        public PropertySetting FindSetting(string propertyName)
        {
            foreach (PropertySetting setting in this.Settings)
            {
                if (setting.Name == propertyName || setting.FullName == propertyName)
                {
                    return setting;
                }
            }

            return null;
        }

        /// <summary>Resolves settings whose property was not registered when they were read.</summary>
        public void Initialize()
        {
            foreach (PropertySetting setting in this.Settings)
            {
                if (setting.Property == null && setting.FullName != null)
                {
                    RadProperty property = RadProperty.Find(setting.FullName);
                    if (property != null)
                    {
                        setting.Property = property;
                    }
                }
            }
        }
    }

    public enum ElementSelectorTypes
    {
        TypeSelector,
        ClassSelector,
        NameSelector,
        VisualStateSelector,
    }

    public partial interface IElementSelector
    {
        IElementSelector ChildSelector { get; set; }

        /// <summary>Whether this selector (not its child selector) picks the element.</summary>
        bool CanSelect(RadObject target);

        /// <summary>The elements under (and including) the root this selector and its child selectors pick.</summary>
        LinkedList<RadElement> GetSelectedElements(RadElement root);

        XmlElementSelector Serialize();
    }

    /// <summary>A selector given by kind and value, as the designer builds them; every selector is
    /// one (the typed selectors below fix the kind). Two selectors are equal when their kind, value
    /// and conditions are.</summary>
    public partial class ElementSelector : IElementSelector
    {
        public ElementSelector()
        {
        }

        public ElementSelector(ElementSelectorTypes type, string value)
        {
            this.Type = type;
            this.Value = value;
        }

        public ElementSelectorTypes Type { get; set; }
        public string Value { get; set; }
        public ElementSelector ChildSelector { get; set; }
        public Condition Condition { get; set; }
        public Condition UnapplyCondition { get; set; }
        public bool AutoUnapply { get; set; }

        IElementSelector IElementSelector.ChildSelector
        {
            get { return this.ChildSelector; }
            set { this.ChildSelector = (ElementSelector)value; }
        }

        private SelectorBase Inner
        {
            get
            {
                switch (this.Type)
                {
                    case ElementSelectorTypes.ClassSelector: return new ClassSelector(this.Value);
                    case ElementSelectorTypes.NameSelector: return new NameSelector(this.Value);
                    case ElementSelectorTypes.VisualStateSelector: return new VisualStateSelector(this.Value);
                    default: return new TypeSelector(this.Value);
                }
            }
        }

        public bool CanSelect(RadObject target)
        {
            RadElement element = target as RadElement;
            return element != null && this.CanSelectCore(element) && (this.Condition == null || this.Condition.Evaluate(element));
        }

        protected virtual bool CanSelectCore(RadElement element) => this.Inner.CanSelectCore(element);

        public LinkedList<RadElement> GetSelectedElements(RadElement root)
        {
            LinkedList<RadElement> result = new LinkedList<RadElement>();
            if (root == null)
            {
                return result;
            }

            foreach (RadElement element in root.GetDescendants(true))
            {
                if (!this.CanSelect(element))
                {
                    continue;
                }

                if (this.ChildSelector == null)
                {
                    result.AddLast(element);
                    continue;
                }

                // A child selector picks among the descendants of what this one picked (a visual
                // state selector picks the element itself).
                RadElement childRoot = this.ChildSelector.Type == ElementSelectorTypes.VisualStateSelector ? element : null;
                IEnumerable<RadElement> candidates = childRoot != null ? this.ChildSelector.GetSelectedElements(childRoot) : this.SelectBelow(element);
                foreach (RadElement selected in candidates)
                {
                    if (childRoot != null && selected != element)
                    {
                        continue;
                    }

                    if (!result.Contains(selected))
                    {
                        result.AddLast(selected);
                    }
                }
            }

            return result;
        }

        private IEnumerable<RadElement> SelectBelow(RadElement element)
        {
            foreach (RadElement child in element.Children)
            {
                foreach (RadElement selected in this.ChildSelector.GetSelectedElements(child))
                {
                    yield return selected;
                }
            }
        }

        public XmlElementSelector Serialize()
        {
            XmlSelectorBase xml = this.CreateXmlSelector();
            xml.CopyFrom(this);
            return xml;
        }

        protected virtual XmlSelectorBase CreateXmlSelector() => this.Inner.CreateXmlSelector();

        public override bool Equals(object obj)
        {
            ElementSelector other = obj as ElementSelector;
            return other != null && other.Type == this.Type && other.Value == this.Value && other.AutoUnapply == this.AutoUnapply
                && Equals(other.Condition, this.Condition) && Equals(other.UnapplyCondition, this.UnapplyCondition);
        }

        public override int GetHashCode() => ((int)this.Type * 397) ^ (this.Value ?? string.Empty).GetHashCode();
    }

    /// <summary>A selector of one kind.</summary>
    public abstract partial class SelectorBase : ElementSelector
    {
        protected SelectorBase(ElementSelectorTypes type, string value) : base(type, value)
        {
        }

        protected abstract override bool CanSelectCore(RadElement element);

        protected abstract override XmlSelectorBase CreateXmlSelector();
    }

    /// <summary>Picks elements whose theme type has the given full name.</summary>
    public partial class TypeSelector : SelectorBase
    {
        public TypeSelector(string elementType) : base(ElementSelectorTypes.TypeSelector, elementType)
        {
        }

        public TypeSelector(Type elementType) : this(elementType?.FullName)
        {
        }

        public string ElementType { get => this.Value; set => this.Value = value; }

        protected override bool CanSelectCore(RadElement element) => element.GetThemeEffectiveType().FullName == this.ElementType;

        protected override XmlSelectorBase CreateXmlSelector() => new XmlTypeSelector(this.ElementType);
    }

    public partial class ClassSelector : SelectorBase
    {
        public ClassSelector(string elementClass) : base(ElementSelectorTypes.ClassSelector, elementClass)
        {
        }

        public string ElementClass { get => this.Value; set => this.Value = value; }

        protected override bool CanSelectCore(RadElement element) => element.Class == this.ElementClass;

        protected override XmlSelectorBase CreateXmlSelector() => new XmlClassSelector(this.ElementClass);
    }

    public partial class NameSelector : SelectorBase
    {
        public NameSelector(string elementName) : base(ElementSelectorTypes.NameSelector, elementName)
        {
        }

        public string ElementName { get => this.Value; set => this.Value = value; }

        protected override bool CanSelectCore(RadElement element) => element.Name == this.ElementName;

        protected override XmlSelectorBase CreateXmlSelector() => new XmlNameSelector(this.ElementName);
    }

    /// <summary>Wraps another selector, selecting what it selects.</summary>
    public partial class WrapSelector : SelectorBase
    {
        public WrapSelector(IElementSelector internalSelector) : base(ElementSelectorTypes.TypeSelector, null)
        {
            this.InternalSelector = internalSelector;
        }

        public IElementSelector InternalSelector { get; set; }

        protected override bool CanSelectCore(RadElement element) => this.InternalSelector != null && this.InternalSelector.CanSelect(element);

        protected override XmlSelectorBase CreateXmlSelector() => (XmlSelectorBase)this.InternalSelector.Serialize();

        public override bool Equals(object obj) => obj is WrapSelector other && Equals(other.InternalSelector, this.InternalSelector) && base.Equals(obj);

        public override int GetHashCode() => this.InternalSelector?.GetHashCode() ?? 0;
    }

    /// <summary>A test of an element's property values.</summary>
    public abstract partial class Condition
    {
        public abstract bool Evaluate(RadObject target);

        public abstract XmlCondition Serialize();
    }

    public partial class SimpleCondition : Condition
    {
        public SimpleCondition(RadProperty property, object value, UnaryOperator unaryOperator)
        {
            this.Property = property;
            this.Value = value;
            this.UnaryOperator = unaryOperator;
        }

        public RadProperty Property { get; }
        public object Value { get; }
        public UnaryOperator UnaryOperator { get; }

        public override bool Evaluate(RadObject target)
        {
            bool result = target.IsPropertyApplicable(this.Property) && Equals(target.GetValue(this.Property), this.Value);
            return this.UnaryOperator == UnaryOperator.NotOperator ? !result : result;
        }

        public override XmlCondition Serialize()
        {
            return new XmlSimpleCondition { Setting = new PropertySetting(this.Property, this.Value).Serialize(), UnaryOperator = this.UnaryOperator };
        }

        public override string ToString() => this.Serialize().BuildExpressionString();
    }

    public partial class ComplexCondition : Condition
    {
        public ComplexCondition(Condition condition1, BinaryOperator binaryOperator, Condition condition2)
        {
            this.Condition1 = condition1;
            this.BinaryOperator = binaryOperator;
            this.Condition2 = condition2;
        }

        public Condition Condition1 { get; }
        public BinaryOperator BinaryOperator { get; }
        public Condition Condition2 { get; }

        public override bool Evaluate(RadObject target)
        {
            bool first = this.Condition1 == null || this.Condition1.Evaluate(target);
            bool second = this.Condition2 == null || this.Condition2.Evaluate(target);
            switch (this.BinaryOperator)
            {
                case BinaryOperator.OrOperator: return first || second;
                case BinaryOperator.XorOperator: return first ^ second;
                default: return first && second;
            }
        }

        public override XmlCondition Serialize()
        {
            return new XmlComplexCondition { Condition1 = this.Condition1?.Serialize(), BinaryOperator = this.BinaryOperator, Condition2 = this.Condition2?.Serialize() };
        }

        public override string ToString() => this.Serialize().BuildExpressionString();
    }
}

namespace Telerik.WinControls.Styles
{
    using System.Collections.Generic;

    /// <summary>Picks elements in a visual state: "MouseOver", "Disabled", "MouseDown"/"Pressed",
    /// optionally after the element's type name ("RadButtonElement.MouseOver") and combined with dots.</summary>
    public partial class VisualStateSelector : SelectorBase
    {
        public VisualStateSelector(string visualState) : base(ElementSelectorTypes.VisualStateSelector, visualState)
        {
        }

        public string VisualState { get => this.Value; set => this.Value = value; }

        protected override bool CanSelectCore(RadElement element)
        {
            if (string.IsNullOrEmpty(this.VisualState))
            {
                return true;
            }

            // A state set on the element (as the designer does to preview one) replaces the
            // states its properties give.
            List<string> elementStates = string.IsNullOrEmpty(element.VisualState) ? null : new List<string>(element.VisualState.Split('.'));
            string[] parts = this.VisualState.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (i == 0 && (part == element.ThemeRole || part == element.GetThemeEffectiveType().Name))
                {
                    continue;
                }

                if (elementStates != null ? !elementStates.Contains(part) : !IsInState(element, part))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsInState(RadElement element, string state)
        {
            switch (state)
            {
                case "MouseOver": return (bool)element.GetValue(RadElement.IsMouseOverProperty);
                case "MouseDown":
                case "Pressed": return (bool)element.GetValue(RadElement.IsMouseDownProperty);
                case "Disabled": return !element.Enabled;
                default:
                    RadProperty property = element.GetRegisteredRadProperty("Is" + state) ?? element.GetRegisteredRadProperty(state);
                    return property != null && property.PropertyType == typeof(bool) && (bool)element.GetValue(property);
            }
        }

        protected override XmlSelectorBase CreateXmlSelector() => new XmlVisualStateSelector(this.VisualState);
    }
}
