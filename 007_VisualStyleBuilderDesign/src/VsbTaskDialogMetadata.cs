/*
 * Creates a RadTaskDialogControl preview whose single page turns on many page features, then
 * registers metadata for the page's layout parts. CreatePreviewControl fills the page with a
 * heading, icon, two progress indicators, radio buttons, command-link buttons, an expander, a
 * verification box, command buttons and a footnote. RegisterChildInfos builds a nested tree from
 * that page and attaches it last. It reads specific children back by index, so it depends on what
 * CreatePreviewControl added.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbTaskDialogMetadata : VsbGenericControlMetadata<RadTaskDialogControl>
    {
        public VsbTaskDialogMetadata()
            : base("RadTaskDialogControl")
        {
        }

        protected override RadTaskDialogControl CreatePreviewControl()
        {
            var control = new RadTaskDialogControl();
            control.Size = new Size(400, 500);

            var page = new RadTaskDialogPage();

            page.Heading = "This is the title of the page.";
            page.Icon = RadTaskDialogIcon.ShieldErrorRedBar;

            page.Text = "This is the page text.";

            // The page's own bar shows a determinate value of 50, while the extra bar below runs
            // in waiting mode with its animation started, so both bar styles appear.
            page.ProgressBar.State = RadTaskDialogProgressBarState.Normal;
            page.ProgressBar.Value = 50;
            page.ProgressBar.Text = "Progress bar";

            var progressBar1 = new RadTaskDialogProgressBar();
            progressBar1.State = RadTaskDialogProgressBarState.Waiting;
            progressBar1.Text = "Waiting bar";

            progressBar1.WaitingBarElement.StartWaiting();

            // The waiting bar joins the panel that holds the page's progress bar, and
            // RegisterChildInfos later fetches it as Children[1].
            page.ContentArea.ProgressBarPanel.Children.Add(progressBar1);

            // Each radio's Tag stores the expander position it stands for, and the handler below
            // reads it back.
            page.RadioButtons.Add(new RadTaskDialogRadioButton("Expander position - After text")
            {
                Tag = RadTaskDialogExpanderPosition.AfterText,
                IsChecked = true
            });

            page.RadioButtons.Add(new RadTaskDialogRadioButton("Expander position - After footnote")
            {
                Tag = RadTaskDialogExpanderPosition.AfterFootnote
            });

            foreach (RadTaskDialogRadioButton radio in page.RadioButtons)
            {
                // Any toggle-state change of either radio moves the page's expander to the
                // position in that radio's Tag, so the preview can show both placements.
                radio.ToggleStateChanged += delegate(object sender, StateChangedEventArgs args)
                {
                    page.Expander.Position = (RadTaskDialogExpanderPosition)(sender as RadTaskDialogRadioButton).Tag;
                };
            }

            // The third constructor argument is false only for the button labelled disabled,
            // giving the preview a disabled command link as well.
            page.ContentAreaButtons.Add(new RadTaskDialogCommandLinkButton("Command button 1", "This is the description text.", true, true));
            page.ContentAreaButtons.Add(new RadTaskDialogCommandLinkButton("Command button 2", "This is the description text.", true, true));
            page.ContentAreaButtons.Add(new RadTaskDialogCommandLinkButton("Disabled button", "This is disabled button.", false, true));

            page.Expander.Expanded = true;
            page.Expander.Text = "This is the text of the expander. Is can be positioned After the main text of the page or after the footnote.";

            page.Verification.Text = "Accept terms and conditions.";

            page.CommandAreaButtons.Add(RadTaskDialogButton.OK);
            page.CommandAreaButtons.Add(RadTaskDialogButton.Cancel);
            page.CommandAreaButtons.Add(new RadTaskDialogButton("Retry", false, true));

            page.Footnote.Text = "This is the footnote.";

            control.Page = page;

            return control;
        }

        /// <summary>
        /// Builds the page subtree under a fresh control-element entry. AddItemInfoFromElement
        /// returns the new entry, which becomes the parent for the next level, and the finished
        /// subtree is attached to this metadata at the end.
        /// </summary>
        protected override void RegisterChildInfos(RadTaskDialogControl control)
        {
            base.RegisterChildInfos(control);

            var taskDialogControlElementMetadata = new VsbItemMetadata(control.TaskDialogControlElement);

            RadTaskDialogPage page = control.Page;
            var taskDialogPageMetadata = new VsbItemMetadata(page);
            taskDialogControlElementMetadata.AddChildMetadata(taskDialogPageMetadata);

            var layoutMetadata = taskDialogPageMetadata.AddItemInfoFromElement(page.HeaderLayout);
            layoutMetadata.AddItemInfoFromElement(page.Icon);
            layoutMetadata.AddItemInfoFromElement(page.HeaderLayout.HeaderTextElement);

            // The content area is registered under the header layout entry, and its text elements
            // are reached through page.HeaderLayout.ContentArea.
            var contentAreaMetadata = layoutMetadata.AddItemInfoFromElement(page.ContentArea);
            contentAreaMetadata.AddItemInfoFromElement(page.HeaderLayout.ContentArea.TextElement);
            contentAreaMetadata.AddItemInfoFromElement(page.HeaderLayout.ContentArea.DescriptionTextElement);

            var progressBarMetadata = contentAreaMetadata.AddItemInfoFromElement(page.ProgressBar);
            progressBarMetadata.AddItemInfoFromElementRecursive(page.ProgressBar.ProgressBarElement);
            // Children[1] has to be the waiting bar added in CreatePreviewControl; if the panel
            // held anything else there, the as-cast would give null and reading WaitingBarElement
            // would throw.
            progressBarMetadata.AddItemInfoFromElementRecursive(
                (page.ContentArea.ProgressBarPanel.Children[1] as RadTaskDialogProgressBar).WaitingBarElement);

            // Only the first radio button and the first content-area button stand in for their
            // groups.
            contentAreaMetadata.AddItemInfoFromElement(page.RadioButtons[0]);
            contentAreaMetadata.AddItemInfoFromElementRecursive(page.ContentAreaButtons[0]);

            var bottomLayoutMetadata = taskDialogPageMetadata.AddItemInfoFromElement(page.BottomLayout);

            // The expander is walked recursively, while the verification box and the first command
            // button get single entries.
            var commandAreaMetadata = bottomLayoutMetadata.AddItemInfoFromElement(page.CommandArea);
            commandAreaMetadata.AddItemInfoFromElementRecursive(page.Expander);
            commandAreaMetadata.AddItemInfoFromElement(page.Verification);
            commandAreaMetadata.AddItemInfoFromElement(page.CommandAreaButtons[0]);

            // The footnote and description entries each follow their own separator entry under the
            // bottom layout.
            bottomLayoutMetadata.AddItemInfoFromElement(page.BottomLayout.FootnoteSeparator);
            bottomLayoutMetadata.AddItemInfoFromElement(page.BottomLayout.Footnote);

            bottomLayoutMetadata.AddItemInfoFromElement(page.BottomLayout.DescriptionSeparator);
            bottomLayoutMetadata.AddItemInfoFromElement(page.BottomLayout.Description);

            AddChildMetadata(taskDialogControlElementMetadata);
        }
    }
}
