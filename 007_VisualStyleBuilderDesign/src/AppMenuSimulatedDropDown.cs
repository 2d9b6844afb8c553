/*
 * Shows an application-menu drop-down element inside an ordinary control instead of a popup, and
 * answers theme lookups as that drop-down type, claiming exact button items as its own.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class AppMenuSimulatedDropDown : RadControl
    {
        #region Construction
        public AppMenuSimulatedDropDown()
        {
        }
        #endregion

        #region Overrides
        public override bool ControlDefinesThemeForElement(RadElement element)
        {
            // Exact type match only: button items are themed by this control's definitions, while
            // subclasses still go through the base check.
            if (element.GetType().Equals(typeof(RadMenuButtonItem)))
            {
                return true;
            }

            return base.ControlDefinesThemeForElement(element);
        }

        internal void SetDropDownMenuElement(RadApplicationMenuDropDownElement ddElement)
        {
            RootElement.Children.Add(ddElement);
        }

        public override string ThemeClassName
        {
            get
            {
                // The getter always returns the drop-down's type name, so this control picks up
                // that type's theme. The setter still passes the value to the base, but reading
                // the property never returns it.
                return typeof(RadApplicationMenuDropDown).FullName;
            }
            set
            {
                base.ThemeClassName = value;
            }
        }
        #endregion
    }
}
