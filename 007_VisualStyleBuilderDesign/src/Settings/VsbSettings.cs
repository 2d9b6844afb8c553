/*
 * Stores the designer's per-user settings as fields with defaults. Each property setter goes
 * through SetValue, which stores the value and raises PropertyChanged only when the value differs.
 * Load, Save and CopyFrom all work from one reflected list: every public instance property with
 * both a getter and a setter. Load and Save write that list to an XML file as one child element of
 * the root per property, converted by the property type's TypeConverter under the invariant
 * culture. CopyFrom assigns through the same setters, so listeners see each setting that changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// The designer's user settings, kept per user in an XML file under the application data
    /// folder; a change raises PropertyChanged with the setting's name.
    /// </summary>
    public class VsbSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// These initializers are the values that stay in force when no settings file exists or
        /// when the file has no element for a setting.
        /// </summary>
        private string themeName = ChangeThemeCommand.DefaultTheme;
        private bool promptForSave = true;
        private string exportPackagesFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        private bool lockItemNameAndKey;
        private bool showDeleteRepositoryConfirmationDialog = true;
        private bool saveAutoRecoveryData = true;
        /// <summary>
        /// 5 * 60000 = 300000 milliseconds, so the default auto-recovery interval is five minutes.
        /// </summary>
        private int saveAutoRecoveryDataInterval = 5 * 60000;
        private bool useReflectionOnPreviewImages;
        private Color designViewBackColor = Color.White;
        private Size designViewGridMajorTicks = new Size(100, 100);
        private Size designViewGridMinorTicks = new Size(10, 10);
        private Color designViewGridMajorTickColor = Color.Silver;
        private Color designViewGridMinorTickColor = Color.Gainsboro;
        private bool showDesignViewGridMajorTicks = true;
        private bool showDesignViewGridMinorTicks = true;
        private bool snapToDesignViewGrid;

        public VsbSettings()
        {
        }

        /// <summary>
        /// The copy runs inside the constructor, before any handler can be attached, so it raises
        /// no events.
        /// </summary>
        public VsbSettings(VsbSettings source)
        {
            this.CopyFrom(source);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The folder holding the settings and the dock layout of the current user.
        /// </summary>
        public static string SettingsFolder
        {
            get
            {
                // Lies under the roaming application data folder of the current user. Nothing here
                // creates it; Save and the storage manager create it before they write.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VisualStyleBuilder");
            }
        }

        public static string SettingsFile
        {
            get { return Path.Combine(SettingsFolder, "Settings.xml"); }
        }

        public static string LayoutFile
        {
            get { return Path.Combine(SettingsFolder, "DockLayout.xml"); }
        }

        public string ThemeName
        {
            get { return this.themeName; }
            // An equal value raises no event. The name string must match the property name,
            // because listeners and the reflected Load/Save list both use names.
            set { this.SetValue(ref this.themeName, value, "ThemeName"); }
        }

        public bool PromptForSave
        {
            get { return this.promptForSave; }
            set { this.SetValue(ref this.promptForSave, value, "PromptForSave"); }
        }

        public string ExportPackagesFolder
        {
            get { return this.exportPackagesFolder; }
            set { this.SetValue(ref this.exportPackagesFolder, value, "ExportPackagesFolder"); }
        }

        public bool LockItemNameAndKey
        {
            get { return this.lockItemNameAndKey; }
            set { this.SetValue(ref this.lockItemNameAndKey, value, "LockItemNameAndKey"); }
        }

        public bool ShowDeleteRepositoryConfirmationDialog
        {
            get { return this.showDeleteRepositoryConfirmationDialog; }
            set { this.SetValue(ref this.showDeleteRepositoryConfirmationDialog, value, "ShowDeleteRepositoryConfirmationDialog"); }
        }

        public bool SaveAutoRecoveryData
        {
            get { return this.saveAutoRecoveryData; }
            set { this.SetValue(ref this.saveAutoRecoveryData, value, "SaveAutoRecoveryData"); }
        }

        /// <summary>
        /// Milliseconds between two auto-recovery saves.
        /// </summary>
        public int SaveAutoRecoveryDataInterval
        {
            get { return this.saveAutoRecoveryDataInterval; }
            set { this.SetValue(ref this.saveAutoRecoveryDataInterval, value, "SaveAutoRecoveryDataInterval"); }
        }

        public bool UseReflectionOnPreviewImages
        {
            get { return this.useReflectionOnPreviewImages; }
            set { this.SetValue(ref this.useReflectionOnPreviewImages, value, "UseReflectionOnPreviewImages"); }
        }

        public Color DesignViewBackColor
        {
            get { return this.designViewBackColor; }
            // Color.Equals also compares names, so a known colour and the same ARGB built with
            // FromArgb count as different and raise PropertyChanged.
            set { this.SetValue(ref this.designViewBackColor, value, "DesignViewBackColor"); }
        }

        public Size DesignViewGridMajorTicks
        {
            get { return this.designViewGridMajorTicks; }
            set { this.SetValue(ref this.designViewGridMajorTicks, value, "DesignViewGridMajorTicks"); }
        }

        public Size DesignViewGridMinorTicks
        {
            get { return this.designViewGridMinorTicks; }
            set { this.SetValue(ref this.designViewGridMinorTicks, value, "DesignViewGridMinorTicks"); }
        }

        public Color DesignViewGridMajorTickColor
        {
            get { return this.designViewGridMajorTickColor; }
            set { this.SetValue(ref this.designViewGridMajorTickColor, value, "DesignViewGridMajorTickColor"); }
        }

        public Color DesignViewGridMinorTickColor
        {
            get { return this.designViewGridMinorTickColor; }
            set { this.SetValue(ref this.designViewGridMinorTickColor, value, "DesignViewGridMinorTickColor"); }
        }

        public bool ShowDesignViewGridMajorTicks
        {
            get { return this.showDesignViewGridMajorTicks; }
            set { this.SetValue(ref this.showDesignViewGridMajorTicks, value, "ShowDesignViewGridMajorTicks"); }
        }

        public bool ShowDesignViewGridMinorTicks
        {
            get { return this.showDesignViewGridMinorTicks; }
            set { this.SetValue(ref this.showDesignViewGridMinorTicks, value, "ShowDesignViewGridMinorTicks"); }
        }

        public bool SnapToDesignViewGrid
        {
            get { return this.snapToDesignViewGrid; }
            set { this.SetValue(ref this.snapToDesignViewGrid, value, "SnapToDesignViewGrid"); }
        }

        /// <summary>
        /// Takes every setting of <paramref name="source"/>; each one that differs raises PropertyChanged.
        /// </summary>
        public void CopyFrom(VsbSettings source)
        {
            // Because the list is built by reflection, a new public read-write instance property
            // is copied, loaded and saved with no other change. A null source makes GetValue
            // throw.
            foreach (PropertyInfo property in GetSettingProperties())
            {
                property.SetValue(this, property.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// Reads the settings file of the user; a missing file or an unreadable setting keeps the default.
        /// </summary>
        public void Load()
        {
            // A missing file leaves every field at its current value, which on a new instance is
            // its default.
            if (!File.Exists(SettingsFile))
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            // Only malformed XML is swallowed here; an I/O or access error from document.Load
            // reaches the caller.
            try
            {
                document.Load(SettingsFile);
            }
            catch (XmlException)
            {
                return;
            }

            foreach (PropertyInfo property in GetSettingProperties())
            {
                // Takes the first child of the root named after the property, e.g.
                // <SnapToDesignViewGrid>True</SnapToDesignViewGrid>. The root's own name is not
                // checked.
                XmlElement element = document.DocumentElement[property.Name];
                if (element == null)
                {
                    continue;
                }

                try
                {
                    // Mirrors Save, so text such as "100, 100" for a Size reads back the same
                    // whatever the user's locale.
                    TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                    property.SetValue(this, converter.ConvertFromString(null, CultureInfo.InvariantCulture, element.InnerText), null);
                }
                catch (Exception ex) when (ex is FormatException || ex is NotSupportedException || ex is ArgumentException)
                {
                }
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(SettingsFolder);
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("VsbSettings");
            document.AppendChild(root);
            foreach (PropertyInfo property in GetSettingProperties())
            {
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                XmlElement element = document.CreateElement(property.Name);
                // Writes invariant-culture text: Size(10, 10) becomes "10, 10" and true becomes
                // "True". The whole file is rewritten on every save.
                element.InnerText = converter.ConvertToString(null, CultureInfo.InvariantCulture, property.GetValue(this, null));
                root.AppendChild(element);
            }

            document.Save(SettingsFile);
        }

        private static PropertyInfo[] GetSettingProperties()
        {
            // Taking instance properties only leaves out the static path properties. Requiring
            // both accessors keeps out anything that could not be read back.
            return Array.FindAll(typeof(VsbSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance),
                p => p.CanRead && p.CanWrite);
        }

        private void SetValue<T>(ref T field, T value, string propertyName)
        {
            // This is the static object.Equals: two nulls are equal, and value types compare by
            // value after boxing.
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            // Reading the handler into a local once means an unsubscribe between the null check
            // and the call cannot leave it null.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
