/*
 * Describes a waiting bar for the style builder. The preview starts waiting as soon as it is
 * created. One action per waiting style switches the preview to that style, resizes it and
 * rebuilds the metadata tree from its element subtree. During that rebuild, elementSet records
 * which indicator element types were already listed, so repeated indicators of one type appear
 * only once. Each action shows as checked while the preview's current style matches it.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbWaitingBarMetadata : VsbGenericControlMetadata<RadWaitingBar>
    {
        /// <summary>
        /// Keys are the indicator element types already added during the current rebuild; values
        /// are always null. The set is cleared before each recursive add in SwitchView.
        /// </summary>
        private System.Collections.Generic.Dictionary<Type, object> elementSet = new System.Collections.Generic.Dictionary<Type, object>();

        public VsbWaitingBarMetadata()
            : base(nameof(RadWaitingBar))
        {

        }

        protected override RadWaitingBar CreatePreviewControl()
        {
            RadWaitingBar control = new RadWaitingBar();
            // Puts the preview into its waiting state as soon as it is built.
            control.StartWaiting();
            return control;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup registration = this.GetStyleBuilderRegistration();
            Type elementType = this.TypedPreviewControl.WaitingBarElement.GetThemeEffectiveType();
            registration.Registrations.Add(new StyleRegistration($"{BuilderRegistrationType.Element}", elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadWaitingBar control)
        {
            // Text is switched on so that the text element listed below is shown in the preview.
            control.ShowText = true;

            VsbItemMetadata waitingBarInfo = new VsbItemMetadata(control.WaitingBarElement);
            VsbItemMetadata contentElementInfo = new VsbItemMetadata(control.WaitingBarElement.ContentElement);
            // WaitingIndicators[0] is the first indicator. Its own separator element is nested
            // under it, apart from the bar's separator, which goes under the content element.
            VsbItemMetadata indicatorInfo = new VsbItemMetadata(control.WaitingIndicators[0]);
            VsbItemMetadata spinnerInfo = new VsbItemMetadata((control.WaitingIndicators[0] as WaitingBarIndicatorElement).SeparatorElement);
            VsbItemMetadata separatorInfo = new VsbItemMetadata(control.WaitingBarElement.SeparatorElement);
            VsbItemMetadata textInfo = new VsbItemMetadata(control.WaitingBarElement.TextElement);
            // Resulting tree: bar element, then the content element, which holds the first
            // indicator (with its separator), the bar separator and the text element.
            this.AddChildMetadata(waitingBarInfo);
            waitingBarInfo.AddChildMetadata(contentElementInfo);
            contentElementInfo.AddChildMetadata(indicatorInfo);
            indicatorInfo.AddChildMetadata(spinnerInfo);
            contentElementInfo.AddChildMetadata(separatorInfo);
            contentElementInfo.AddChildMetadata(textInfo);
        }

        protected override void RegisterMetadataActions()
        {
            base.RegisterMetadataActions();
            this.AddViewModeActions();
        }

        private void AddViewModeActions()
        {
            foreach (WaitingBarStyles mode in Enum.GetValues(typeof(WaitingBarStyles)))
            {
                // One action is created per WaitingBarStyles value, labelled "<style> mode" and
                // described as "Represents <style>". The style is stored in Tag so SwitchView and
                // UpdateSwitchViewAction can read it back.
                VsbMetadataAction switchViewAction = new VsbMetadataAction(mode.ToString() + " mode", this.GetViewSpecificDescription(mode), this.SwitchView, this.UpdateSwitchViewAction);
                switchViewAction.ExecutionProperties = this.CreateExecutionProperties(switchViewAction);
                switchViewAction.Tag = mode;
                this.Actions.Add(switchViewAction);
            }
        }

        private string GetViewSpecificDescription(WaitingBarStyles style)
        {
            return "Represents " + style.ToString();
        }

        private void SwitchView(object sender, MetadataActionEventArgs e)
        {
            // The metadata tree is reset before the style changes. The recursive add at the end
            // then lists the elements of the new style.
            this.CreateDefaultControlMetadataTree();
            WaitingBarStyles mode = (WaitingBarStyles)(sender as VsbMetadataAction).Tag;
            this.TypedPreviewControl.WaitingStyle = mode;

            // Indeterminate, Throbber and Dash get a bar shape of 130 by 24. Every other style
            // gets a 130 by 130 square.
            if (mode == WaitingBarStyles.Indeterminate || mode == WaitingBarStyles.Throbber || mode == WaitingBarStyles.Dash)
            {
                this.TypedPreviewControl.Size = new System.Drawing.Size(130, 24);
            }
            else
            {
                this.TypedPreviewControl.Size = new System.Drawing.Size(130, 130);
            }

            // Clearing first lets the duplicate check in AddElementInfosOverride start fresh for
            // this rebuild; otherwise types seen during an earlier switch would be skipped.
            this.elementSet.Clear();
            this.AddItemInfoFromElementRecursive(this.TypedPreviewControl.WaitingBarElement);
        }
        /// <summary>
        /// Hooks the base's per-element add. For the indicator types named in ShouldCheckElement,
        /// the first element of a type passes to the base, and later ones return true without being
        /// added. For example, with two DotsRing indicators the first records its type and is
        /// added, and the second returns early. All other elements go straight to the base.
        /// </summary>
        protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            if (this.ShouldCheckElement(element))
            {
                if (this.elementSet.ContainsKey(element.GetType()))
                    return true;

                this.elementSet.Add(element.GetType(), null);
            }
            return base.AddElementInfosOverride(info, element, addChildItems);
        }

        private void UpdateSwitchViewAction(object sender, MetadataActionEventArgs e)
        {
            WaitingBarStyles mode = (WaitingBarStyles)(sender as VsbMetadataAction).Tag;
            e.UIProperties.IsChecked = this.TypedPreviewControl.WaitingStyle == mode;
        }

        /// <summary>
        /// Matches exact types against eight indicator element classes, so a subclass of one of
        /// them is not deduplicated.
        /// </summary>
        private bool ShouldCheckElement(RadElement element)
        {
            bool check = false;

            check |= element.GetType() == typeof(WaitingBarIndicatorElement) ||
                     element.GetType() == typeof(DotsLineWaitingBarIndicatorElement) ||
                     element.GetType() == typeof(DotsSpinnerWaitingBarIndicatorElement) ||
                     element.GetType() == typeof(LineRingWaitingBarIndicatorElement) ||
                     element.GetType() == typeof(SegmentedRingWaitingBarIndicatorElement) ||
                     element.GetType() == typeof(DotsRingWaitingBarIndicatorElement) ||
                     element.GetType() == typeof(FadingRingWaitingBarIndicatorElement) ||
                     element.GetType() == typeof(RotatingRingsWaitingBarIndicatorElement);

            return check;
        }
    }
}
