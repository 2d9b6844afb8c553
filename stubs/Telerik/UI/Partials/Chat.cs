// Stand-in for the chat control of Telerik.WinControls.UI: messages go to the messages view (or, for
// suggested actions, to the actions row), replies show a preview, and the prompt input keeps its
// attached files (one element each), suggested and recent prompts.
using System.Collections.ObjectModel;
using Telerik.WinControls.UI.ConversationalUI;

namespace Telerik.WinControls.UI
{
    public partial class RadChat : RadControl
    {
        public RadChat()
        {
            this.ChatElement = this.AddPart(new RadChatElement());
        }

        public RadChatElement ChatElement { get; }

        /// <summary>The local user, who writes the messages typed in the input.</summary>
        public Author Author { get; set; }

        public bool IsMoreButtonVisible { get; set; }

        public bool ShowAvatars { get; set; } = true;

        public void AddMessage(ChatMessage message)
        {
            this.ChatElement.AddMessage(message);
        }
    }

    public partial class RadChatElement : LightVisualElement
    {
        public RadChatElement()
        {
            this.ToolbarElement = this.AddPart(new ChatToolbarElement { Visibility = ElementVisibility.Collapsed });
            this.MessagesViewElement = this.AddPart(new ChatMessagesViewElement());
            this.SuggestedActionsElement = this.AddPart(new ChatSuggestedActionsElement());
            this.ReplyPreviewElement = this.AddPart(new ChatReplyPreviewElement { Visibility = ElementVisibility.Collapsed });
            this.ShowToolbarButtonElement = this.AddPart(new RadButtonElement());
            this.PromptInputElement = this.AddPart(new RadPromptInputElement());
        }

        public ChatToolbarElement ToolbarElement { get; }

        public ChatMessagesViewElement MessagesViewElement { get; }

        public ChatSuggestedActionsElement SuggestedActionsElement { get; }

        public ChatReplyPreviewElement ReplyPreviewElement { get; }

        public RadButtonElement ShowToolbarButtonElement { get; }

        public RadPromptInputElement PromptInputElement { get; }

        /// <summary>Suggested actions replace the actions row; any other message joins the view.</summary>
        public void AddMessage(ChatMessage message)
        {
            ChatSuggestedActionsMessage actions = message as ChatSuggestedActionsMessage;
            if (actions != null)
            {
                this.SuggestedActionsElement.SetActions(actions.Actions);
                return;
            }

            this.MessagesViewElement.AddMessage(message);
        }

        /// <summary>Shows the message being replied to above the input.</summary>
        public void StartReply(ChatMessage message)
        {
            this.ReplyPreviewElement.Message = message;
            this.ReplyPreviewElement.Text = (message as ChatTextMessage)?.Message ?? string.Empty;
            this.ReplyPreviewElement.Visibility = ElementVisibility.Visible;
        }
    }

    /// <summary>Where a prompt is typed: attached files, suggested and recent prompts, processing state.</summary>
    public partial class PromptInputElement : LightVisualElement
    {
        public PromptInputElement()
        {
            this.AttachedFilesElement = this.AddPart(new PromptInputAttachedFilesElement());
        }

        public PromptInputAttachedFilesElement AttachedFilesElement { get; }

        public Collection<string> SuggestedPrompts { get; } = new Collection<string>();

        public RadCollection<string> RecentPrompts { get; } = new RadCollection<string>();

        public bool IsProcessing { get; set; }

        public bool ShowClearButton { get; set; }

        public bool ShowPromptSuggestionsButton { get; set; }
    }

    /// <summary>The chat's prompt input, with its text box and buttons.</summary>
    public partial class RadPromptInputElement : PromptInputElement
    {
        public RadPromptInputElement()
        {
            this.InputTextBox = this.AddPart(new RadTextBoxElement());
            this.ButtonsPanelElement = this.AddPart(new RadPromptInputButtonsPanelElement());
        }

        public RadTextBoxElement InputTextBox { get; }

        public RadPromptInputButtonsPanelElement ButtonsPanelElement { get; }
    }

    /// <summary>The attached files: each added file gets an element showing it.</summary>
    public partial class PromptInputAttachedFilesElement : LightVisualElement
    {
        public PromptInputAttachedFilesElement()
        {
            this.AttachedFiles = new AttachedFileCollection(this);
        }

        public Collection<PromptInputAttachedFile> AttachedFiles { get; }

        private sealed class AttachedFileCollection : Collection<PromptInputAttachedFile>
        {
            private readonly PromptInputAttachedFilesElement owner;

            public AttachedFileCollection(PromptInputAttachedFilesElement owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, PromptInputAttachedFile item)
            {
                base.InsertItem(index, item);
                this.owner.Children.Insert(index, new PromptInputAttachedFileElement { File = item, Text = item.FileName });
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                this.owner.Children.RemoveAt(index);
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                this.owner.Children.Clear();
            }
        }
    }
}
