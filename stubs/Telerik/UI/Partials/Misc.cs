// Stand-in for small value types and helpers of Telerik.WinControls.UI: HSL colours, weak listener
// lists, split-panel sizing, picture-box panels, slide-view templates and the like.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace Telerik.WinControls.UI
{
    /// <summary>A colour as alpha, hue, saturation and luminance, each of H, S, L from 0 to 1.</summary>
    public partial struct HslColor
    {
        public HslColor(Color color)
        {
            this.A = color.A;
            double r = color.R / 255d, g = color.G / 255d, b = color.B / 255d;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            this.L = (max + min) / 2;
            if (max == min)
            {
                this.H = 0;
                this.S = 0;
                return;
            }

            double d = max - min;
            this.S = this.L > 0.5 ? d / (2 - max - min) : d / (max + min);
            double h = max == r ? (g - b) / d + (g < b ? 6 : 0) : max == g ? (b - r) / d + 2 : (r - g) / d + 4;
            this.H = h / 6;
        }

        public int A { get; set; }

        public double H { get; set; }

        public double S { get; set; }

        public double L { get; set; }

        /// <summary>The colour in RGB.</summary>
        public Color RgbValue
        {
            get
            {
                double h = ((this.H % 1) + 1) % 1;
                if (this.S == 0)
                {
                    int v = ToByte(this.L);
                    return Color.FromArgb(this.A, v, v, v);
                }

                double q = this.L < 0.5 ? this.L * (1 + this.S) : this.L + this.S - this.L * this.S;
                double p = 2 * this.L - q;
                return Color.FromArgb(this.A, ToByte(HueToRgb(p, q, h + 1d / 3)), ToByte(HueToRgb(p, q, h)), ToByte(HueToRgb(p, q, h - 1d / 3)));
            }
        }

        public static HslColor FromColor(Color color)
        {
            return new HslColor(color);
        }

        public static HslColor FromAhsl(double h, double s, double l)
        {
            return new HslColor { A = 255, H = h, S = s, L = l };
        }

        private static double HueToRgb(double p, double q, double t)
        {
            t = ((t % 1) + 1) % 1;
            if (t < 1d / 6) return p + (q - p) * 6 * t;
            if (t < 1d / 2) return q;
            if (t < 2d / 3) return p + (q - p) * (2d / 3 - t) * 6;
            return p;
        }

        private static int ToByte(double value)
        {
            return (int)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
        }
    }

    /// <summary>A list holding its items by weak reference; enumerating skips (and with cleanup drops) collected ones.</summary>
    public partial class WeakReferenceList<T> : IEnumerable<T> where T : class
    {
        private readonly List<WeakReference> references = new List<WeakReference>();
        private readonly bool removeCollected;

        public WeakReferenceList(bool removeCollected)
        {
            this.removeCollected = removeCollected;
        }

        public int Count => this.references.Count;

        public void Add(T item)
        {
            this.references.Add(new WeakReference(item));
        }

        public void Remove(T item)
        {
            this.references.RemoveAll(r => ReferenceEquals(r.Target, item));
        }

        public IEnumerator<T> GetEnumerator()
        {
            if (this.removeCollected)
            {
                this.references.RemoveAll(r => !r.IsAlive);
            }

            foreach (WeakReference reference in this.references.ToArray())
            {
                T item = reference.Target as T;
                if (item != null)
                {
                    yield return item;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }

    /// <summary>How a split panel takes its share of the container.</summary>
    public partial class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; }

        public Size AbsoluteSize { get; set; }

        public SizeF AutoSizeScale { get; set; }

        public Size SplitterCorrection { get; set; }
    }

    public enum ButtonsVisibility
    {
        Show,
        Hide,
    }

    public enum RadTaskDialogExpanderPosition
    {
        AfterText,
        AfterFootnote,
    }

    /// <summary>A side panel of the picture box: items near, at the centre and far.</summary>
    public partial class PictureBoxPanelElement : LightVisualElement, IPictureBoxPanelElement
    {
        public PictureBoxPanelElement()
        {
            this.NearItems = new RadItemOwnerCollection(this);
            this.CenterItems = new RadItemOwnerCollection(this);
            this.FarItems = new RadItemOwnerCollection(this);
        }

        public RadItemOwnerCollection NearItems { get; }

        public RadItemOwnerCollection CenterItems { get; }

        public RadItemOwnerCollection FarItems { get; }
    }

    public partial interface IPictureBoxPanelElement
    {
        RadItemOwnerCollection NearItems { get; }

        RadItemOwnerCollection CenterItems { get; }

        RadItemOwnerCollection FarItems { get; }
    }

    /// <summary>The all-day header of the scheduler's day view, with its corner cells.</summary>
    public partial class DayViewAllDayHeader : LightVisualElement
    {
        private readonly LightVisualElement leftCornerCell;
        private readonly LightVisualElement rightCornerCell;

        public DayViewAllDayHeader()
        {
            this.leftCornerCell = this.AddPart(new SchedulerCellElement());
            this.rightCornerCell = this.AddPart(new SchedulerCellElement());
            this.AddDayCells();
        }

        public LightVisualElement GetLeftCornerCell() => this.leftCornerCell;

        public LightVisualElement GetRightCornerCell() => this.rightCornerCell;
    }

    /// <summary>The drop-down form of the list and time-picker elements.</summary>
    public partial class DropDownPopupForm : RadPopupControlBase
    {
    }

    public partial class SlideView
    {
        public class TemplateUpdatedEventArgs : EventArgs
        {
            public TemplateUpdatedEventArgs(int index)
            {
                this.Index = index;
            }

            public int Index { get; }
        }
    }

    public delegate void TemplateUpdatedEventHandler(object sender, SlideView.TemplateUpdatedEventArgs e);

    /// <summary>Slides one template through the pages; moving to a page updates the template and says so.</summary>
    public partial class RadSlideViewElement : LightVisualElement
    {
        private int selectedIndex;

        public RadSlideViewElement()
        {
            this.TemplateElement = this.AddPart(new LightVisualElement());
        }

        public event TemplateUpdatedEventHandler TemplateUpdated;

        public LightVisualElement TemplateElement { get; }

        public int NumberOfPages { get; set; }

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                this.selectedIndex = value;
                this.TemplateUpdated?.Invoke(this, new SlideView.TemplateUpdatedEventArgs(value));
            }
        }
    }

    public partial class RadSlideView : RadControl
    {
        public RadSlideView()
        {
            this.SlideViewElement = this.AddPart(new RadSlideViewElement());
        }

        public event TemplateUpdatedEventHandler TemplateUpdated
        {
            add { this.SlideViewElement.TemplateUpdated += value; }
            remove { this.SlideViewElement.TemplateUpdated -= value; }
        }

        public RadSlideViewElement SlideViewElement { get; }

        public Orientation Orientation { get; set; }

        public int NumberOfPages
        {
            get { return this.SlideViewElement.NumberOfPages; }
            set { this.SlideViewElement.NumberOfPages = value; }
        }

        /// <summary>Loading the tree shows the first page, which updates the template.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.SlideViewElement.SelectedIndex = this.SlideViewElement.SelectedIndex;
        }
    }


    /// <summary>A date-time picker: its element shows an up-down editor or a drop-down calendar.</summary>
    public partial class RadDateTimePicker : RadControl
    {
        public RadDateTimePicker()
        {
            this.DateTimePickerElement = this.AddPart(new RadDateTimePickerElement());
        }

        public RadDateTimePickerElement DateTimePickerElement { get; }

        public bool ShowUpDown
        {
            get { return this.DateTimePickerElement.ShowUpDown; }
            set { this.DateTimePickerElement.ShowUpDown = value; }
        }

        public bool ShowCheckBox
        {
            get { return this.DateTimePickerElement.ShowCheckBox; }
            set { this.DateTimePickerElement.ShowCheckBox = value; }
        }
    }

    /// <summary>The picker's element; its current behavior is the spin editor with ShowUpDown, else the calendar.</summary>
    public partial class RadDateTimePickerElement : LightVisualElement
    {
        private readonly RadDateTimePickerSpinEdit spinEditBehavior;
        private readonly RadDateTimePickerCalendar calendarBehavior;

        public RadDateTimePickerElement()
        {
            this.TextBoxElement = this.AddPart(new RadTextBoxElement());
            this.spinEditBehavior = new RadDateTimePickerSpinEdit(this);
            this.calendarBehavior = new RadDateTimePickerCalendar(this);
        }

        public RadTextBoxElement TextBoxElement { get; }

        public bool ShowUpDown { get; set; }

        public bool ShowCheckBox { get; set; }

        public RadDateTimePickerBehavior CurrentBehavior => this.ShowUpDown ? (RadDateTimePickerBehavior)this.spinEditBehavior : this.calendarBehavior;
    }

    /// <summary>How the picker edits its value.</summary>
    public abstract partial class RadDateTimePickerBehavior
    {
        protected RadDateTimePickerBehavior(RadDateTimePickerElement owner)
        {
            this.Owner = owner;
        }

        public RadDateTimePickerElement Owner { get; }
    }

    /// <summary>Up-down editing: its layout holds the editor's parts.</summary>
    public partial class RadDateTimePickerSpinEdit : RadDateTimePickerBehavior
    {
        public RadDateTimePickerSpinEdit(RadDateTimePickerElement owner) : base(owner)
        {
            this.ContentLayout = new LightVisualElement();
            this.ContentLayout.Children.Add(new RadTextBoxElement());
            this.ContentLayout.Children.Add(new RadRepeatButtonElement());
            this.ContentLayout.Children.Add(new RadRepeatButtonElement());
        }

        public LightVisualElement ContentLayout { get; }
    }

    public partial class RadDateTimePickerCalendar : RadDateTimePickerBehavior
    {
        public RadDateTimePickerCalendar(RadDateTimePickerElement owner) : base(owner)
        {
        }
    }

    public enum RadTaskDialogProgressBarState
    {
        Normal,
        Waiting,
    }

    public enum StripViewNewItemVisibility
    {
        Hidden,
        Front,
        End,
    }

    /// <summary>Gives a map legend its title and items.</summary>
    public partial interface ILegendInfoProvider
    {
        /// <summary>The legend's items: a text and a color each.</summary>
        IEnumerable<KeyValuePair<string, Color>> LegendItems { get; }
    }

    /// <summary>Colors map shapes by value: the stops bound the ranges, one color per range.</summary>
    public partial class ChoroplethColorizationStrategy : ILegendInfoProvider
    {
        public List<double> ColorStops { get; set; } = new List<double>();

        public List<Color> Colors { get; set; } = new List<Color>();

        /// <summary>One item per range between consecutive stops that has a color.</summary>
        public IEnumerable<KeyValuePair<string, Color>> LegendItems
        {
            get
            {
                for (int i = 0; i + 1 < this.ColorStops.Count && i < this.Colors.Count; i++)
                {
                    yield return new KeyValuePair<string, Color>(this.ColorStops[i] + " - " + this.ColorStops[i + 1], this.Colors[i]);
                }
            }
        }
    }

    public delegate void TextBlockFormattingEventHandler(object sender, TextBlockFormattingEventArgs e);

    /// <summary>An element showing a view element of type T, which it makes.</summary>
    public partial class ScrollViewElement<T> : RadItem where T : RadElement, new()
    {
        public ScrollViewElement()
        {
            this.ViewElement = this.AddPart(new T());
        }

        public T ViewElement { get; }
    }

    public enum TabItemDragMode
    {
        None,
        Preview,
    }

    public enum ScrollType
    {
        Horizontal,
        Vertical,
    }

    public enum PictureBoxPanelDisplayMode
    {
        Hover,
        Always,
    }

    /// <summary>The category names the library's properties are listed under.</summary>
    public static partial class RadDesignCategory
    {
        public const string AppearanceCategory = "Appearance";
    }


    /// <summary>The icon of a task dialog page; the predefined ones are made on each use.</summary>
    public partial class RadTaskDialogIcon : LightVisualElement
    {
        public static RadTaskDialogIcon ShieldErrorRedBar => new RadTaskDialogIcon { Name = nameof(ShieldErrorRedBar) };
    }
}
