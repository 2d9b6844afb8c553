using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// One theme file to save: the XML theme written for one style group of the designer's theme,
    /// the file name (without extension) it is written under and the group it comes from.
    /// </summary>
    public class ThemeStorageEntry
    {
        public ThemeStorageEntry(XmlTheme theme, string fileName, StyleGroup associatedRegistration)
        {
            this.Theme = theme;
            this.FileName = fileName;
            this.AssociatedRegistration = associatedRegistration;
        }

        public XmlTheme Theme { get; private set; }

        public string FileName { get; private set; }

        public StyleGroup AssociatedRegistration { get; private set; }

        public override string ToString()
        {
            return this.FileName;
        }
    }
}
