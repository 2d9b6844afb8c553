/*
 * Supplies style-builder metadata for RadCalendar. It builds a 300x300 preview calendar with the
 * footer, row and column headers, view header and view selector turned on, and a separate
 * fast-navigation control that is kept in a field. RegisterChildInfos maps parts of both controls
 * into one tree under a calendar-element node: the navigation buttons, the fast-navigation element
 * and its item, the status header's button and label, and the view area.
 * GetTreeHandlerByTypeRecursively returns the same fast-navigation control when asked for its full
 * type name. That type name is also the one used in the extra registration that
 * CreateDefaultRegistrations adds.
 */
namespace VisualStyleBuilder.Design
{
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Layouts;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.StyleBuilder;

    /// <summary>
    /// Designt-time class providing style building support for RadControl instances of type <see cref="RadCalendar"/>.
    /// </summary>
    public class VsbCalendarMetadata : VsbGenericControlMetadata<RadCalendar>
    {
        /// <summary>
        /// Assigned in CreatePreviewControl. The base constructor calls that method before
        /// RegisterChildInfos, so this field is already set when RegisterChildInfos reads it.
        /// </summary>
        private RadCalendarFastNavigationControl nav;

        public VsbCalendarMetadata()
            : base(nameof(RadCalendar))
        {
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            var additionalRegistration = new StyleGroup();
            // Adds a registration of kind ElementTypeControlType that pairs RootRadElement with
            // the fast-navigation control's type. The two trailing fields are left empty.
            additionalRegistration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeControlType.ToString(), typeof(RootRadElement).FullName, typeof(RadCalendarFastNavigationControl).FullName, string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(additionalRegistration);
        }

        protected override RadCalendar CreatePreviewControl()
        {
            RadCalendar calendar = new RadCalendar() {Size = new System.Drawing.Size(300, 300) };

            // The element tree is loaded first, so the Show* flags act on built elements and
            // RegisterChildInfos can later walk the children by index.
            calendar.LoadElementTree();
            calendar.ShowFooter = true;
            calendar.ShowColumnHeaders = true;
            calendar.ShowRowHeaders = true;
            calendar.ShowViewHeader = true;
            calendar.ShowViewSelector = true;
            // The fast-navigation control is a separate control, not part of the calendar. It is
            // only stored here, and the calendar is returned alone.
            this.nav = this.CreateFastNavigationControl();

            return calendar;
        }

        protected override void RegisterChildInfos(RadCalendar control)
        {
            // phost collects the four navigation buttons, each with its own display name, and then
            // the fast-navigation host.
            var phost = new VsbItemMetadata(control.CalendarElement.CalendarNavigationElement);
            var navButtonMetadata = new VsbButtonElementMetadata(control.CalendarElement.CalendarNavigationElement.PreviousButton);
            navButtonMetadata.DisplayText = "NavigateBackwardButton";

            var navForwardButtonMetadata = new VsbButtonElementMetadata(control.CalendarElement.CalendarNavigationElement.NextButton);
            navForwardButtonMetadata.DisplayText = "NavigateForwardButton";

            var fastNavButtonMetadata = new VsbButtonElementMetadata(control.CalendarElement.CalendarNavigationElement.FastBackwardButton);
            fastNavButtonMetadata.DisplayText = "FastNavigateBackward";

            var fastNavForwardButtonMetadata = new VsbButtonElementMetadata(control.CalendarElement.CalendarNavigationElement.FastForwardButton);
            fastNavForwardButtonMetadata.DisplayText = "FastNavigateForward";

            phost.AddChildMetadata(navButtonMetadata);
            phost.AddChildMetadata(navForwardButtonMetadata);
            phost.AddChildMetadata(fastNavButtonMetadata);
            phost.AddChildMetadata(fastNavForwardButtonMetadata);

            // Only Items[0] is registered. CreateFastNavigationControl adds exactly one item, so
            // that index exists.
            var fastNavItemHost = new VsbItemMetadata(this.nav.fastNavigationElement);

            fastNavItemHost.AddChildMetadata(new VsbItemMetadata(this.nav.Items[0]));

            phost.AddChildMetadata(fastNavItemHost);

            var navigationContainer = new VsbItemMetadata(control.CalendarElement);
            navigationContainer.AddChildMetadata(phost);

            var headerElement = new VsbItemMetadata(control.CalendarElement.CalendarStatusElement);
            // Children are chosen by position. Index 0 of the status element's first child is cast
            // to a button and index 2 to a label, and index 1 is skipped. An element of another
            // type at those positions makes the cast throw.
            var headerHost = control.CalendarElement.CalendarStatusElement.Children[0];
            headerElement.AddChildMetadata(new VsbButtonElementMetadata((RadButtonElement)headerHost.Children[0]));
            headerElement.AddChildMetadata(new VsbLabelElementMetadata((RadLabelElement)headerHost.Children[2]));
            navigationContainer.AddChildMetadata(headerElement);

            var visualContainer = control.CalendarElement.CalendarVisualElement.Children[0];
            // mainItem is the third child of the calendar element's first child. viewItemHost is
            // the second child of the visual element's first child, and it is nested under
            // mainItem.
            var mainItem = new VsbItemMetadata((RadItem)control.CalendarElement.Children[0].Children[2]);
            var viewItemHost = new VsbItemMetadata((RadItem)visualContainer.Children[1]);
            mainItem.AddChildMetadata(viewItemHost);

            // Registers the first three children of the view host. Fewer than three children would
            // make the indexer throw.
            for (var i = 0; i < 3; i++)
            {
                viewItemHost.AddChildMetadata(new VsbItemMetadata((RadItem)visualContainer.Children[1].Children[i]));
            }

            navigationContainer.AddChildMetadata(mainItem);

            this.AddChildMetadata(navigationContainer);

            // The base version is empty, so all nodes come from the steps above.
            base.RegisterChildInfos(control);
        }

        public override Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            // Compares full type names, so only that exact type name gets the stored
            // fast-navigation control. Every other name is passed to the base lookup.
            if (typeName == typeof(RadCalendarFastNavigationControl).FullName)
            {
                return this.nav;
            }

            return base.GetTreeHandlerByTypeRecursively(typeName);
        }

        public RadCalendarFastNavigationControl CreateFastNavigationControl()
        {
            RadCalendarFastNavigationControl control = new RadCalendarFastNavigationControl();
            control.LoadElementTree();
            // Adds a single item with both constructor arguments null. RegisterChildInfos reads
            // this item as Items[0].
            control.Items.Add(new FastNavigationItem(null, null));

            return control;
        }
    }
}
