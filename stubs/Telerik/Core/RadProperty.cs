// Stand-in for the control library's property system (Telerik.WinControls): registered
// properties with metadata, value sources and change notifications, written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Telerik.WinControls
{
    [Flags]
    public enum ElementPropertyOptions
    {
        None = 0,
        CanInheritValue = 1,
        AffectsDisplay = 2,
        AffectsMeasure = 4,
        AffectsArrange = 8,
        AffectsParentMeasure = 16,
        AffectsParentArrange = 32,
        InvalidatesLayout = 64,
        AffectsLayout = 128,
        AffectsTheme = 256,
        Cancelable = 512,
    }

    /// <summary>Where the current value of a property comes from; later members win.</summary>
    public enum ValueSource
    {
        Unknown,
        DefaultValue,
        DefaultValueOverride,
        Inherited,
        Style,
        Local,
        Animation,
    }

    [Flags]
    public enum ValueResetFlags
    {
        None = 0,
        Local = 1,
        Style = 2,
        Animation = 4,
        DefaultValueOverride = 8,
        All = Local | Style | Animation | DefaultValueOverride,
    }

    public partial class RadPropertyMetadata
    {
        public RadPropertyMetadata() { }

        public RadPropertyMetadata(object defaultValue)
        {
            this.DefaultValue = defaultValue;
        }

        public object DefaultValue { get; set; }
    }

    public partial class RadElementPropertyMetadata : RadPropertyMetadata
    {
        public RadElementPropertyMetadata(object defaultValue) : base(defaultValue) { }

        public RadElementPropertyMetadata(object defaultValue, ElementPropertyOptions options) : base(defaultValue)
        {
            this.Options = options;
        }

        public ElementPropertyOptions Options { get; set; }

        public bool CanInheritValue => (this.Options & ElementPropertyOptions.CanInheritValue) != 0;
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public partial class RadPropertyDefaultValueAttribute : Attribute
    {
        public RadPropertyDefaultValueAttribute(string propertyName, Type ownerType)
        {
            this.PropertyName = propertyName;
            this.OwnerType = ownerType;
        }

        public string PropertyName { get; }
        public Type OwnerType { get; }
    }

    /// <summary>A property registered on an owner type; values live in <see cref="RadObject"/>s.</summary>
    public partial class RadProperty
    {
        private static readonly Dictionary<string, RadProperty> registry = new Dictionary<string, RadProperty>(StringComparer.Ordinal);
        private static readonly object sync = new object();
        private static int nextIndex;

        private RadProperty(string name, Type propertyType, Type ownerType, RadPropertyMetadata metadata, bool attached)
        {
            this.Name = name;
            this.PropertyType = propertyType;
            this.OwnerType = ownerType;
            this.DefaultMetadata = metadata ?? new RadPropertyMetadata(propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
            this.IsAttached = attached;
            this.GlobalIndex = nextIndex++;
        }

        /// <summary>Stands for "no value" where a value is asked for (e.g. a setting that is not there).</summary>
        public static readonly object UnsetValue = new object();

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }
        public RadPropertyMetadata DefaultMetadata { get; }
        public bool IsAttached { get; }
        public int GlobalIndex { get; }
        public string FullName => this.OwnerType.FullName + "." + this.Name;

        public static RadProperty Register(string name, Type propertyType, Type ownerType, RadPropertyMetadata typeMetadata)
        {
            return Add(new RadProperty(name, propertyType, ownerType, typeMetadata, false));
        }

        public static RadProperty RegisterAttached(string name, Type propertyType, Type ownerType, RadPropertyMetadata defaultMetadata)
        {
            return Add(new RadProperty(name, propertyType, ownerType, defaultMetadata, true));
        }

        private static RadProperty Add(RadProperty property)
        {
            lock (sync)
            {
                // A second registration of the same owner and name keeps the first one.
                RadProperty existing;
                // The library throws an ArgumentException on a second registration of the same
                // owner and name instead of giving back the first property.
                if (registry.TryGetValue(property.FullName, out existing))
                {
                    return existing;
                }

                registry[property.FullName] = property;
                return property;
            }
        }

        /// <summary>Finds a property by owner type and name, walking up the owner's base types.</summary>
        public static RadProperty Find(Type ownerType, string name)
        {
            for (Type type = ownerType; type != null; type = type.BaseType)
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                RadProperty property;
                lock (sync)
                {
                    if (registry.TryGetValue(type.FullName + "." + name, out property))
                    {
                        return property;
                    }
                }
            }

            return null;
        }

        /// <summary>Finds a property by its full name, e.g. "Telerik.WinControls.VisualElement.BackColor".</summary>
        public static RadProperty Find(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
            {
                return null;
            }

            lock (sync)
            {
                RadProperty property;
                if (registry.TryGetValue(fullName, out property))
                {
                    return property;
                }
            }

            // The owner's static fields may not have run yet: find the type and run them.
            int dot = fullName.LastIndexOf('.');
            if (dot <= 0)
            {
                return null;
            }

            Type owner = TypeResolver.Resolve(fullName.Substring(0, dot));
            return owner == null ? null : Find(owner, fullName.Substring(dot + 1));
        }

        internal static IList<RadProperty> GetProperties(Type ownerType)
        {
            List<RadProperty> result = new List<RadProperty>();
            for (Type type = ownerType; type != null; type = type.BaseType)
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }

            lock (sync)
            {
                foreach (RadProperty property in registry.Values)
                {
                    if (property.OwnerType.IsAssignableFrom(ownerType))
                    {
                        result.Add(property);
                    }
                }
            }

            return result;
        }

        public object GetDefaultValue() => this.DefaultMetadata.DefaultValue;

        public override string ToString() => this.FullName;
    }

    public partial class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty property, ValueSource oldValueSource, object oldValue, ValueSource newValueSource, object newValue)
        {
            this.Property = property;
            this.OldValueSource = oldValueSource;
            this.OldValue = oldValue;
            this.NewValueSource = newValueSource;
            this.NewValue = newValue;
        }

        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
        public ValueSource OldValueSource { get; }
        public ValueSource NewValueSource { get; }
    }

    public delegate void RadPropertyChangedEventHandler(object sender, RadPropertyChangedEventArgs e);

    public partial class RadPropertyChangingEventArgs : CancelEventArgs
    {
        public RadPropertyChangingEventArgs(RadProperty property, object oldValue, object newValue)
        {
            this.Property = property;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void RadPropertyChangingEventHandler(object sender, RadPropertyChangingEventArgs e);

    /// <summary>Resolves a type by full name across the loaded assemblies.</summary>
    internal static class TypeResolver
    {
        public static Type Resolve(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            Type type = Type.GetType(typeName, false);
            if (type != null)
            {
                return type;
            }

            // An assembly-qualified name whose assembly is not loaded: try by full name alone.
            int comma = typeName.IndexOf(',');
            string fullName = comma > 0 ? typeName.Substring(0, comma).Trim() : typeName;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }
    }
}
