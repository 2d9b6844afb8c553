// Stand-in for the calendar element of Telerik.WinControls.UI: a dock layout holding the
// navigation bar, the status bar (a host with a today button, a separator and a clock label) and
// the view, whose container holds the view header and a table of 42 day cells for the current
// month's view (six weeks from the Sunday on or before the first).
using System;
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls.UI
{
    public partial class RadCalendarElement : LightVisualElement
    {
        public RadCalendarElement()
        {
            DockLayoutPanel layout = this.AddPart(new DockLayoutPanel());
            this.CalendarNavigationElement = layout.AddPart(new RadCalendarNavigationElement());
            this.CalendarStatusElement = layout.AddPart(new LightVisualElement());
            this.CalendarVisualElement = layout.AddPart(new LightVisualElement());

            LightVisualElement statusHost = this.CalendarStatusElement.AddPart(new LightVisualElement());
            this.TodayButton = statusHost.AddPart(new RadButtonElement { Text = "Today" });
            statusHost.AddPart(new LightVisualElement());
            this.ClockLabel = statusHost.AddPart(new RadLabelElement());

            LightVisualElement viewContainer = this.CalendarVisualElement.AddPart(new LightVisualElement());
            this.ViewHeader = viewContainer.AddPart(new LightVisualElement());
            this.DaysTable = viewContainer.AddPart(new LightVisualElement());
            this.FocusedDate = DateTime.Today;
        }

        public RadCalendarNavigationElement CalendarNavigationElement { get; }

        public LightVisualElement CalendarStatusElement { get; }

        public LightVisualElement CalendarVisualElement { get; }

        public RadButtonElement TodayButton { get; }

        public RadLabelElement ClockLabel { get; }

        /// <summary>The header above the day cells, showing the month shown.</summary>
        public LightVisualElement ViewHeader { get; }

        /// <summary>The table of day cells.</summary>
        public LightVisualElement DaysTable { get; }

        private DateTime focusedDate;

        /// <summary>The date whose month is shown; setting it rebuilds the header and the cells.</summary>
        public DateTime FocusedDate
        {
            get { return this.focusedDate; }
            set
            {
                this.focusedDate = value.Date;
                this.ViewHeader.Text = this.focusedDate.ToString("MMMM yyyy");
                this.DaysTable.Children.Clear();
                DateTime first = new DateTime(this.focusedDate.Year, this.focusedDate.Month, 1);
                DateTime start = first.AddDays(-(int)first.DayOfWeek);
                for (int i = 0; i < 42; i++)
                {
                    DateTime day = start.AddDays(i);
                    this.DaysTable.Children.Add(new LightVisualElement { Text = day.Day.ToString(), Tag = day });
                }
            }
        }
    }
}
