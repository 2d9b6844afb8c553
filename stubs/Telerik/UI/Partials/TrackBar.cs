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
        private float minimum;
        private float maximum = 20;

        public RadTrackBar()
        {
            this.TrackBarElement = this.AddPart(new RadTrackBarElement());
            this.TrackBarElement.UpdateScales(this.minimum, this.maximum);
        }

        public event EventHandler ValueChanged;

        public RadTrackBarElement TrackBarElement { get; }

        public float Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                this.TrackBarElement.UpdateScales(this.minimum, this.maximum);
            }
        }

        public float Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                this.TrackBarElement.UpdateScales(this.minimum, this.maximum);
            }
        }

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

        /// <summary>
        /// ThumbSize, TickStyle, ShowSlideArea, SnapMode and LabelStyle are only stored in this
        /// stub, while the library uses them to size and draw the thumb, ticks, slide area and
        /// labels.
        /// </summary>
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

    public partial class RadTrackBarElement
    {
        /// <summary>Puts a tick per whole value from minimum to maximum (at most 100) into both scales,
        /// and a label at every fifth tick.</summary>
        internal void UpdateScales(float minimum, float maximum)
        {
            RadTrackBarBodyScaleContainerElement scales = this.BodyElement.ScaleContainerElement;
            foreach (RadTrackBarBodyScaleContainerTopScaleElement scale in new[] { scales.TopScaleElement, scales.BottomScaleElement })
            {
                scale.TickContainerElement.Children.Clear();
                scale.LabelContainerElement.Children.Clear();
                int count = (int)Math.Min(100, Math.Max(0, Math.Floor(maximum - minimum)));
                for (int i = 0; i <= count; i++)
                {
                    scale.TickContainerElement.Children.Add(new TrackBarTickElement());
                    if (i % 5 == 0)
                    {
                        scale.LabelContainerElement.Children.Add(new TrackBarLabelElement { Text = (minimum + i).ToString() });
                    }
                }
            }
        }
    }
}
