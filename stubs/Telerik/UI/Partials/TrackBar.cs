// Stand-in for the track bar of Telerik.WinControls.UI: a value between a minimum and a maximum;
// setting it (clamped) raises ValueChanged. The element tree holds the body, scales and buttons.
using System;
using System.Drawing;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum TrackBarSnapModes
    {
        None,
        Ticks,
    }

    public enum TrackBarLabelStyle
    {
        TopLeft,
        BottomRight,
        Both,
    }

    public partial class RadTrackBar : RadControl
    {
        private float value;

        public RadTrackBar()
        {
            this.TrackBarElement = this.AddPart(new RadTrackBarElement());
        }

        public event EventHandler ValueChanged;

        public RadTrackBarElement TrackBarElement { get; }

        public float Minimum { get; set; }

        public float Maximum { get; set; } = 20;

        public float Value
        {
            get { return this.value; }
            set
            {
                float clamped = Math.Max(this.Minimum, Math.Min(this.Maximum, value));
                if (clamped == this.value)
                {
                    return;
                }

                this.value = clamped;
                this.ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Size ThumbSize { get; set; }

        public TickStyles TickStyle { get; set; }

        public bool ShowSlideArea { get; set; } = true;

        public TrackBarSnapModes SnapMode { get; set; }

        public TrackBarLabelStyle LabelStyle { get; set; }

        public bool ShowButtons
        {
            get { return this.TrackBarElement.LeftButton.Visibility == ElementVisibility.Visible; }
            set
            {
                ElementVisibility visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
                this.TrackBarElement.LeftButton.Visibility = visibility;
                this.TrackBarElement.RightButton.Visibility = visibility;
            }
        }
    }
}
