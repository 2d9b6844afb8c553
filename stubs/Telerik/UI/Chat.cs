// Stand-in for the chat types of the Telerik.WinControls.UI namespace: plain WinForms-based
// controls and element classes with the members the theme designer (007) calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Enumerations;
using Telerik.Charting;
using Telerik.WinControls.UI.ConversationalUI;
using Telerik.WinControls.UI.Sparkline;
using Telerik.WinControls.UI.TaskBoard;
using Telerik.WinControls.UI.TreeMap;

namespace Telerik.WinControls.UI
{
public partial class RadChat : RadControl {
    public RadChat() { ChatElement = AddPart(new RadChatElement()); }
    public void AddMessage(ConversationalUI.AIChatTextMessage arg0) { }
    public Author Author { get; set; }
    public RadChatElement ChatElement { get; set; }
    public bool IsMoreButtonVisible { get; set; }
    public bool ShowAvatars { get; set; }
}

public partial class RadChatElement : LightVisualElement {
    public RadChatElement() { MessagesViewElement = AddPart(new ChatMessagesViewElement()); PromptInputElement = AddPart(new RadPromptInputElement()); ReplyPreviewElement = AddPart(new LightVisualElement()); ShowToolbarButtonElement = AddPart(new RadButtonElement()); SuggestedActionsElement = AddPart(new LightVisualElement()); ToolbarElement = AddPart(new ChatToolbarElement()); }
    public ChatMessagesViewElement MessagesViewElement { get; set; }
    public RadPromptInputElement PromptInputElement { get; set; }
    public LightVisualElement ReplyPreviewElement { get; set; }
    public RadButtonElement ShowToolbarButtonElement { get; set; }
    public LightVisualElement SuggestedActionsElement { get; set; }
    public ChatToolbarElement ToolbarElement { get; set; }
    public void StartReply(ConversationalUI.AIChatTextMessage arg0) { }
}

public partial class RadChatMessagesViewElement : LightVisualElement {
    public RadChatMessagesViewElement() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadChatToolbarElement : LightVisualElement {
    public RadChatToolbarElement() { ScrollLeftElement = AddPart(new LightVisualElement()); ScrollRightElement = AddPart(new LightVisualElement()); }
    public void AddToolbarAction() { }
    public LightVisualElement ScrollLeftElement { get; set; }
    public LightVisualElement ScrollRightElement { get; set; }
}
}
