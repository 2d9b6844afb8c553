/*
 * Describes a track bar for the style builder. It builds a preview track bar that shows its
 * buttons and puts labels at the bottom right. It registers the theme type of the track bar
 * element as the element style registration. It then fills a metadata tree that mirrors the
 * element hierarchy: the track bar element, then the body, then the indicator container with its
 * first indicator, range and end thumb, then the scale container with its line, top scale, tick
 * container and label container. Only one tick and one label are listed, each found by scanning
 * children, so that one entry stands for all elements of its type.
 */
using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbTrackBarMetadata : VsbGenericControlMetadata<RadTrackBar>
    {
        private const string ViewSpecificName = "ViewSpecific";

        /// <summary>
        /// Typed handle on the base preview control, so the constructor can set track bar
        /// properties on it directly.
        /// </summary>
        private RadTrackBar trackBar;

        public VsbTrackBarMetadata()
            : base(nameof(RadTrackBar))
        {
            // Reads the preview created through the base; the cast holds because
            // CreatePreviewControl returns a RadTrackBar.
            this.trackBar = (RadTrackBar)this.PreviewControl;

            this.trackBar.ShowButtons = true;
            // The fixed 200 by 60 size is kept because AutoSize is switched off below. BottomRight
            // puts the labels on the bottom scale, which is where RegisterChildInfos looks for a
            // label element.
            this.trackBar.Size = new Size(200, 60);
            this.trackBar.LabelStyle = TrackBarLabelStyle.BottomRight;
            this.trackBar.AutoSize = false;

            this.AddActions();
        }

        private void AddActions()
        {
        }

        protected override RadTrackBar CreatePreviewControl()
        {
            RadTrackBar control = new RadTrackBar();
            return control;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup registration = this.GetStyleBuilderRegistration();
            // The registration is named from the theme-effective type of the live track bar
            // element, so it follows whatever element class the preview actually uses.
            Type elementType = this.TypedPreviewControl.TrackBarElement.GetThemeEffectiveType();
            // Only the registration kind and the element type name carry values; the last three
            // arguments are left empty.
            registration.Registrations.Add(new StyleRegistration($"{BuilderRegistrationType.Element}", elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadTrackBar control)
        {
            base.RegisterChildInfos(control);

            // This entry is the root of the listed element tree. The two button subtrees below are
            // attached to the control metadata itself, not under this entry.
            VsbItemMetadata trackBarInfo = new VsbItemMetadata(control.TrackBarElement);
            this.AddChildMetadata(trackBarInfo);

            // Each button is added together with its whole element subtree, unlike the body, which
            // is listed node by node below.
            this.AddItemInfoFromElementRecursive(control.TrackBarElement.LeftButton);
            this.AddItemInfoFromElementRecursive(control.TrackBarElement.RightButton);

            VsbItemMetadata bodyInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement);
            trackBarInfo.AddChildMetadata(bodyInfo);

            VsbItemMetadata indicatorContainerInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.IndicatorContainerElement);
            bodyInfo.AddChildMetadata(indicatorContainerInfo);

            // The first child of the indicator container is treated as the indicator. The same
            // lookup is repeated below to reach its range element and end thumb.
            VsbItemMetadata indicatorInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.IndicatorContainerElement.Children[0] as TrackBarIndicatorElement);
            indicatorContainerInfo.AddChildMetadata(indicatorInfo);

            VsbItemMetadata indicatorRangeInfo = new VsbItemMetadata((control.TrackBarElement.BodyElement.IndicatorContainerElement.Children[0] as TrackBarIndicatorElement).RangeElement);
            indicatorInfo.AddChildMetadata(indicatorRangeInfo);

            VsbItemMetadata endThumbInfo = new VsbItemMetadata((control.TrackBarElement.BodyElement.IndicatorContainerElement.Children[0] as TrackBarIndicatorElement).EndThumbElement);
            indicatorInfo.AddChildMetadata(endThumbInfo);

            VsbItemMetadata scaleContainerInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.ScaleContainerElement);
            bodyInfo.AddChildMetadata(scaleContainerInfo);

            VsbItemMetadata trackBarLineInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.ScaleContainerElement.TrackBarLineElement);
            scaleContainerInfo.AddChildMetadata(trackBarLineInfo);

            VsbItemMetadata topScaleInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.ScaleContainerElement.TopScaleElement);
            scaleContainerInfo.AddChildMetadata(topScaleInfo);

            VsbItemMetadata tickContainerInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.ScaleContainerElement.TopScaleElement.TickContainerElement);
            topScaleInfo.AddChildMetadata(tickContainerInfo);

            VsbItemMetadata labelContainerInfo = new VsbItemMetadata(control.TrackBarElement.BodyElement.ScaleContainerElement.TopScaleElement.LabelContainerElement);
            topScaleInfo.AddChildMetadata(labelContainerInfo);

            // Ticks are read from the top scale only. The loop stops at the first child that is a
            // TrackBarTickElement, so a single tick stands for all of them. If no child matches,
            // el stays null and no tick entry is added.
            TrackBarTickContainerElement tickContainerElement = control.TrackBarElement.BodyElement.ScaleContainerElement.TopScaleElement.TickContainerElement;
            TrackBarTickElement el = null;
            for (int j = 0; j < tickContainerElement.Children.Count; j++)
            {
                if (tickContainerElement.Children[j] is TrackBarTickElement)
                {
                    el = tickContainerElement.Children[j] as TrackBarTickElement;
                    break;
                }
            }
            if (el != null)
            {
                VsbItemMetadata tickElementMetaData = new VsbItemMetadata(el);
                // The tick's two line parts are listed as element metadata with the display names
                // Line1 and Line2 and nested under the tick. The tick is then placed in the tick
                // container.
                VsbElementMetadata linkElementMetaData = new VsbElementMetadata(el.Line1);
                linkElementMetaData.DisplayText = "Line1";

                tickElementMetaData.AddChildMetadata(linkElementMetaData);

                VsbElementMetadata nameElementMetaData = new VsbElementMetadata(el.Line2);
                nameElementMetaData.DisplayText = "Line2";
                tickElementMetaData.AddChildMetadata(nameElementMetaData);

                tickContainerInfo.AddChildMetadata(tickElementMetaData);
            }

            // Same as the ticks: only the first label element is listed, taken from the bottom
            // scale where BottomRight labels are shown; none is listed when it has no labels.
            TrackBarLabelContainerElement labelContainerElement = control.TrackBarElement.BodyElement.ScaleContainerElement.BottomScaleElement.LabelContainerElement;
            TrackBarLabelElement e = null;
            for (int j = 0; j < labelContainerElement.Children.Count; j++)
            {
                if (labelContainerElement.Children[j] is TrackBarLabelElement)
                {
                    e = labelContainerElement.Children[j] as TrackBarLabelElement;
                    break;
                }
            }

            if (e != null)
            {
                // Like the tick lines, the label is wrapped as element metadata rather than item
                // metadata.
                VsbElementMetadata linkElementMetaData = new VsbElementMetadata(e);
                labelContainerInfo.AddChildMetadata(linkElementMetaData);
            }
        }
    }
}
