// Stand-in for the conversational UI parts of the control library
// (Telerik.WinControls.UI.ConversationalUI): authors, messages and the elements a chat shows them
// with. A message added to the messages view becomes an item element holding its parts.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Telerik.WinControls.UI.ConversationalUI
{
    public partial class Author
    {
        public Author(Image avatar, string name)
        {
            this.Avatar = avatar;
            this.Name = name;
        }

        public Image Avatar { get; set; }
        public string Name { get; set; }
    }

    /// <summary>Base of every chat message: who sent it and when.</summary>
    public abstract partial class ChatMessage
    {
        protected ChatMessage(Author author, DateTime timeStamp)
        {
            this.Author = author;
            this.TimeStamp = timeStamp;
        }

        public Author Author { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public partial class ChatTextMessage : ChatMessage
    {
        public ChatTextMessage(string message, Author author, DateTime timeStamp) : this(message, null, author, timeStamp) { }

        public ChatTextMessage(string message, IList<PromptInputAttachedFile> attachedFiles, Author author, DateTime timeStamp) : base(author, timeStamp)
        {
            this.Message = message;
            this.AttachedFiles = attachedFiles ?? new List<PromptInputAttachedFile>();
        }

        public string Message { get; set; }
        public IList<PromptInputAttachedFile> AttachedFiles { get; }
        public ChatTextMessage ReplyToMessage { get; set; }
    }

    /// <summary>A text message that an assistant sends.</summary>
    public partial class AIChatTextMessage : ChatTextMessage
    {
        public AIChatTextMessage(string message, Author author, DateTime timeStamp) : base(message, author, timeStamp) { }
    }

    public partial class SuggestedActionDataItem
    {
        public SuggestedActionDataItem(string text) { this.Text = text; }
        public string Text { get; set; }
    }

    public partial class ChatSuggestedActionsMessage : ChatMessage
    {
        public ChatSuggestedActionsMessage(IEnumerable<SuggestedActionDataItem> actions, Author author, DateTime timeStamp) : base(author, timeStamp)
        {
            this.Actions = new List<SuggestedActionDataItem>(actions);
        }

        public List<SuggestedActionDataItem> Actions { get; }
    }

    public partial class ToolbarActionDataItem
    {
        public ToolbarActionDataItem(Image image) { this.Image = image; }
        public Image Image { get; set; }
    }

    public partial class PromptInputAttachedFile
    {
        public string FileName { get; set; }
        public long FileSize { get; set; }
    }

    /// <summary>Base of the elements the messages view shows, one per message or separator.</summary>
    public partial class BaseChatItemElement : LightVisualElement
    {
        public ChatMessage Message { get; set; }
        public string Status { get; set; }
    }

    public partial class ChatTimeSeparatorItemElement : BaseChatItemElement { }

    public partial class ChatAttachmentRowElement : LightVisualElement
    {
        public PromptInputAttachedFile File { get; set; }
    }

    /// <summary>The quote of the message a message replies to.</summary>
    public partial class ChatReplyBubbleElement : LightVisualElement
    {
        public ChatTextMessage ReplyToMessage { get; set; }
    }

    /// <summary>A sent text message: avatar, the message itself, the author's name and the status.</summary>
    public partial class TextMessageItemElement : BaseChatItemElement
    {
        public LightVisualElement AvatarPictureElement { get; private set; }
        public LightVisualElement MainMessageElement { get; private set; }
        public LightVisualElement NameLabelElement { get; private set; }
        public LightVisualElement StatusLabelElement { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.AvatarPictureElement = new LightVisualElement();
            this.MainMessageElement = this.CreateMainMessageElement();
            this.NameLabelElement = new LightVisualElement();
            this.StatusLabelElement = new LightVisualElement();
            this.Children.AddRange(this.AvatarPictureElement, this.MainMessageElement, this.NameLabelElement, this.StatusLabelElement);
        }

        protected virtual LightVisualElement CreateMainMessageElement() => new LightVisualElement();

        /// <summary>Shows a text message: its author, text, attached files and the quote it replies to.</summary>
        public virtual void Show(ChatTextMessage message)
        {
            this.Message = message;
            this.AvatarPictureElement.Image = message.Author?.Avatar;
            this.NameLabelElement.Text = message.Author?.Name ?? string.Empty;
            this.MainMessageElement.Text = message.Message ?? string.Empty;
            if (message.ReplyToMessage != null)
            {
                this.Children.Add(new ChatReplyBubbleElement { ReplyToMessage = message.ReplyToMessage, Text = message.ReplyToMessage.Message });
            }
            foreach (PromptInputAttachedFile file in message.AttachedFiles)
            {
                this.Children.Add(new ChatAttachmentRowElement { File = file, Text = file.FileName });
            }
        }
    }

    /// <summary>The main part of an assistant's message: a title and the text.</summary>
    public partial class AIChatMainMessageElement : LightVisualElement
    {
        public LightVisualElement TitleElement { get; private set; }
        public LightVisualElement TextElement { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.TitleElement = new LightVisualElement();
            this.TextElement = new LightVisualElement();
            this.Children.AddRange(this.TitleElement, this.TextElement);
        }
    }

    public partial class AIChatMessageItemElement : TextMessageItemElement
    {
        protected override LightVisualElement CreateMainMessageElement() => new AIChatMainMessageElement();

        public override void Show(ChatTextMessage message)
        {
            base.Show(message);
            AIChatMainMessageElement main = (AIChatMainMessageElement)this.MainMessageElement;
            main.TitleElement.Text = message.Author?.Name ?? string.Empty;
            main.TextElement.Text = message.Message ?? string.Empty;
        }
    }

    /// <summary>The list of messages: each added message becomes an item element, after a time separator when the day changes.</summary>
    public partial class ChatMessagesViewElement : LightVisualElement
    {
        public List<BaseChatItemElement> Items { get; } = new List<BaseChatItemElement>();

        public BaseChatItemElement AddMessage(ChatMessage message)
        {
            BaseChatItemElement last = this.Items.Count > 0 ? this.Items[this.Items.Count - 1] : null;
            if (last == null || last.Message == null || last.Message.TimeStamp.Date != message.TimeStamp.Date)
            {
                this.Children.Add(new ChatTimeSeparatorItemElement { Text = message.TimeStamp.ToShortDateString() });
            }

            BaseChatItemElement item;
            if (message is ChatTextMessage text)
            {
                TextMessageItemElement textItem = message is AIChatTextMessage ? new AIChatMessageItemElement() : new TextMessageItemElement();
                textItem.Show(text);
                item = textItem;
            }
            else
            {
                item = new BaseChatItemElement { Message = message };
            }

            this.Items.Add(item);
            this.Children.Add(item);
            return item;
        }
    }

    public partial class SuggestedActionElement : LightVisualElement
    {
        public SuggestedActionDataItem Action { get; set; }
    }

    /// <summary>The buttons of the actions the last suggested-actions message offers.</summary>
    public partial class ChatSuggestedActionsElement : LightVisualElement
    {
        public void SetActions(IEnumerable<SuggestedActionDataItem> actions)
        {
            this.Children.Clear();
            foreach (SuggestedActionDataItem action in actions)
            {
                this.Children.Add(new SuggestedActionElement { Action = action, Text = action.Text });
            }
        }
    }

    /// <summary>Shows the message being replied to above the input.</summary>
    public partial class ChatReplyPreviewElement : LightVisualElement
    {
        public ChatMessage Message { get; set; }
    }

    public partial class ToolbarActionElement : LightVisualElement
    {
        public ToolbarActionDataItem Action { get; set; }
    }

    /// <summary>A row of action buttons with scroll buttons at its ends.</summary>
    public partial class ChatToolbarElement : LightVisualElement
    {
        public LightVisualElement ScrollLeftElement { get; private set; }
        public LightVisualElement ScrollRightElement { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.ScrollLeftElement = new LightVisualElement();
            this.ScrollRightElement = new LightVisualElement();
            this.Children.AddRange(this.ScrollLeftElement, this.ScrollRightElement);
        }

        public void AddToolbarAction(ToolbarActionDataItem action)
        {
            this.Children.Insert(this.Children.Count - 1, new ToolbarActionElement { Action = action, Image = action.Image });
        }
    }

    public partial class PromptInputAttachedFileElement : LightVisualElement
    {
        public PromptInputAttachedFile File { get; set; }
    }
}
