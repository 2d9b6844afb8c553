// Stand-in for the auto-complete box and the spreadsheet of Telerik.WinControls.UI: the auto-complete
// box shows each delimited part of its text as a token (formatting each raises TextBlockFormatting);
// the spreadsheet element holds the formula bar, the worksheet with its headings, the sheet
// selector and the status bar.
using System;
using Telerik.WinForms.Controls.Spreadsheet.Worksheets.Margins;

namespace Telerik.WinControls.UI
{
    public partial class RadAutoCompleteBox : RadControl
    {
        public RadAutoCompleteBox()
        {
            this.TextBoxElement = this.AddPart(new RadTextBoxElement());
        }

        public RadTextBoxElement TextBoxElement { get; }

        /// <summary>The character ending each token of the text.</summary>
        public char Delimiter { get; set; } = ';';

        /// <summary>Each delimited part becomes a token at the start of the view, formatted through TextBlockFormatting.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            RadTextBoxViewElement view = this.TextBoxElement.ViewElement;
            for (int i = view.Children.Count - 1; i >= 0; i--)
            {
                if (view.Children[i] is TokenizedTextBlockElement)
                {
                    view.Children.RemoveAt(i);
                }
            }

            int index = 0;
            foreach (string part in (this.Text ?? string.Empty).Split(this.Delimiter))
            {
                if (part.Trim().Length == 0)
                {
                    continue;
                }

                TokenizedTextBlockElement token = new TokenizedTextBlockElement();
                token.ContentElement.Text = part.Trim();
                view.Children.Insert(index++, token);
                view.OnTextBlockFormatting(new TextBlockFormattingEventArgs(token));
            }

            base.OnTextChanged(e);
        }
    }

    /// <summary>A token of an auto-complete box: its text and a remove button.</summary>
    public partial class TokenizedTextBlockElement : LightVisualElement
    {
        public TokenizedTextBlockElement()
        {
            this.ContentElement = this.AddPart(new LightVisualElement());
            this.RemoveButton = this.AddPart(new RadButtonElement());
        }

        public LightVisualElement ContentElement { get; }

        public RadButtonElement RemoveButton { get; }

        public bool AllowRemove
        {
            get { return this.RemoveButton.Visibility == ElementVisibility.Visible; }
            set { this.RemoveButton.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
        }
    }

    public partial class RadSpreadsheetElement : LightVisualElement
    {
        private void AddWorksheet()
        {
            LightVisualElement worksheet = this.AddPart(new LightVisualElement());
            worksheet.Children.Add(new SelectAllControl());
            worksheet.Children.Add(new ColumnHeading());
            worksheet.Children.Add(new RowHeading());
        }
    }
}
