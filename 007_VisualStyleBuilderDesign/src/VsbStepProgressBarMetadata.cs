/*
 * Provides the RadStepProgressBar preview: six steps showing progress, disabled and error states,
 * a metadata tree built from the first step, and context actions for layout mode and orientation.
 * Each action carries its enum value in Tag. One handler applies that value to the control, and
 * one update handler checks the action whose value matches the current setting. Switching layout
 * resizes the control along its current axis, and switching orientation swaps width and height.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbStepProgressBarMetadata : VsbGenericControlMetadata<RadStepProgressBar>
    {
        public VsbStepProgressBarMetadata() : base("RadStepProgressBar")
        {
        }

        protected override void RegisterMetadataActions()
        {
            base.RegisterMetadataActions();

            this.AddSeparatorItem();
            // Separators go before, between and after the two groups, and each group holds one
            // action per enum value.
            this.AddLayoutModeModeActions();
            this.AddSeparatorItem();
            this.AddOrientationActions();
            this.AddSeparatorItem();
        }

        protected override void RegisterChildInfos(RadStepProgressBar control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata stepProgressBarElementMetadata = new VsbItemMetadata(control.StepProgressBarElement);
            this.AddChildMetadata(stepProgressBarElementMetadata);

            // Only the first step is described, with its connection, indicator and first content
            // element. Steps must therefore hold at least one item; the preview adds six.
            var step = control.Steps[0];
            var stepProgressBarItemMetadata = new VsbItemMetadata(step);
            stepProgressBarElementMetadata.AddChildMetadata(stepProgressBarItemMetadata);

            var connectionMetadata = new VsbItemMetadata(step.Connection);
            stepProgressBarItemMetadata.AddChildMetadata(connectionMetadata);

            var stepIndicatorMetadata = new VsbItemMetadata(step.StepIndicator);
            stepProgressBarItemMetadata.AddChildMetadata(stepIndicatorMetadata);

            var firstContentMetadata = new VsbItemMetadata(step.FirstContentElement);
            stepProgressBarItemMetadata.AddChildMetadata(firstContentMetadata);

            // The previous and next buttons are attached to the bar element, not to the step.
            var previousButton = new VsbButtonElementMetadata(control.StepProgressBarElement.PreviousButton);
            stepProgressBarElementMetadata.AddChildMetadata(previousButton);

            var nextButton = new VsbButtonElementMetadata(control.StepProgressBarElement.NextButton);
            stepProgressBarElementMetadata.AddChildMetadata(nextButton);
        }

        protected override RadStepProgressBar CreatePreviewControl()
        {
            var progressBar = new RadStepProgressBar();
            progressBar.EnableItemInProgressVisualState = true;
            for (int i = 0; i < 6; i++)
            {
                StepProgressItem item = new StepProgressItem();
                item.FirstHeader = "Header " + i.ToString();
                item.FirstDescription = "Description " + i.ToString();
                item.SecondHeader = "Header " + i.ToString();
                item.SecondDescription = "Description " + i.ToString();

                progressBar.Steps.Add(item);
            }

            // With indices 0 to 5, step 2 shows half progress, step 4 is disabled and the last
            // one, index 5, is marked as an error, so one preview shows several step states.
            progressBar.Steps[2].Progress = 50;
            progressBar.Steps[4].Enabled = false;
            progressBar.Steps.Last.IsError = true;

            progressBar.Size = new System.Drawing.Size(800, 240);

            return progressBar;
        }

        private void AddSeparatorItem()
        {
            // A "-" action with no description and no handlers, added between the action groups.
            VsbMetadataAction action = new VsbMetadataAction("-", "", null, null);

            this.Actions.Add(action);
        }

        private void AddLayoutModeModeActions()
        {
            var stepLayoutModeArray = Enum.GetValues(typeof(StepLayoutMode));
            // One action per StepLayoutMode value, labelled like "Normal layout mode". Both
            // handlers read the mode back from Tag.
            foreach (StepLayoutMode mode in stepLayoutModeArray)
            {
                VsbMetadataAction action = new VsbMetadataAction(mode.ToString() + " layout mode", string.Empty, this.SwitchLayoutMode, this.UpdateLayoutModeAction);
                action.ExecutionProperties = this.CreateExecutionProperties(action);
                action.Tag = mode;
                this.Actions.Add(action);
            }
        }

        private void SwitchLayoutMode(object sender, MetadataActionEventArgs e)
        {
            var action = sender as VsbMetadataAction;
            var mode = (StepLayoutMode)action.Tag;

            this.TypedPreviewControl.LayoutMode = mode;

            // The mode picks a length along the current axis: Normal 800, Minimal 400, TopItemsGap
            // 1000. Any other value leaves size at 0.
            int size = 0;
            switch (mode)
            {
                case StepLayoutMode.Normal:
                    size = 800;
                    break;
                case StepLayoutMode.Minimal:
                    size = 400;
                    break;
                case StepLayoutMode.TopItemsGap:
                    size = 1000;
                    break;
            }

            // A horizontal bar gets a new Width and a vertical one a new Height, so the cross size
            // is kept.
            if (this.TypedPreviewControl.Orientation == Orientation.Horizontal)
            {
                this.TypedPreviewControl.Width = size;
            }
            else
            {
                this.TypedPreviewControl.Height = size;
            }
        }

        private void UpdateLayoutModeAction(object sender, MetadataActionEventArgs e)
        {
            VsbMetadataAction action = sender as VsbMetadataAction;
            var mode = (StepLayoutMode)action.Tag;

            // Checked only for the action whose Tag equals the control's current layout mode.
            e.UIProperties.IsChecked = this.TypedPreviewControl.LayoutMode == mode;
        }

        private void AddOrientationActions()
        {
            var vals = Enum.GetValues(typeof(Orientation));
            foreach (Orientation ori in vals)
            {
                VsbMetadataAction action = new VsbMetadataAction(ori.ToString() + " orientation", string.Empty, this.SwitchOrientation, this.UpdateSwitchOrientationAction);
                action.ExecutionProperties = this.CreateExecutionProperties(action);
                action.Tag = ori;
                this.Actions.Add(action);
            }
        }


        private void SwitchOrientation(object sender, MetadataActionEventArgs e)
        {
            var action = sender as VsbMetadataAction;
            var ori = (Orientation)action.Tag;

            this.TypedPreviewControl.Orientation = ori;

            var width = this.TypedPreviewControl.Width;
            var height = this.TypedPreviewControl.Height;

            // Width and height are swapped, so the default 800 by 240 preview becomes 240 by 800
            // when switched to vertical.
            this.TypedPreviewControl.Size = new System.Drawing.Size(height, width);
        }

        private void UpdateSwitchOrientationAction(object sender, MetadataActionEventArgs e)
        {
            VsbMetadataAction action = sender as VsbMetadataAction;
            var ori = (Orientation)action.Tag;

            // Checks the action whose orientation matches the control's current one.
            e.UIProperties.IsChecked = this.TypedPreviewControl.Orientation == ori;
        }
    }
}
