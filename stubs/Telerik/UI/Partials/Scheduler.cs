// Stand-in for the scheduler of Telerik.WinControls.UI: the active view type picks the view element
// (day, month or timeline), each built with its headers and cells so the designer can pick them.
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Only three view types exist in this stub, while Telerik's SchedulerViewType also has others,
    /// such as Week and WorkWeek.
    /// </summary>
    public enum SchedulerViewType
    {
        Day,
        Month,
        Timeline,
    }

    public partial class RadScheduler : RadControl
    {
        public RadScheduler()
        {
            this.SchedulerElement = this.AddPart(new RadSchedulerElement());
        }

        public RadSchedulerElement SchedulerElement { get; }

        public SchedulerViewElement ViewElement => this.SchedulerElement.ViewElement;

        public SchedulerViewType ActiveViewType
        {
            get { return this.SchedulerElement.ActiveViewType; }
            set { this.SchedulerElement.ActiveViewType = value; }
        }
    }

    /// <summary>The scheduler's element; setting the view type replaces the view element.</summary>
    public partial class RadSchedulerElement : LightVisualElement
    {
        private SchedulerViewType activeViewType;

        public RadSchedulerElement()
        {
            this.ViewElement = this.AddPart(new SchedulerDayViewElement());
        }

        public SchedulerViewElement ViewElement { get; private set; }

        public SchedulerViewType ActiveViewType
        {
            get { return this.activeViewType; }
            set
            {
                if (value == this.activeViewType)
                {
                    return;
                }

                this.activeViewType = value;
                this.Children.Remove(this.ViewElement);
                // The timeline view built here has only the two navigators from
                // SchedulerViewElement and no headers or cells, while Telerik's timeline view
                // carries its own header and cell elements.
                this.ViewElement = this.AddPart(value == SchedulerViewType.Month ? new SchedulerMonthViewElement()
                    : value == SchedulerViewType.Timeline ? (SchedulerViewElement)new SchedulerTimelineViewElement() : new SchedulerDayViewElement());
            }
        }
    }

    /// <summary>A view of the scheduler, with the buttons that move to the previous and next appointment.</summary>
    public partial class SchedulerViewElement : LightVisualElement
    {
        public SchedulerViewElement()
        {
            this.BackwardNavigator = this.AddPart(new LightVisualElement());
            this.ForwardNavigator = this.AddPart(new LightVisualElement());
        }

        public LightVisualElement BackwardNavigator { get; }

        public LightVisualElement ForwardNavigator { get; }
    }

    /// <summary>One day: a header (corner and day cell), an all-day row and the half-hour table with its ruler.</summary>
    public partial class SchedulerDayViewElement : SchedulerViewElement
    {
        public SchedulerDayViewElement()
        {
            this.HeaderElement = this.AddPart(new DayViewHeader());
            this.AllDayHeaderElement = this.AddPart(new DayViewAllDayHeader());
            this.DataAreaElement = this.AddPart(new SchedulerDayViewDataAreaElement());
        }

        public DayViewHeader HeaderElement { get; }

        public DayViewAllDayHeader AllDayHeaderElement { get; }

        public SchedulerDayViewDataAreaElement DataAreaElement { get; }
    }

    public partial class DayViewHeader : LightVisualElement
    {
        public DayViewHeader()
        {
            this.AddPart(new SchedulerHeaderCellElement());
            this.AddPart(new SchedulerHeaderCellElement());
        }
    }

    public partial class DayViewAllDayHeader
    {
        private void AddDayCells()
        {
            this.Children.Insert(1, new SchedulerCellElement());
        }
    }

    public partial class SchedulerDayViewDataAreaElement : LightVisualElement
    {
        public SchedulerDayViewDataAreaElement()
        {
            this.Ruler = this.AddPart(new SchedulerRulerElement());
            this.Table = this.AddPart(new LightVisualElement());
            for (int slot = 0; slot < 48; slot++)
            {
                this.Table.Children.Add(new SchedulerCellElement());
            }

            this.ScrollView = this.AddPart(new LightVisualElement());
            this.ScrollView.Children.Add(new RadScrollBarElement());
            this.ScrollView.Children.Add(new RadScrollBarElement());
        }

        public SchedulerRulerElement Ruler { get; }

        public LightVisualElement Table { get; }

        public LightVisualElement ScrollView { get; }
    }

    public partial class SchedulerRulerElement : LightVisualElement
    {
        public SchedulerRulerElement()
        {
            this.Border = this.AddPart(new BorderPrimitive());
        }

        public BorderPrimitive Border { get; }
    }

    /// <summary>Six weeks of cells under a header of weekday cells, beside a header of week cells.</summary>
    public partial class SchedulerMonthViewElement : SchedulerViewElement
    {
        public SchedulerMonthViewElement()
        {
            this.Header = this.AddPart(new LightVisualElement());
            this.VerticalHeader = this.AddPart(new LightVisualElement());
            this.MonthViewAreaElement = this.AddPart(new SchedulerMonthViewAreaElement());
            this.Header.Children.Add(new SchedulerHeaderCellElement());
            this.VerticalHeader.Children.Add(new SchedulerHeaderCellElement());
            for (int day = 0; day < 7; day++)
            {
                this.Header.Children.Add(new SchedulerHeaderCellElement());
            }

            for (int week = 0; week < 6; week++)
            {
                this.VerticalHeader.Children.Add(new SchedulerHeaderCellElement());
            }
        }

        public LightVisualElement Header { get; }

        public LightVisualElement VerticalHeader { get; }

        public SchedulerMonthViewAreaElement MonthViewAreaElement { get; }
    }

    public partial class SchedulerMonthViewAreaElement : LightVisualElement
    {
        public SchedulerMonthViewAreaElement()
        {
            for (int i = 0; i < 42; i++)
            {
                SchedulerCellElement cell = new SchedulerCellElement();
                this.CellElements.Add(cell);
                this.Children.Add(cell);
            }
        }

        public List<SchedulerCellElement> CellElements { get; } = new List<SchedulerCellElement>();
    }

    public partial class SchedulerTimelineViewElement : SchedulerViewElement
    {
    }

    public partial class SchedulerCellElement : LightVisualElement
    {
    }

    public partial class SchedulerHeaderCellElement : SchedulerCellElement
    {
    }

    public static partial class SchedulerUIHelper
    {
        /// <summary>The cell elements among the elements and their descendants, in tree order.</summary>
        public static List<SchedulerCellElement> GetCells(RadElementCollection elements)
        {
            return elements.SelectMany(e => e.GetDescendants(true)).OfType<SchedulerCellElement>().ToList();
        }
    }
}
