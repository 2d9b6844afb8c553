// Stand-in for the control library's base objects (Telerik.WinControls): DisposableObject and
// RadObject, the holder of layered property values (default, inherited, style, local, animation).
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.WinControls
{
    public partial class DisposableObject : IDisposable
    {
        [Browsable(false)]
        public bool IsDisposed { get; private set; }
        [Browsable(false)]
        public bool IsDisposing { get; private set; }

        public event EventHandler Disposed;

        public void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.IsDisposing = true;
            this.DisposeManagedResources();
            this.DisposeUnmanagedResources();
            this.IsDisposing = false;
            this.IsDisposed = true;
            this.Disposed?.Invoke(this, EventArgs.Empty);
            GC.SuppressFinalize(this);
        }

        protected virtual void DisposeManagedResources()
        {
        }

        protected virtual void DisposeUnmanagedResources()
        {
        }
    }

    public partial class RadObject : DisposableObject, INotifyPropertyChanged
    {
        private sealed class ValueEntry
        {
            public bool HasLocal, HasStyle, HasAnimation, HasDefaultOverride;
            public object Local, Style, Animation, DefaultOverride;
        }

        private readonly Dictionary<RadProperty, ValueEntry> values = new Dictionary<RadProperty, ValueEntry>();

        public event RadPropertyChangedEventHandler RadPropertyChanged;
        public event RadPropertyChangingEventHandler RadPropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The object values inherit from, when a property's metadata allows it.</summary>
        protected virtual RadObject InheritanceParent => null;

        public object GetValue(RadProperty property)
        {
            ValueSource source;
            return this.GetValueCore(property, out source);
        }

        public ValueSource GetValueSource(RadProperty property)
        {
            ValueSource source;
            this.GetValueCore(property, out source);
            return source;
        }

        private object GetValueCore(RadProperty property, out ValueSource source)
        {
            ValueEntry entry;
            if (this.values.TryGetValue(property, out entry))
            {
                if (entry.HasAnimation) { source = ValueSource.Animation; return entry.Animation; }
                if (entry.HasLocal) { source = ValueSource.Local; return entry.Local; }
                if (entry.HasStyle) { source = ValueSource.Style; return entry.Style; }
            }

            RadElementPropertyMetadata metadata = property.DefaultMetadata as RadElementPropertyMetadata;
            RadObject parent = this.InheritanceParent;
            if (metadata != null && metadata.CanInheritValue && parent != null && parent.IsPropertyApplicable(property))
            {
                ValueSource parentSource;
                object inherited = parent.GetValueCore(property, out parentSource);
                if (parentSource != ValueSource.DefaultValue)
                {
                    source = ValueSource.Inherited;
                    return inherited;
                }
            }

            if (entry != null && entry.HasDefaultOverride)
            {
                source = ValueSource.DefaultValueOverride;
                return entry.DefaultOverride;
            }

            source = ValueSource.DefaultValue;
            return property.GetDefaultValue();
        }

        internal bool IsPropertyApplicable(RadProperty property)
        {
            return property.IsAttached || property.OwnerType.IsInstanceOfType(this);
        }

        public void SetValue(RadProperty property, object value)
        {
            this.ChangeValue(property, e => { e.HasLocal = true; e.Local = value; });
        }

        public void SetDefaultValueOverride(RadProperty property, object value)
        {
            this.ChangeValue(property, e => { e.HasDefaultOverride = true; e.DefaultOverride = value; });
        }

        /// <summary>Sets the value a theme gives the property (below a local value).</summary>
        internal void SetStyleValue(RadProperty property, object value)
        {
            this.ChangeValue(property, e => { e.HasStyle = true; e.Style = value; });
        }

        internal void SetAnimatedValue(RadProperty property, object value)
        {
            this.ChangeValue(property, e => { e.HasAnimation = true; e.Animation = value; });
        }

        public void ResetValue(RadProperty property)
        {
            this.ResetValue(property, ValueResetFlags.Local);
        }

        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (!this.values.ContainsKey(property))
            {
                return;
            }

            this.ChangeValue(property, e =>
            {
                if ((flags & ValueResetFlags.Local) != 0) { e.HasLocal = false; e.Local = null; }
                if ((flags & ValueResetFlags.Style) != 0) { e.HasStyle = false; e.Style = null; }
                if ((flags & ValueResetFlags.Animation) != 0) { e.HasAnimation = false; e.Animation = null; }
                if ((flags & ValueResetFlags.DefaultValueOverride) != 0) { e.HasDefaultOverride = false; e.DefaultOverride = null; }
            });
        }

        /// <summary>Every property of this object that holds a value set locally, by a style or by an animation.</summary>
        internal IEnumerable<RadProperty> GetPropertiesWithValues()
        {
            return new List<RadProperty>(this.values.Keys);
        }

        /// <summary>Which of the object's properties an editor shows; null: the element's stylable ones.</summary>
        public Telerik.WinControls.UI.PropertyFilter PropertyFilter { get; set; }

        public RadProperty GetRegisteredRadProperty(string propertyName)
        {
            return RadProperty.Find(this.GetType(), propertyName);
        }

        public IEnumerable<RadProperty> GetRegisteredRadProperties()
        {
            return RadProperty.GetProperties(this.GetType());
        }

        private void ChangeValue(RadProperty property, Action<ValueEntry> change)
        {
            ValueSource oldSource;
            object oldValue = this.GetValueCore(property, out oldSource);

            ValueEntry entry;
            if (!this.values.TryGetValue(property, out entry))
            {
                entry = new ValueEntry();
            }

            ValueEntry backup = (ValueEntry)entry.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(entry, null);
            change(entry);
            this.values[property] = entry;

            ValueSource newSource;
            object newValue = this.GetValueCore(property, out newSource);
            if (Equals(oldValue, newValue) && oldSource == newSource)
            {
                return;
            }

            if (this.RadPropertyChanging != null)
            {
                RadPropertyChangingEventArgs changing = new RadPropertyChangingEventArgs(property, oldValue, newValue);
                this.RadPropertyChanging(this, changing);
                if (changing.Cancel)
                {
                    this.values[property] = backup;
                    return;
                }
            }

            this.OnPropertyChanged(new RadPropertyChangedEventArgs(property, oldSource, oldValue, newSource, newValue));
        }

        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            this.RadPropertyChanged?.Invoke(this, e);
            this.OnNotifyPropertyChanged(e.Property.Name);
        }

        protected virtual void OnNotifyPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
