using Telerik.WinControls.Themes;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using System.Windows.Forms;
using Telerik.WinControls.Themes.Design;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Contract through which editors read and change the style settings of the element being
    /// edited.
    /// </summary>
    public interface IVisualStyleBuilder
    {
        XmlPropertySettingGroup CurrentGroup
        {
            get;
        }

        /// <summary>
        /// Looks up the named setting for the given element; the overload below uses the current
        /// context.
        /// </summary>
        XmlPropertySetting GetSetting(RadElement element, string name);

        object GetValue(RadElement element, string property);

        bool IsValueAnimated(RadElement element, string property);

        /// <summary>
        /// The property is named by a string, so the name must match one the element exposes.
        /// </summary>
        void SetProperty(RadElement element, string property, object value);

        /// <summary>
        /// Lets the builder know the edited style has changed.
        /// </summary>
        void EditedStyleChanged();

        XmlPropertySetting GetSetting(string name);

        XmlSelectorBase CurrentSelector
        {
            get;
        }

        RadElement CurrentElement
        {
            get;
        }

        RadControlDesignTimeData DesignedControlsData
        {
            get;
        }

        /// <summary>
        /// Opens the animation settings dialog for the value if exists.
        /// If the value is not animated, the argument animatedSetting is the takes effect. If the animatedSetting is null
        /// the dialog doesn't opens and the function returns False
        /// </summary>
        bool ShowAnimationDialog(RadProperty property, XmlAnimatedPropertySetting animatedSetting);
    }
}
