/*
 * Carries checked and enabled flags; every new instance, Empty included, starts unchecked and
 * enabled.
 */
namespace Telerik.WinControls.Themes
{
    public class UIProperties
    {
        public static readonly UIProperties Empty = new UIProperties();
        
        public bool IsChecked;
        public bool IsEnabled = true;
    }
}
