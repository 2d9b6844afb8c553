// Stand-in for the control library's theme file selectors and conditions (Telerik.WinControls):
// which elements a group of settings applies to, in the plain XmlSerializer form.
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Telerik.WinControls.Styles;

namespace Telerik.WinControls
{
    public partial class XmlSelectorCollection : XmlNodeCollection<XmlElementSelector>
    {
        protected override Type[] ItemTypes => new[] { typeof(XmlTypeSelector), typeof(XmlClassSelector), typeof(XmlNameSelector), typeof(XmlVisualStateSelector) };
    }

    [XmlInclude(typeof(XmlTypeSelector)), XmlInclude(typeof(XmlClassSelector)), XmlInclude(typeof(XmlNameSelector)), XmlInclude(typeof(XmlVisualStateSelector))]
    public abstract partial class XmlElementSelector : XmlThemeNode
    {

        /// <summary>The runtime selector.</summary>
        public abstract IElementSelector Deserialize();
    }

    /// <summary>A selector with optional apply/unapply conditions and a selector for descendants of what it selects.</summary>
    public abstract partial class XmlSelectorBase : XmlElementSelector
    {
        [XmlAttribute, DefaultValue(false)]
        public bool AutoUnapply { get; set; }

        [XmlElement("Condition")]
        public XmlConditionHolder ConditionXml
        {
            get { return XmlConditionHolder.Wrap(this.Condition); }
            set { this.Condition = value?.Item; }
        }

        [XmlElement("UnapplyCondition")]
        public XmlConditionHolder UnapplyConditionXml
        {
            get { return XmlConditionHolder.Wrap(this.UnapplyCondition); }
            set { this.UnapplyCondition = value?.Item; }
        }

        [XmlIgnore]
        public XmlCondition Condition { get; set; }

        [XmlIgnore]
        public XmlCondition UnapplyCondition { get; set; }

        [XmlElement("XmlTypeSelector", typeof(XmlTypeSelector))]
        [XmlElement("XmlClassSelector", typeof(XmlClassSelector))]
        [XmlElement("XmlNameSelector", typeof(XmlNameSelector))]
        [XmlElement("XmlVisualStateSelector", typeof(XmlVisualStateSelector))]
        public XmlElementSelector ChildSelector { get; set; }

        public override IElementSelector Deserialize()
        {
            SelectorBase selector = this.CreateSelector();
            selector.AutoUnapply = this.AutoUnapply;
            selector.Condition = this.Condition?.Deserialize();
            selector.UnapplyCondition = this.UnapplyCondition?.Deserialize();
            selector.ChildSelector = (ElementSelector)this.ChildSelector?.Deserialize();
            return selector;
        }

        protected abstract SelectorBase CreateSelector();

        internal void CopyFrom(ElementSelector selector)
        {
            this.AutoUnapply = selector.AutoUnapply;
            this.Condition = selector.Condition?.Serialize();
            this.UnapplyCondition = selector.UnapplyCondition?.Serialize();
            this.ChildSelector = selector.ChildSelector?.Serialize();
        }
    }

    /// <summary>Selects elements whose theme type has this full name.</summary>
    public partial class XmlTypeSelector : XmlSelectorBase
    {
        public XmlTypeSelector() { }

        public XmlTypeSelector(string elementType)
        {
            this.ElementType = elementType;
        }

        [XmlAttribute]
        public string ElementType { get; set; }

        protected override SelectorBase CreateSelector() => new TypeSelector(this.ElementType);
    }

    /// <summary>Selects elements of this class.</summary>
    public partial class XmlClassSelector : XmlSelectorBase
    {
        public XmlClassSelector() { }

        public XmlClassSelector(string elementClass)
        {
            this.ElementClass = elementClass;
        }

        [XmlAttribute]
        public string ElementClass { get; set; }

        protected override SelectorBase CreateSelector() => new ClassSelector(this.ElementClass);
    }

    /// <summary>Selects elements with this name.</summary>
    public partial class XmlNameSelector : XmlSelectorBase
    {
        public XmlNameSelector() { }

        public XmlNameSelector(string elementName)
        {
            this.ElementName = elementName;
        }

        [XmlAttribute]
        public string ElementName { get; set; }

        protected override SelectorBase CreateSelector() => new NameSelector(this.ElementName);
    }

    /// <summary>Selects elements in this visual state (e.g. "MouseOver", "RadButtonElement.Pressed").</summary>
    public partial class XmlVisualStateSelector : XmlSelectorBase
    {
        public XmlVisualStateSelector() { }

        public XmlVisualStateSelector(string visualState)
        {
            this.VisualState = visualState;
        }

        [XmlAttribute]
        public string VisualState { get; set; }

        protected override SelectorBase CreateSelector() => new VisualStateSelector(this.VisualState);
    }

    /// <summary>The element that holds one condition of a selector.</summary>
    public partial class XmlConditionHolder
    {
        [XmlElement("XmlSimpleCondition", typeof(XmlSimpleCondition))]
        [XmlElement("XmlComplexCondition", typeof(XmlComplexCondition))]
        public XmlCondition Item { get; set; }

        internal static XmlConditionHolder Wrap(XmlCondition condition)
        {
            return condition == null ? null : new XmlConditionHolder { Item = condition };
        }
    }

    public enum UnaryOperator
    {
        None,
        NotOperator,
    }

    public enum BinaryOperator
    {
        AndOperator,
        OrOperator,
        XorOperator,
    }

    [XmlInclude(typeof(XmlSimpleCondition)), XmlInclude(typeof(XmlComplexCondition))]
    public abstract partial class XmlCondition : XmlThemeNode
    {

        /// <summary>The condition as text, e.g. "IsMouseOver = True and not (Enabled = False)".</summary>
        public abstract string BuildExpressionString();

        public abstract Condition Deserialize();
    }

    /// <summary>True when a property has a value, optionally negated.</summary>
    public partial class XmlSimpleCondition : XmlCondition
    {
        [XmlElement("XmlPropertySetting", typeof(XmlPropertySetting))]
        public XmlPropertySetting Setting { get; set; }

        [XmlAttribute, DefaultValue(UnaryOperator.None)]
        public UnaryOperator UnaryOperator { get; set; }

        public override string BuildExpressionString()
        {
            string text = this.Setting == null ? string.Empty : this.Setting.GetPropertyName() + " = " + ValueConverter.ToText(this.Setting.Value);
            return this.UnaryOperator == UnaryOperator.NotOperator ? "not (" + text + ")" : text;
        }

        public override Condition Deserialize()
        {
            PropertySetting setting = this.Setting?.Deserialize();
            return setting == null ? null : new SimpleCondition(setting.Property, setting.Value, this.UnaryOperator);
        }
    }

    /// <summary>Two conditions joined by and/or/xor.</summary>
    public partial class XmlComplexCondition : XmlCondition
    {
        [XmlElement("Condition1")]
        public XmlConditionHolder Condition1Xml
        {
            get { return XmlConditionHolder.Wrap(this.Condition1); }
            set { this.Condition1 = value?.Item; }
        }

        [XmlElement("Condition2")]
        public XmlConditionHolder Condition2Xml
        {
            get { return XmlConditionHolder.Wrap(this.Condition2); }
            set { this.Condition2 = value?.Item; }
        }

        [XmlIgnore]
        public XmlCondition Condition1 { get; set; }

        [XmlIgnore]
        public XmlCondition Condition2 { get; set; }

        [XmlAttribute, DefaultValue(BinaryOperator.AndOperator)]
        public BinaryOperator BinaryOperator { get; set; }

        public override string BuildExpressionString()
        {
            string op = this.BinaryOperator == BinaryOperator.AndOperator ? "and" : this.BinaryOperator == BinaryOperator.OrOperator ? "or" : "xor";
            return "(" + (this.Condition1?.BuildExpressionString() ?? string.Empty) + ") " + op + " (" + (this.Condition2?.BuildExpressionString() ?? string.Empty) + ")";
        }

        public override Condition Deserialize()
        {
            return new ComplexCondition(this.Condition1?.Deserialize(), this.BinaryOperator, this.Condition2?.Deserialize());
        }
    }

    /// <summary>Turns setting values to and from the invariant text a theme file holds.</summary>
    internal static class ValueConverter
    {
        public static string ToText(object value)
        {
            if (value == null)
            {
                return null;
            }

            string text = value as string;
            if (text != null)
            {
                return text;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
            if (converter != null && converter.CanConvertTo(typeof(string)))
            {
                return converter.ConvertToInvariantString(value);
            }

            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static object FromValue(object value, Type targetType)
        {
            string text = value as string;
            if (text == null || targetType == typeof(string) || targetType == typeof(object))
            {
                return value;
            }

            TypeConverter converter = TypeDescriptor.GetConverter(targetType);
            if (converter != null && converter.CanConvertFrom(typeof(string)))
            {
                return converter.ConvertFromInvariantString(text);
            }

            return value;
        }
    }
}
