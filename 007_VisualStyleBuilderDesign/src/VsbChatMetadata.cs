/*
 * Describes the RadChat control to the style builder by building a filled-in preview chat and
 * mapping its visual elements into a metadata tree. CreatePreviewControl fills the chat with AI,
 * text, suggested-action, attachment and reply messages, prompt attachments, toolbar actions and
 * suggested prompts. That sample content gives the FindDescendant lookups in RegisterChildInfos
 * elements of each kind to find. RegisterChildInfos nests VsbItemMetadata entries under the chat
 * element and creates a new element when no time separator, text message or AI message element is
 * found. CreateDefaultRegistrations adds style registrations for the chat and prompt input
 * elements, and RegisterMetadataActions adds two toggles whose update handlers mirror the preview
 * control's current state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.ConversationalUI;
using VisualStyleBuilder.Design.Properties;

namespace VisualStyleBuilder.Design
{
    public class VsbChatMetadata : VsbGenericControlMetadata<RadChat>
    {
        public VsbChatMetadata()
            : base("RadChat")
        {
        }

        /// <summary>
        /// Builds the sample chat. The message kinds, attachments, toolbar actions and reply state
        /// added here give the lookups in RegisterChildInfos elements to find. The lookups for
        /// attachment rows, reply bubbles and prompt attached files register nothing when their
        /// element is missing, so removing content here can silently drop those entries.
        /// </summary>
        protected override RadChat CreatePreviewControl()
        {
            // Both authors use the same image resource and differ only by name.
            var author = new Author(Properties.Resources.splash, "Author 1");
            var author2 = new Author(Properties.Resources.splash, "Author 2");

            RadChat radChat = new RadChat();
            radChat.Size = new Size(360, 600);
            radChat.Author = author;
            radChat.IsMoreButtonVisible = true;
            // Turning on the clear button gives the ClearButton, registered under the buttons
            // panel in RegisterChildInfos, a visible state in the preview.
            radChat.ChatElement.PromptInputElement.ShowClearButton = true;

            // The AI message is kept in a variable because StartReply at the end of this method
            // replies to it.
            AIChatTextMessage message = new AIChatTextMessage("Type your question in the entry field.", author2, DateTime.Now);
            radChat.AddMessage(message);
            radChat.AddMessage(new ChatTextMessage("Hello", author, DateTime.Now));
            radChat.AddMessage(new ChatTextMessage("Hi there", author2, DateTime.Now));

            // Kept as tempMessage so the reply message added later can point to it through
            // ReplyToMessage.
            var tempMessage = new ChatTextMessage("How can I help you?", author2, DateTime.Now);
            radChat.AddMessage(tempMessage);

            // These indexes are positions in the messages view's Items collection, so they depend
            // on the AddMessage calls above. Adding, removing or reordering messages changes which
            // items receive the Seen and Delivered statuses.
            radChat.ChatElement.MessagesViewElement.Items[1].Status = "Seen";
            radChat.ChatElement.MessagesViewElement.Items[2].Status = "Delivered";
            radChat.ChatElement.MessagesViewElement.Items[3].Status = "Delivered";

            // The five actions are shown together in a single suggested-actions message.
            SuggestedActionDataItem[] actions = new SuggestedActionDataItem[]
            {
                new SuggestedActionDataItem("Action 0"),
                new SuggestedActionDataItem("Action 1"),
                new SuggestedActionDataItem("Action 2"),
                new SuggestedActionDataItem("Action 3"),
                new SuggestedActionDataItem("Action 4")
            };

            radChat.AddMessage(new ChatSuggestedActionsMessage(actions, author2, DateTime.Now));

            // Text message with attached files
            var attachedFiles = new List<PromptInputAttachedFile>
            {
                new PromptInputAttachedFile { FileName = "report.pdf", FileSize = 245760 },
                new PromptInputAttachedFile { FileName = "screenshot.png", FileSize = 102400 }
            };
            // This overload takes the attached file list. This message is what can give the
            // messages view a ChatAttachmentRowElement, which RegisterChildInfos registers only
            // when it finds one.
            radChat.AddMessage(new ChatTextMessage("Here are the files you requested.", attachedFiles, author, DateTime.Now));

            // Text message as a reply to another message
            var replyTarget = new ChatTextMessage("Thanks, I need help with the report.", author, DateTime.Now);
            // Setting ReplyToMessage makes this a reply to tempMessage. That reply is what can
            // give the view a ChatReplyBubbleElement, which RegisterChildInfos looks for and skips
            // if absent.
            replyTarget.ReplyToMessage = tempMessage;
            radChat.AddMessage(replyTarget);

            // These files are attached to the prompt input itself, separate from the message
            // attachments. They let RegisterChildInfos find a PromptInputAttachedFileElement under
            // AttachedFilesElement.
            radChat.ChatElement.PromptInputElement.AttachedFilesElement.AttachedFiles.Add(new PromptInputAttachedFile { FileName = "notes.docx", FileSize = 51200 });
            radChat.ChatElement.PromptInputElement.AttachedFilesElement.AttachedFiles.Add(new PromptInputAttachedFile { FileName = "data.xlsx", FileSize = 81920 });
            radChat.ChatElement.PromptInputElement.AttachedFilesElement.AttachedFiles.Add(new PromptInputAttachedFile { FileName = "diagram.svg", FileSize = 32768 });

            // The toolbar is made visible and filled with twenty copies of the same Pin action.
            // RegisterChildInfos registers one ToolbarActionElement found in it, along with the
            // toolbar's scroll-left and scroll-right elements.
            radChat.ChatElement.ToolbarElement.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            for (int i = 0; i < 20; i++)
            {
                radChat.ChatElement.ToolbarElement.AddToolbarAction(new ToolbarActionDataItem(Resources.Pin));
            }

            // Suggested prompts
            radChat.ChatElement.PromptInputElement.SuggestedPrompts.Add("Suggestion 1");
            radChat.ChatElement.PromptInputElement.SuggestedPrompts.Add("Suggestion 2");
            radChat.ChatElement.PromptInputElement.SuggestedPrompts.Add("Suggestion 3");

            // LoadElementTree builds the element hierarchy before the control is shown, so the
            // FindDescendant calls in RegisterChildInfos search built elements.
            radChat.LoadElementTree();

            radChat.ChatElement.PromptInputElement.ShowPromptSuggestionsButton = true;

            // Simulate Reply state
            radChat.ChatElement.StartReply(message);

            return radChat;
        }

        /// <summary>
        /// Builds the metadata tree with the chat element entry as root. The messages view,
        /// suggested actions, reply preview, prompt input and toolbar sit beneath it, and each
        /// holds entries for its own sub-elements.
        /// </summary>
        protected override void RegisterChildInfos(RadChat control)
        {
            RadChatElement chatElement = control.ChatElement;

            // Root element
            VsbItemMetadata mainMetadata = new VsbItemMetadata(chatElement);
            AddChildMetadata(mainMetadata);

            // Chat messages view element
            ChatMessagesViewElement chatMessagesViewElement = chatElement.MessagesViewElement;
            VsbItemMetadata messagesViewElementMetadata = new VsbItemMetadata(chatMessagesViewElement);
            mainMetadata.AddChildMetadata(messagesViewElementMetadata);

            // Time separator
            ChatTimeSeparatorItemElement chatTimeSeparatorItemElement = chatMessagesViewElement.FindDescendant<ChatTimeSeparatorItemElement>();
            // When the loaded tree has no time separator, a new one is created and added to the
            // messages view's children, so the entry below never wraps null. The text message and
            // AI message blocks follow the same pattern.
            if (chatTimeSeparatorItemElement == null)
            {
                chatTimeSeparatorItemElement = new ChatTimeSeparatorItemElement();
                chatMessagesViewElement.Children.Add(chatTimeSeparatorItemElement);
            }
            VsbItemMetadata chatTimeSeparatorItemElementMetadata = new VsbItemMetadata(chatTimeSeparatorItemElement);
            messagesViewElementMetadata.AddChildMetadata(chatTimeSeparatorItemElementMetadata);

            // Text message
            TextMessageItemElement textMessageItemElement = chatMessagesViewElement.FindDescendant<TextMessageItemElement>();
            if (textMessageItemElement == null)
            {
                textMessageItemElement = new TextMessageItemElement();
                chatMessagesViewElement.Children.Add(textMessageItemElement);
            }
            VsbItemMetadata textMessageItemElementMetadata = new VsbItemMetadata(textMessageItemElement);
            messagesViewElementMetadata.AddChildMetadata(textMessageItemElementMetadata);
            // The avatar, main message, name label and status label are registered one by one as
            // children of the text message entry rather than recursively.
            VsbItemMetadata avatarPictureElementMetadata = new VsbItemMetadata(textMessageItemElement.AvatarPictureElement);
            textMessageItemElementMetadata.AddChildMetadata(avatarPictureElementMetadata);
            VsbItemMetadata mainMessageElementMetadata = new VsbItemMetadata(textMessageItemElement.MainMessageElement);
            textMessageItemElementMetadata.AddChildMetadata(mainMessageElementMetadata);
            VsbItemMetadata nameLabelElementMetadata = new VsbItemMetadata(textMessageItemElement.NameLabelElement);
            textMessageItemElementMetadata.AddChildMetadata(nameLabelElementMetadata);
            VsbItemMetadata statusLabelElementMetadata = new VsbItemMetadata(textMessageItemElement.StatusLabelElement);
            textMessageItemElementMetadata.AddChildMetadata(statusLabelElementMetadata);

            // AIChat message
            AIChatMessageItemElement aiChatMessageItemElement = chatMessagesViewElement.FindDescendant<AIChatMessageItemElement>();
            if (aiChatMessageItemElement == null)
            {
                aiChatMessageItemElement = new AIChatMessageItemElement();
                chatMessagesViewElement.Children.Add(aiChatMessageItemElement);
            }
            VsbItemMetadata aiChatMessageItemElementMetadata = new VsbItemMetadata(aiChatMessageItemElement);
            messagesViewElementMetadata.AddChildMetadata(aiChatMessageItemElementMetadata);

            // The main message element is cast to its AI-specific type to reach TitleElement and
            // TextElement. These three entries get explicit display names.
            AIChatMainMessageElement aiChatMainMessageItemElement = aiChatMessageItemElement.MainMessageElement as AIChatMainMessageElement;
            VsbItemMetadata aiChatMainMessageItemElementMetadata = new VsbItemMetadata(aiChatMainMessageItemElement, "AI Main Message Element");
            aiChatMessageItemElementMetadata.AddChildMetadata(aiChatMainMessageItemElementMetadata);
            VsbItemMetadata aiChatTitleElementMetadata = new VsbItemMetadata(aiChatMainMessageItemElement.TitleElement, "Title Element");
            aiChatMainMessageItemElementMetadata.AddChildMetadata(aiChatTitleElementMetadata);
            VsbItemMetadata aiChatTextElementMetadata = new VsbItemMetadata(aiChatMainMessageItemElement.TextElement, "Text Element");
            aiChatMainMessageItemElementMetadata.AddChildMetadata(aiChatTextElementMetadata);

            // Attachment row
            ChatAttachmentRowElement chatAttachmentRowElement = chatMessagesViewElement.FindDescendant<ChatAttachmentRowElement>();
            // Unlike the message blocks above, nothing is created when no attachment row is found;
            // the entry is simply omitted. Otherwise the row is passed to
            // AddItemInfoFromElementRecursive on the messages view entry.
            if (chatAttachmentRowElement != null)
            {
                messagesViewElementMetadata.AddItemInfoFromElementRecursive(chatAttachmentRowElement);
            }

            // Reply bubble
            ChatReplyBubbleElement chatReplyBubbleElement = chatMessagesViewElement.FindDescendant<ChatReplyBubbleElement>();
            if (chatReplyBubbleElement != null)
            {
                messagesViewElementMetadata.AddItemInfoFromElementRecursive(chatReplyBubbleElement);
            }

            // Suggested actions
            ChatSuggestedActionsElement chatSuggestedActionsElement = chatElement.SuggestedActionsElement;
            VsbItemMetadata chatSuggestedActionsElementMetadata = new VsbItemMetadata(chatSuggestedActionsElement);
            mainMetadata.AddChildMetadata(chatSuggestedActionsElementMetadata);
            VsbItemMetadata suggestedActionElementMetadata = new VsbItemMetadata(chatSuggestedActionsElement.FindDescendant<SuggestedActionElement>());
            chatSuggestedActionsElementMetadata.AddChildMetadata(suggestedActionElementMetadata);

            // Reply preview
            ChatReplyPreviewElement chatReplyPreview = chatElement.ReplyPreviewElement;
            // The reply preview is added with no null check, through the same recursive call used
            // for the attachment row and the reply bubble.
            mainMetadata.AddItemInfoFromElementRecursive(chatReplyPreview);

            // Prompt input
            RadPromptInputElement promptInputElement = chatElement.PromptInputElement;
            VsbItemMetadata promptInputElementMetadata = new VsbItemMetadata(promptInputElement);
            mainMetadata.AddChildMetadata(promptInputElementMetadata);
            VsbItemMetadata promptInputTextBoxElementMetadata = new VsbItemMetadata(promptInputElement.InputTextBox);
            // The entry added to the prompt input is the one returned by
            // AddItemInfoFromElementRecursive. It replaces, in this variable, the entry created
            // just above.
            promptInputTextBoxElementMetadata = promptInputTextBoxElementMetadata.AddItemInfoFromElementRecursive(promptInputElement.InputTextBox);
            promptInputElementMetadata.AddChildMetadata(promptInputTextBoxElementMetadata);

            // Attached files
            VsbItemMetadata attachedfilesElementMetadata = new VsbItemMetadata(promptInputElement.AttachedFilesElement);
            promptInputElementMetadata.AddChildMetadata(attachedfilesElementMetadata);

            var attachedFileElement = promptInputElement.AttachedFilesElement.FindDescendant<PromptInputAttachedFileElement>();
            if (attachedFileElement != null)
            {
                attachedfilesElementMetadata.AddItemInfoFromElementRecursive(attachedFileElement);
            }

            // Buttons panel
            var buttonsPanel = new VsbItemMetadata(promptInputElement.ButtonsPanelElement);
            buttonsPanel.AddChildMetadata(new VsbItemMetadata(chatElement.ShowToolbarButtonElement));
            buttonsPanel.AddChildMetadata(new VsbItemMetadata(promptInputElement.ButtonsPanelElement.PromptSuggestionsButton));
            buttonsPanel.AddChildMetadata(new VsbItemMetadata(promptInputElement.ButtonsPanelElement.MoreButton));
            buttonsPanel.AddChildMetadata(new VsbItemMetadata(promptInputElement.ButtonsPanelElement.ClearButton));
            buttonsPanel.AddChildMetadata(new VsbItemMetadata(promptInputElement.ButtonsPanelElement.SpeechToTextButton));
            buttonsPanel.AddChildMetadata(new VsbItemMetadata(promptInputElement.ButtonsPanelElement.SendButton));

            promptInputElementMetadata.AddChildMetadata(buttonsPanel);

            // Toolbar
            ChatToolbarElement chatToolbar = chatElement.ToolbarElement;
            VsbItemMetadata chatToolbarMetadata = new VsbItemMetadata(chatToolbar);
            mainMetadata.AddChildMetadata(chatToolbarMetadata);

            // FindDescendant returns one of the toolbar actions added in CreatePreviewControl, so
            // the actions get a single entry rather than one per action.
            VsbItemMetadata actionElement = new VsbItemMetadata(chatToolbar.FindDescendant<ToolbarActionElement>());
            chatToolbarMetadata.AddChildMetadata(actionElement);
            VsbItemMetadata scrollLeftElementMetadata = new VsbItemMetadata(chatElement.ToolbarElement.ScrollLeftElement);
            chatToolbarMetadata.AddChildMetadata(scrollLeftElementMetadata);
            VsbItemMetadata scrollRightElementMetadata = new VsbItemMetadata(chatElement.ToolbarElement.ScrollRightElement);
            chatToolbarMetadata.AddChildMetadata(scrollRightElementMetadata);
        }

        /// <summary>
        /// Registers the theme-effective types of the chat element and its prompt input element as
        /// RadElement style registrations in the style builder group, with the remaining three
        /// registration arguments empty. It reads these elements from TypedPreviewControl.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            StyleGroup group = GetStyleBuilderRegistration();
            // GetThemeEffectiveType gives the type used for theming, and its FullName is the type
            // name placed in the registration.
            Type type = TypedPreviewControl.ChatElement.GetThemeEffectiveType();
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(BuilderRegistrationType.RadElement.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));

            type = TypedPreviewControl.ChatElement.PromptInputElement.GetThemeEffectiveType();
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(BuilderRegistrationType.RadElement.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Each action pairs a handler that flips a property on the preview control with an update
        /// handler that copies the current value into IsChecked. This keeps the action's check
        /// state in step with the control.
        /// </summary>
        protected override void RegisterMetadataActions()
        {
            base.RegisterMetadataActions();

            VsbMetadataAction action = new VsbMetadataAction("ShowAvatars", "Sets the Show Avatars property",
                new EventHandler<MetadataActionEventArgs>(SwitchShowAvatars),
                new EventHandler<MetadataActionEventArgs>(UpdateShowAvatarsAction));
            this.Actions.Add(action);

            action = new VsbMetadataAction("ShowSendButtonProcessing", "Sets the SendButton IsProcessing property",
                new EventHandler<MetadataActionEventArgs>(ShowSendButtonProcessing),
                new EventHandler<MetadataActionEventArgs>(UpdateShowSendButtonProcessingAction));
            this.Actions.Add(action);
        }

        private void SwitchShowAvatars(object sender, MetadataActionEventArgs e)
        {
            var control = this.TypedPreviewControl;
            control.ShowAvatars = !control.ShowAvatars;
        }

        private void UpdateShowAvatarsAction(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsChecked = this.TypedPreviewControl.ShowAvatars;
        }

        private void ShowSendButtonProcessing(object sender, MetadataActionEventArgs e)
        {
            var chat = this.TypedPreviewControl;
            var radPromptInput = chat.ChatElement.PromptInputElement;
            radPromptInput.IsProcessing = !radPromptInput.IsProcessing;
        }

        private void UpdateShowSendButtonProcessingAction(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsChecked = this.TypedPreviewControl.ChatElement.PromptInputElement.IsProcessing;
        }
    }
}
