// Stand-in for the control library's theme registry (Telerik.WinControls): Theme, ThemeRepository,
// ThemeResolutionService (register, look up, apply to a control tree) and the theme readers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.Serialization;
using Telerik.WinControls.Styles;

namespace Telerik.WinControls
{
    public enum ThemeStorageType
    {
        File,
        Resource,
    }

    /// <summary>A named set of style groups and the repository items they can be based on.</summary>
    public partial class Theme
    {
        public Theme(string name)
        {
            this.Name = name;
            this.StyleGroups = new List<StyleGroup>();
            this.Repositories = new List<StyleRepository>();
        }

        public string Name { get; set; }

        public List<StyleGroup> StyleGroups { get; }

        public List<StyleRepository> Repositories { get; }

        /// <summary>
        /// Maps a border primitive's property onto an element that draws its own border
        /// (ForeColor to BorderColor, Width to BorderWidth, ...); other properties stay as they are.
        /// </summary>
        public static RadProperty BorderPropertyMapper(RadProperty property, RadObject target)
        {
            if (property == null || target == null || property.OwnerType.Name != "BorderPrimitive" || property.OwnerType.IsInstanceOfType(target))
            {
                return property;
            }

            string name = property.Name == "ForeColor" ? "BorderColor" : property.Name.StartsWith("Border", StringComparison.Ordinal) ? property.Name : "Border" + property.Name;
            return RadProperty.Find(target.GetType(), name);
        }

        public StyleRepository FindRepository(string key)
        {
            return this.Repositories.Find(item => item.Key == key);
        }

        /// <summary>
        /// Adds the other theme's style groups to this one. A group registered like one of ours
        /// (same registration) has its setting groups added to ours, or replacing ours when
        /// <paramref name="replaceExistingStyles"/>; other groups are added as they are. With
        /// <paramref name="mergeRepositories"/> repository items whose key we lack are added too.
        /// </summary>
        public void Combine(Theme theme, bool replaceExistingStyles, bool mergeRepositories)
        {
            if (theme == null || theme == this)
            {
                return;
            }

            foreach (StyleGroup source in theme.StyleGroups)
            {
                StyleGroup target = this.FindMatchingGroup(source);
                if (target == null)
                {
                    this.StyleGroups.Add(source);
                    continue;
                }

                if (replaceExistingStyles)
                {
                    target.PropertySettingGroups.Clear();
                }

                target.PropertySettingGroups.AddRange(source.PropertySettingGroups);
            }

            if (mergeRepositories)
            {
                foreach (StyleRepository item in theme.Repositories)
                {
                    if (this.FindRepository(item.Key) == null)
                    {
                        this.Repositories.Add(item);
                    }
                }
            }
        }

        private StyleGroup FindMatchingGroup(StyleGroup source)
        {
            foreach (StyleGroup group in this.StyleGroups)
            {
                foreach (StyleRegistration registration in group.Registrations)
                {
                    foreach (StyleRegistration other in source.Registrations)
                    {
                        if (registration.Key == other.Key)
                        {
                            return group;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>Links every setting group to the repository items its BasedOn names.</summary>
        public void MergeRepositories()
        {
            foreach (StyleRepository item in this.Repositories)
            {
                item.Initialize();
            }

            foreach (StyleGroup group in this.StyleGroups)
            {
                foreach (PropertySettingGroup settingGroup in group.PropertySettingGroups)
                {
                    settingGroup.Repositories.Clear();
                    foreach (string key in settingGroup.GetBasedOnRepositoryItems())
                    {
                        StyleRepository item = this.FindRepository(key);
                        if (item != null)
                        {
                            settingGroup.Repositories.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>The runtime form of a theme file.</summary>
        public static Theme FromXmlTheme(XmlTheme xmlTheme)
        {
            Theme theme = new Theme(xmlTheme.ThemeName);
            if (xmlTheme.BuilderRegistrations != null)
            {
                foreach (XmlStyleBuilderRegistration registration in xmlTheme.BuilderRegistrations)
                {
                    StyleGroup group = new StyleGroup();
                    foreach (RadStylesheetRelation relation in registration.StylesheetRelations)
                    {
                        group.Registrations.Add(new StyleRegistration(relation.RegistrationType, relation.ElementType, relation.ControlType, relation.ElementName, relation.ControlName));
                    }

                    XmlStyleSheet sheet = registration.BuilderData as XmlStyleSheet;
                    if (sheet != null)
                    {
                        group.PropertySettingGroups.AddRange(sheet.GetStyleSheet().PropertySettingGroups);
                    }

                    theme.StyleGroups.Add(group);
                }
            }

            if (xmlTheme.StyleRepository != null)
            {
                foreach (XmlRepositoryItem item in xmlTheme.StyleRepository.RepositoryItems)
                {
                    theme.Repositories.Add(item.Deserialize());
                }
            }

            theme.MergeRepositories();
            return theme;
        }
    }

    /// <summary>The registered themes, by name.</summary>
    public static partial class ThemeRepository
    {
        private static readonly Dictionary<string, Theme> themes = new Dictionary<string, Theme>(StringComparer.Ordinal);

        public static IEnumerable<Theme> RegisteredThemes
        {
            get
            {
                lock (themes)
                {
                    return new List<Theme>(themes.Values);
                }
            }
        }

        /// <summary>Registers the theme; one already registered under the name takes in its styles.</summary>
        public static void Add(Theme theme)
        {
            Add(theme, false);
        }

        public static void Add(Theme theme, bool replace)
        {
            lock (themes)
            {
                Theme existing;
                if (!replace && themes.TryGetValue(theme.Name ?? string.Empty, out existing) && existing != theme)
                {
                    existing.Combine(theme, true, true);
                    existing.MergeRepositories();
                    return;
                }

                themes[theme.Name ?? string.Empty] = theme;
            }
        }

        public static Theme FindTheme(string themeName)
        {
            lock (themes)
            {
                Theme theme;
                themes.TryGetValue(themeName ?? string.Empty, out theme);
                return theme;
            }
        }

        public static bool Remove(string themeName)
        {
            lock (themes)
            {
                return themes.Remove(themeName ?? string.Empty);
            }
        }
    }

    public partial class ResolveStyleBuilderEventArgs : EventArgs
    {
        public ResolveStyleBuilderEventArgs(string themeName, StyleGroup builder)
        {
            this.ThemeName = themeName;
            this.Builder = builder;
        }

        public string ThemeName { get; }

        /// <summary>The style group found; a handler may replace it or set it to null to use none.</summary>
        public StyleGroup Builder { get; set; }
    }

    public delegate void ResolveStyleBuilderEventHandler(object sender, ResolveStyleBuilderEventArgs e);

    public partial class ThemeChangedEventArgs : EventArgs
    {
        public ThemeChangedEventArgs(string themeName)
        {
            this.ThemeName = themeName;
        }

        public string ThemeName { get; }
    }

    public delegate void ThemeChangedEventHandler(object sender, ThemeChangedEventArgs e);

    /// <summary>Registers themes and applies them to the controls that name them.</summary>
    public static partial class ThemeResolutionService
    {
        private static int suspendCount;
        private static readonly List<string> pendingChanges = new List<string>();

        public static event ResolveStyleBuilderEventHandler ResolveStyleBuilder;

        public static event ThemeChangedEventHandler ApplicationThemeChanged;

        /// <summary>Reads a theme file (XML, or a .tssp package) from disk or from an embedded resource of a loaded assembly, and registers it.</summary>
        public static bool RegisterThemeFromStorage(ThemeStorageType storageType, string location)
        {
            Theme theme;
            if (storageType == ThemeStorageType.File)
            {
                theme = location.EndsWith(".tssp", StringComparison.OrdinalIgnoreCase) ? new TSSPThemeReader(false).Read(location) : new XMLThemeReader(false).Read(location);
            }
            else
            {
                theme = ReadFromResource(location);
            }

            if (theme == null)
            {
                return false;
            }

            ThemeRepository.Add(theme);
            RaiseThemeChanged(theme.Name, null);
            return true;
        }

        private static Theme ReadFromResource(string resourceName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        continue;
                    }

                    if (resourceName.EndsWith(".tssp", StringComparison.OrdinalIgnoreCase))
                    {
                        return TSSPThemeReader.ReadPackage((RadThemePackage)RadArchivePackage.Decompress(stream, typeof(RadThemePackage)));
                    }

                    using (XmlTextReader reader = new XmlTextReader(stream) { XmlResolver = null })
                    {
                        return Theme.FromXmlTheme(XmlTheme.LoadFromReader(reader));
                    }
                }
            }

            return null;
        }

        public static void RegisterStyleBuilder(StyleGroup styleGroup, string themeName)
        {
            Theme theme = EnsureTheme(themeName);
            if (!theme.StyleGroups.Contains(styleGroup))
            {
                theme.StyleGroups.Add(styleGroup);
            }

            RaiseThemeChanged(themeName, null);
        }

        public static void UnregisterStyleSheetBuilder(StyleGroup styleGroup)
        {
            foreach (Theme theme in ThemeRepository.RegisteredThemes)
            {
                if (theme.StyleGroups.Remove(styleGroup))
                {
                    RaiseThemeChanged(theme.Name, null);
                }
            }
        }

        public static StyleGroup[] GetStyleSheetBuilders(string themeName)
        {
            Theme theme = ThemeRepository.FindTheme(themeName);
            return theme == null ? new StyleGroup[0] : theme.StyleGroups.ToArray();
        }

        public static void EnsureThemeRegistered(string themeName)
        {
            EnsureTheme(themeName);
        }

        private static Theme EnsureTheme(string themeName)
        {
            Theme theme = ThemeRepository.FindTheme(themeName);
            if (theme == null)
            {
                theme = new Theme(themeName);
                ThemeRepository.Add(theme);
            }

            return theme;
        }

        /// <summary>Empties the theme's styles (it stays registered).</summary>
        public static void ClearTheme(string themeName)
        {
            Theme theme = ThemeRepository.FindTheme(themeName);
            if (theme != null)
            {
                theme.StyleGroups.Clear();
                theme.Repositories.Clear();
                RaiseThemeChanged(themeName, null);
            }
        }

        public static void RemoveThemeRegistration(string themeName)
        {
            if (ThemeRepository.Remove(themeName))
            {
                RaiseThemeChanged(themeName, null);
            }
        }

        public static void SuspendThemeChange()
        {
            suspendCount++;
        }

        public static void ResumeThemeChange()
        {
            ResumeThemeChange(true);
        }

        /// <summary>Ends a suspension; the last one re-applies the themes changed meanwhile when asked to.</summary>
        public static void ResumeThemeChange(bool raiseChanged)
        {
            if (suspendCount > 0)
            {
                suspendCount--;
            }

            if (suspendCount > 0)
            {
                return;
            }

            string[] pending = pendingChanges.ToArray();
            pendingChanges.Clear();
            if (raiseChanged)
            {
                foreach (string themeName in pending)
                {
                    RaiseThemeChanged(themeName, null);
                }
            }
        }

        /// <summary>Re-applies the theme to every open control that uses it (or only to the given control tree).</summary>
        public static void RaiseThemeChanged(string themeName, Control control)
        {
            if (suspendCount > 0)
            {
                if (!pendingChanges.Contains(themeName))
                {
                    pendingChanges.Add(themeName);
                }

                return;
            }

            ApplicationThemeChanged?.Invoke(null, new ThemeChangedEventArgs(themeName));
            if (control != null)
            {
                ReapplyTree(control, themeName);
                return;
            }

            foreach (Form form in Application.OpenForms)
            {
                ReapplyTree(form, themeName);
            }
        }

        private static void ReapplyTree(Control control, string themeName)
        {
            RadControl radControl = control as RadControl;
            if (radControl != null && radControl.ThemeName == themeName && radControl.IsElementTreeLoaded)
            {
                radControl.ThemeName = themeName;
            }

            foreach (Control child in control.Controls)
            {
                ReapplyTree(child, themeName);
            }
        }

        /// <summary>Gives the control and every control under it this theme.</summary>
        public static void ApplyThemeToControlTree(Control control, string themeName)
        {
            if (control == null)
            {
                return;
            }

            IComponentTreeHandler handler = control as IComponentTreeHandler;
            if (handler != null)
            {
                handler.ThemeName = themeName;
            }
            else
            {
                Telerik.WinControls.UI.RadForm form = control as Telerik.WinControls.UI.RadForm;
                if (form != null)
                {
                    form.ThemeName = themeName;
                }
            }

            foreach (Control child in control.Controls)
            {
                ApplyThemeToControlTree(child, themeName);
            }
        }

        /// <summary>
        /// Applies the theme to a control's element tree: every value a theme gave is removed, then
        /// each style group registered for the control (or for an element type in the tree) applies
        /// its setting groups to the elements their selectors pick.
        /// </summary>
        internal static void ApplyTheme(IComponentTreeHandler handler)
        {
            RootRadElement root = handler.RootElement;
            root.ResetStyleSettings(true);
            Theme theme = ThemeRepository.FindTheme(handler.ThemeName);
            if (theme == null)
            {
                return;
            }

            foreach (StyleGroup group in theme.StyleGroups.ToArray())
            {
                StyleGroup builder = group;
                if (ResolveStyleBuilder != null)
                {
                    ResolveStyleBuilderEventArgs args = new ResolveStyleBuilderEventArgs(handler.ThemeName, group);
                    ResolveStyleBuilder(null, args);
                    builder = args.Builder;
                }

                if (builder == null)
                {
                    continue;
                }

                foreach (RadElement scope in FindScopes(handler, root, builder))
                {
                    foreach (PropertySettingGroup settingGroup in builder.PropertySettingGroups)
                    {
                        IEnumerable<RadElement> targets = settingGroup.Selector != null ? (IEnumerable<RadElement>)settingGroup.Selector.GetSelectedElements(scope) : new[] { scope };
                        foreach (RadElement element in targets)
                        {
                            settingGroup.Apply(element);
                        }
                    }
                }
            }
        }

        /// <summary>The elements a style group styles from: the root when it is registered for the
        /// control type, or each element of a registered element type (for the control type, if one is named).</summary>
        private static IEnumerable<RadElement> FindScopes(IComponentTreeHandler handler, RootRadElement root, StyleGroup group)
        {
            List<RadElement> scopes = new List<RadElement>();
            foreach (StyleRegistration registration in group.Registrations)
            {
                bool controlMatches = string.IsNullOrEmpty(registration.ControlType) || registration.ControlType == handler.ThemeClassName;
                if (!controlMatches || (!string.IsNullOrEmpty(registration.ControlName) && !(handler is Control c && c.Name == registration.ControlName)))
                {
                    continue;
                }

                foreach (RadElement element in root.GetDescendants(true))
                {
                    bool typeMatches = string.IsNullOrEmpty(registration.ElementType)
                        ? element == root
                        : element.GetThemeEffectiveType().FullName == registration.ElementType || (element == root && registration.ElementType == typeof(RootRadElement).FullName);
                    bool nameMatches = string.IsNullOrEmpty(registration.ElementName) || element.Name == registration.ElementName;
                    if (typeMatches && nameMatches && (element == root || !handler.ControlDefinesThemeForElement(element) || !string.IsNullOrEmpty(registration.ControlType)) && !scopes.Contains(element))
                    {
                        scopes.Add(element);
                    }
                }
            }

            return scopes;
        }
    }

    public partial class RadControl
    {
        /// <summary>Applies the theme, then repaints the control with the values it gave.</summary>
        partial void ApplyThemeCore()
        {
            ThemeResolutionService.ApplyTheme(this);
            this.Invalidate();
        }
    }

    /// <summary>Reads a theme XML file into a runtime theme.</summary>
    public partial class XMLThemeReader
    {
        private readonly bool throwOnError;

        /// <param name="throwOnError">True: a file that cannot be read throws; false: Read returns null.</param>
        public XMLThemeReader(bool throwOnError)
        {
            this.throwOnError = throwOnError;
        }

        public Theme Read(string filePath)
        {
            try
            {
                using (XmlTextReader reader = new XmlTextReader(filePath) { XmlResolver = null })
                {
                    return Theme.FromXmlTheme(XmlTheme.LoadFromReader(reader));
                }
            }
            catch (Exception) when (!this.throwOnError)
            {
                return null;
            }
        }
    }

    /// <summary>Reads a .tssp package (all its theme streams) into one runtime theme named after the package.</summary>
    public partial class TSSPThemeReader
    {
        private readonly bool throwOnError;

        public TSSPThemeReader(bool throwOnError)
        {
            this.throwOnError = throwOnError;
        }

        public Theme Read(string filePath)
        {
            try
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    return ReadPackage((RadThemePackage)RadArchivePackage.Decompress(stream, typeof(RadThemePackage)));
                }
            }
            catch (Exception) when (!this.throwOnError)
            {
                return null;
            }
        }

        internal static Theme ReadPackage(RadThemePackage package)
        {
            Theme theme = new Theme(package.ThemeName);
            foreach (RadArchiveStream stream in package.Streams)
            {
                RadXmlThemeArchiveStream themeStream = stream as RadXmlThemeArchiveStream;
                if (themeStream?.Theme == null)
                {
                    continue;
                }

                Theme part = Theme.FromXmlTheme(themeStream.Theme);
                if (string.IsNullOrEmpty(theme.Name))
                {
                    theme.Name = part.Name;
                }

                theme.Combine(part, false, true);
            }

            theme.MergeRepositories();
            return theme;
        }
    }
}
