using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbAutoCompleteBoxMetadata : VsbGenericControlMetadata<RadAutoCompleteBox>
    {
        #region Construction
        public VsbAutoCompleteBoxMetadata()
            : base("RadAutoCompleteBox")
        {
        }
        #endregion

        #region Control Wrapper
        protected override RadAutoCompleteBox CreatePreviewControl()
        {
            RadAutoCompleteBox autoCompleteBox = new RadAutoCompleteBox();

            // Subscribe to this event so we can define how we want to style the tokens
            autoCompleteBox.TextBoxElement.ViewElement.TextBlockFormatting += OnTextBlockFormatting;

            // Set the TextBox to read-only to prevent editing tokens by mistake
            autoCompleteBox.TextBoxElement.IsReadOnly = true;

            // Set sample tokens
            autoCompleteBox.Text = "Leonardo da Vinci;Clara Venti;Paolo Serra;";
            autoCompleteBox.Width = 350;
            autoCompleteBox.Height = 25;

            return autoCompleteBox;
        }

        /// <summary>
        /// Defines how the tokens are styled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextBlockFormatting(object sender, TextBlockFormattingEventArgs e)
        {
            // Only tokens are affected. Other text blocks pass through unchanged.
            TokenizedTextBlockElement tblock = e.TextBlock as TokenizedTextBlockElement;
            if (tblock != null)
            {
                // Do not allow removing tokens as this is not a real editor, but keep the remove button visible for styling
                tblock.AllowRemove = false;
                // Set explicitly on every formatting pass, so the remove button stays visible for
                // styling even though removal is disabled.
                tblock.RemoveButton.Visibility = ElementVisibility.Visible;
            }
        }
        #endregion

        #region Item Based Tree Building

        /// <summary>
        /// The base registration is not called, so only the text box element tree built here is
        /// exposed.
        /// </summary>
        protected override void RegisterChildInfos(RadAutoCompleteBox control)
        {
            VsbItemMetadata autoTextBoxElementMetadata = new VsbItemMetadata(control.TextBoxElement);

            VsbItemMetadata viewElementMetadata = new VsbItemMetadata(control.TextBoxElement.ViewElement);
            autoTextBoxElementMetadata.AddChildMetadata(viewElementMetadata);

            // Assumes the first child of the view is a token once the sample text is set. If it is
            // not, the cast gives null and the next step throws.
            TokenizedTextBlockElement tokenizedTextBlock = control.TextBoxElement.ViewElement.Children[0] as TokenizedTextBlockElement;
            VsbItemMetadata tokenizedTextBlockMetadata = new VsbItemMetadata(tokenizedTextBlock);
            viewElementMetadata.AddChildMetadata(tokenizedTextBlockMetadata);

            VsbItemMetadata contentElementMetadata = tokenizedTextBlockMetadata.AddItemInfoFromElement(tokenizedTextBlock.ContentElement);
            contentElementMetadata.DisplayText = "ContentElement";

            VsbItemMetadata removeButtonElementMetadata = tokenizedTextBlockMetadata.AddItemInfoFromElement(tokenizedTextBlock.RemoveButton);
            removeButtonElementMetadata.DisplayText = "RemovedButton";


            // The null-text view hangs under the text box element, not under the view, so it
            // appears as a sibling of the token view.
            VsbItemMetadata nullTextViewElementMetadata = autoTextBoxElementMetadata.AddItemInfoFromElement(control.TextBoxElement.NullTextViewElement);
            nullTextViewElementMetadata.DisplayText = "NullTextViewElement";

            AddChildMetadata(autoTextBoxElementMetadata);
        }
        #endregion
    }
}
