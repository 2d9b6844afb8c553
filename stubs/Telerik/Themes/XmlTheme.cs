// Stand-in for the control library's theme file classes (Telerik.WinControls): XmlTheme and the
// Xml* classes below it. The file form is the plain XmlSerializer form of these classes; unknown
// attributes and elements are kept on every class and list, and written back on save.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Telerik.WinControls.Styles;

namespace Telerik.WinControls
{
    public enum BuilderRegistrationType
    {
        Default,
        Normal,
        Element,
        ElementTypeGlobal,
        ElementTypeDefault,
        ElementTypeControlType,
        ElementTypeRegistration,
        ElementRegistration,
        ElementInitInfo,
        Control,
        Custom,
        Reusable,
        SubItem,
        Storable,
        AmbientValue,
        BuildTime,
        CanvasColor,
        FormBackElement,
        ItemStyle,
        PaintNonMixed,
        RadElement,
        Specific,
        Type,
        TypeSelector,
        View,
    }

    /// <summary>A theme file: named registrations, each with a style sheet, and a repository of shared settings.</summary>
    [XmlRoot("XmlTheme")]
    public partial class XmlTheme : XmlThemeNode
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(XmlTheme));
        private XmlStyleBuilderRegistration[] builderRegistrations = new XmlStyleBuilderRegistration[0];
        private XmlStyleBuilderRegistrationCollection loadedRegistrations;

        public XmlTheme()
        {
            this.StyleRepository = new XmlStyleRepository();
        }

        [XmlAttribute]
        public string ThemeName { get; set; }

        /// <summary>The format version written by the tool that saved the file ("1.0" marks the old format).</summary>
        [XmlAttribute]
        public string ThemeVersion { get; set; }

        [XmlIgnore]
        public XmlStyleBuilderRegistration[] BuilderRegistrations
        {
            get { return this.builderRegistrations; }
            set { this.builderRegistrations = value; }
        }

        [XmlElement("BuilderRegistrations")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XmlStyleBuilderRegistrationCollection BuilderRegistrationsXml
        {
            get
            {
                XmlStyleBuilderRegistrationCollection collection = new XmlStyleBuilderRegistrationCollection();
                collection.CopyUnknownElementsFrom(this.loadedRegistrations);
                if (this.builderRegistrations != null)
                {
                    foreach (XmlStyleBuilderRegistration registration in this.builderRegistrations)
                    {
                        collection.Add(registration);
                    }
                }

                return collection;
            }
            set
            {
                this.loadedRegistrations = value;
                this.builderRegistrations = value == null ? null : new List<XmlStyleBuilderRegistration>(value).ToArray();
            }
        }

        public XmlStyleRepository StyleRepository { get; set; }

        public bool ShouldSerializeStyleRepository()
        {
            return this.StyleRepository != null && (this.StyleRepository.RepositoryItems.Count > 0 || this.StyleRepository.HasUnknownContent);
        }


        public static XmlTheme LoadFromReader(XmlReader reader)
        {
            return (XmlTheme)serializer.Deserialize(reader);
        }

        public void SaveToWriter(XmlWriter writer)
        {
            serializer.Serialize(writer, this, XmlNodeCollection<XmlTheme>.EmptyNamespaces);
        }
    }

    public partial class XmlStyleBuilderRegistrationCollection : XmlNodeCollection<XmlStyleBuilderRegistration>
    {
        protected override Type[] ItemTypes => new[] { typeof(XmlStyleBuilderRegistration) };
    }

    /// <summary>A named builder with the controls/elements it styles and its style data.</summary>
    public partial class XmlStyleBuilderRegistration : XmlThemeNode
    {
        private string builderTypeName;
        private Type builderType;

        public XmlStyleBuilderRegistration()
        {
            this.StylesheetRelations = new RadStylesheetRelationCollection();
        }

        /// <summary>The builder type; a name no loaded assembly defines stays as an unresolved type carrying the name.</summary>
        [XmlIgnore]
        public Type BuilderType
        {
            get
            {
                if (this.builderType == null && !string.IsNullOrEmpty(this.builderTypeName))
                {
                    this.builderType = TypeResolver.Resolve(this.builderTypeName) ?? new UnresolvedType(this.builderTypeName);
                }

                return this.builderType;
            }
            set
            {
                this.builderType = value;
                UnresolvedType unresolved = value as UnresolvedType;
                this.builderTypeName = value == null ? null : unresolved != null ? unresolved.WrittenName : value.FullName;
            }
        }

        [XmlAttribute("BuilderType")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string BuilderTypeName
        {
            get { return this.builderTypeName; }
            set
            {
                this.builderTypeName = value;
                this.builderType = null;
            }
        }

        public RadStylesheetRelationCollection StylesheetRelations { get; set; }

        [XmlElement("XmlStyleSheet", typeof(XmlStyleSheet))]
        public XmlBuilderData BuilderData { get; set; }

    }

    /// <summary>A type named in a theme file that no loaded assembly defines; it keeps the written name.</summary>
    public sealed class UnresolvedType : System.Reflection.TypeDelegator
    {
        public UnresolvedType(string writtenName) : base(typeof(object))
        {
            this.WrittenName = writtenName;
        }

        public string WrittenName { get; }

        private string TypeName
        {
            get
            {
                int comma = this.WrittenName.IndexOf(',');
                return (comma >= 0 ? this.WrittenName.Substring(0, comma) : this.WrittenName).Trim();
            }
        }

        public override string FullName => this.TypeName;
        public override string Name => this.TypeName.Substring(this.TypeName.LastIndexOf('.') + 1);
        public override string Namespace => this.TypeName.LastIndexOf('.') > 0 ? this.TypeName.Substring(0, this.TypeName.LastIndexOf('.')) : string.Empty;
        public override string AssemblyQualifiedName => this.WrittenName;
        public override string ToString() => this.TypeName;
        public override bool Equals(object o) => o is UnresolvedType other && other.WrittenName == this.WrittenName;
        public override int GetHashCode() => this.WrittenName.GetHashCode();
    }

    public partial class RadStylesheetRelationCollection : XmlNodeCollection<RadStylesheetRelation>
    {
        protected override Type[] ItemTypes => new[] { typeof(RadStylesheetRelation) };
    }

    /// <summary>Ties a builder to the control and element types (or names) it styles.</summary>
    public partial class RadStylesheetRelation : XmlThemeNode
    {
        [XmlAttribute]
        public string RegistrationType { get; set; }

        [XmlAttribute]
        public string ElementType { get; set; }

        [XmlAttribute]
        public string ControlType { get; set; }

        [XmlAttribute]
        public string ElementName { get; set; }

        [XmlAttribute]
        public string ControlName { get; set; }

    }

    [XmlInclude(typeof(XmlStyleSheet))]
    public abstract partial class XmlBuilderData : XmlThemeNode
    {
    }

    /// <summary>The groups of property settings a builder applies.</summary>
    public partial class XmlStyleSheet : XmlBuilderData
    {
        public XmlStyleSheet()
        {
            this.PropertySettingGroups = new XmlPropertySettingGroupCollection();
        }

        public XmlPropertySettingGroupCollection PropertySettingGroups { get; set; }

        /// <summary>The runtime form of this style sheet.</summary>
        public StyleSheet GetStyleSheet()
        {
            StyleSheet sheet = new StyleSheet();
            foreach (XmlPropertySettingGroup group in this.PropertySettingGroups)
            {
                sheet.PropertySettingGroups.Add(group.Deserialize());
            }

            return sheet;
        }
    }

    public partial class XmlPropertySettingGroupCollection : XmlNodeCollection<XmlPropertySettingGroup>
    {
        protected override Type[] ItemTypes => new[] { typeof(XmlPropertySettingGroup) };
    }

    /// <summary>Settings applied to the elements its selectors pick, optionally based on repository items.</summary>
    public partial class XmlPropertySettingGroup : XmlThemeNode
    {
        public XmlPropertySettingGroup()
        {
            this.Selectors = new XmlSelectorCollection();
            this.PropertySettings = new XmlPropertySettingCollection();
        }

        public XmlPropertySettingGroup(PropertySettingGroup group) : this()
        {
            this.BasedOn = group.BasedOn;
            if (group.Selector != null)
            {
                this.Selectors.Add(group.Selector.Serialize());
            }

            foreach (PropertySetting setting in group.PropertySettings)
            {
                this.PropertySettings.Add(setting.Serialize());
            }
        }

        /// <summary>Comma-separated keys of the repository items this group is based on.</summary>
        [XmlAttribute]
        public string BasedOn { get; set; }

        public XmlSelectorCollection Selectors { get; set; }

        public XmlPropertySettingCollection PropertySettings { get; set; }


        public PropertySettingGroup Deserialize()
        {
            PropertySettingGroup group = new PropertySettingGroup();
            group.BasedOn = this.BasedOn;
            if (this.Selectors.Count > 0 && this.Selectors[0] != null)
            {
                group.Selector = (ElementSelector)this.Selectors[0].Deserialize();
            }

            foreach (XmlPropertySetting setting in this.PropertySettings)
            {
                PropertySetting runtime = setting.Deserialize();
                if (runtime != null)
                {
                    group.PropertySettings.Add(runtime);
                }
            }

            return group;
        }
    }

    public partial class XmlPropertySettingCollection : XmlNodeCollection<XmlPropertySetting>
    {
        protected override Type[] ItemTypes => new[] { typeof(XmlPropertySetting), typeof(XmlAnimatedPropertySetting) };
    }

    /// <summary>One property (by full name, e.g. "Telerik.WinControls.VisualElement.BackColor") and its value.</summary>
    [XmlInclude(typeof(XmlAnimatedPropertySetting))]
    public partial class XmlPropertySetting : XmlThemeNode
    {
        [XmlAttribute]
        public string Property { get; set; }

        /// <summary>The value: as read from a file it is the written text; set from code it may be any object.</summary>
        [XmlIgnore]
        public object Value { get; set; }

        [XmlAttribute("Value")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ValueText
        {
            get { return ValueConverter.ToText(this.Value); }
            set { this.Value = value; }
        }


        /// <summary>The last part of the property's full name.</summary>
        public string GetPropertyName()
        {
            string property = this.Property ?? string.Empty;
            return property.Substring(property.LastIndexOf('.') + 1);
        }

        /// <summary>The registered property named by <see cref="Property"/>, or null when no loaded type registers it.</summary>
        public RadProperty GetDeserializedProperty()
        {
            return RadProperty.Find(this.Property);
        }

        /// <summary>The runtime setting; null when the property is not registered.</summary>
        public virtual PropertySetting Deserialize()
        {
            RadProperty property = this.GetDeserializedProperty();
            if (property == null)
            {
                return null;
            }

            return new PropertySetting(property, ValueConverter.FromValue(this.Value, property.PropertyType));
        }
    }

    public enum RadAnimationType
    {
        ByStartEndValues,
        ByStep,
    }

    [Flags]
    public enum AnimatorStyles
    {
        DoNotAnimate = 0,
        AnimateWhenApply = 1,
        AnimateWhenUnapply = 2,
        AnimateAlways = AnimateWhenApply | AnimateWhenUnapply,
    }

    public enum LoopType
    {
        None,
        Standard,
        Reversed,
    }

    /// <summary>A setting whose value is reached through an animation (start value, end value, frames).</summary>
    public partial class XmlAnimatedPropertySetting : XmlPropertySetting
    {
        public XmlAnimatedPropertySetting()
        {
            this.Interval = 40;
            this.NumFrames = 4;
            this.AnimatorStyle = AnimatorStyles.AnimateAlways;
        }

        [XmlIgnore]
        public object EndValue { get; set; }

        [XmlAttribute("EndValue")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string EndValueText
        {
            get { return ValueConverter.ToText(this.EndValue); }
            set { this.EndValue = value; }
        }

        [XmlAttribute, DefaultValue(RadAnimationType.ByStartEndValues)]
        public RadAnimationType AnimationType { get; set; }

        [XmlAttribute, DefaultValue(AnimatorStyles.AnimateAlways)]
        public AnimatorStyles AnimatorStyle { get; set; }

        [XmlAttribute, DefaultValue(LoopType.None)]
        public LoopType AnimationLoopType { get; set; }

        [XmlAttribute, DefaultValue(Telerik.WinControls.UI.RadEasingType.Default)]
        public Telerik.WinControls.UI.RadEasingType ApplyEasingType { get; set; }

        [XmlAttribute, DefaultValue(Telerik.WinControls.UI.RadEasingType.Default)]
        public Telerik.WinControls.UI.RadEasingType UnapplyEasingType { get; set; }

        [XmlAttribute, DefaultValue(40)]
        public int Interval { get; set; }

        [XmlAttribute, DefaultValue(4)]
        public int NumFrames { get; set; }

        [XmlAttribute, DefaultValue(false)]
        public bool StartValueIsCurrentValue { get; set; }

        public override PropertySetting Deserialize()
        {
            PropertySetting setting = base.Deserialize();
            if (setting == null)
            {
                return null;
            }

            AnimatedPropertySetting animation = new AnimatedPropertySetting();
            animation.Property = setting.Property;
            animation.StartValue = this.StartValueIsCurrentValue ? null : setting.Value;
            animation.EndValue = ValueConverter.FromValue(this.EndValue, setting.Property.PropertyType);
            animation.Interval = this.Interval;
            animation.NumFrames = this.NumFrames;
            animation.ApplyEasingType = this.ApplyEasingType;
            animation.UnapplyEasingType = this.UnapplyEasingType;
            animation.AnimationType = this.AnimationType;
            animation.AnimatorStyle = this.AnimatorStyle;
            animation.AnimationLoopType = this.AnimationLoopType;
            setting.AnimatedSetting = animation;
            return setting;
        }
    }
}

namespace Telerik.WinControls.Styles
{
    /// <summary>The theme's shared, keyed groups of settings that style groups can be based on.</summary>
    public partial class XmlStyleRepository : XmlThemeNode
    {
        public XmlStyleRepository()
        {
            this.RepositoryItems = new XmlRepositoryItemCollection();
        }

        public XmlRepositoryItemCollection RepositoryItems { get; set; }


        internal bool HasUnknownContent => (this.UnknownAttributes != null && this.UnknownAttributes.Length > 0) || (this.UnknownElements != null && this.UnknownElements.Length > 0) || this.RepositoryItems.UnknownElements.Count > 0;
    }

    public partial class XmlRepositoryItemCollection : XmlNodeCollection<XmlRepositoryItem>
    {
        protected override Type[] ItemTypes => new[] { typeof(XmlRepositoryItem) };
    }

    /// <summary>A keyed, named set of settings of one kind (e.g. "Gradient", "Border").</summary>
    public partial class XmlRepositoryItem : XmlThemeNode
    {
        public XmlRepositoryItem()
        {
            this.Settings = new XmlPropertySettingCollection();
        }

        public XmlRepositoryItem(StyleRepository item) : this()
        {
            this.Key = item.Key;
            this.DisplayName = item.Name;
            this.ItemType = item.ItemType;
            foreach (PropertySetting setting in item.Settings)
            {
                this.Settings.Add(setting.Serialize());
            }
        }

        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string ItemType { get; set; }

        public XmlPropertySettingCollection Settings { get; set; }


        public int Count => this.Settings.Count;

        public XmlPropertySetting this[int index]
        {
            get { return this.Settings[index]; }
            set { this.Settings[index] = value; }
        }

        public void Add(XmlPropertySetting setting) => this.Settings.Add(setting);

        public bool Remove(XmlPropertySetting setting) => this.Settings.Remove(setting);

        public IEnumerator<XmlPropertySetting> GetEnumerator() => this.Settings.GetEnumerator();

        public StyleRepository Deserialize()
        {
            StyleRepository item = new StyleRepository(this.ItemType, this.DisplayName, this.Key);
            foreach (XmlPropertySetting setting in this.Settings)
            {
                PropertySetting runtime = setting.Deserialize();
                if (runtime != null)
                {
                    item.Settings.Add(runtime);
                }
            }

            return item;
        }
    }
}
