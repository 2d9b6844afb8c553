// Stand-in for the taskdialog types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class RadTaskDialogButton : RadButtonElement {
    public RadTaskDialogButton(string text0, bool flag1, bool flag2) : this() { this.Text = text0; }
    public RadTaskDialogButton() {  }
    public static RadTaskDialogButton Cancel { get; set; }
    public static RadTaskDialogButton OK { get; set; }
}

public partial class RadTaskDialogCommandLinkButton : RadButtonElement {
    public RadTaskDialogCommandLinkButton(string text0, string text1, bool flag2, bool flag3) : this() { this.Text = text0; }
    public RadTaskDialogCommandLinkButton() {  }
}

public partial class RadTaskDialogControl : RadControl {
    public RadTaskDialogControl() { Page = AddPart(new RadTaskDialogPage()); TaskDialogControlElement = AddPart(new LightVisualElement()); }
    public RadTaskDialogPage Page { get; set; }
    public LightVisualElement TaskDialogControlElement { get; set; }
}

public partial class RadTaskDialogPage : LightVisualElement {
    public RadTaskDialogPage() { BottomLayout = AddPart(new RadTaskDialogPageBottomLayout()); CommandArea = AddPart(new LightVisualElement()); ContentArea = AddPart(new RadTaskDialogPageContentAreaElement()); Expander = AddPart(new RadTaskDialogPageExpanderElement()); Footnote = AddPart(new LightVisualElement()); HeaderLayout = AddPart(new RadTaskDialogPageHeaderLayout()); Icon = AddPart(new LightVisualElement()); ProgressBar = AddPart(new RadTaskDialogProgressBar()); Verification = AddPart(new LightVisualElement()); }
    public RadTaskDialogPageBottomLayout BottomLayout { get; set; }
    public LightVisualElement CommandArea { get; set; }
    public RadCollection<RadTaskDialogButton> CommandAreaButtons { get; } = new RadCollection<RadTaskDialogButton>();
    public RadTaskDialogPageContentAreaElement ContentArea { get; set; }
    public RadCollection<RadTaskDialogCommandLinkButton> ContentAreaButtons { get; } = new RadCollection<RadTaskDialogCommandLinkButton>();
    public RadTaskDialogPageExpanderElement Expander { get; set; }
    public LightVisualElement Footnote { get; set; }
    public RadTaskDialogPageHeaderLayout HeaderLayout { get; set; }
    public string Heading { get; set; }
    public LightVisualElement Icon { get; set; }
    public RadTaskDialogProgressBar ProgressBar { get; set; }
    public RadCollection<RadTaskDialogRadioButton> RadioButtons { get; } = new RadCollection<RadTaskDialogRadioButton>();
    public LightVisualElement Verification { get; set; }
}

public partial class RadTaskDialogPageBottomLayout : LightVisualElement {
    public RadTaskDialogPageBottomLayout() { Description = AddPart(new LightVisualElement()); DescriptionSeparator = AddPart(new LightVisualElement()); Footnote = AddPart(new LightVisualElement()); FootnoteSeparator = AddPart(new LightVisualElement()); }
    public LightVisualElement Description { get; set; }
    public LightVisualElement DescriptionSeparator { get; set; }
    public LightVisualElement Footnote { get; set; }
    public LightVisualElement FootnoteSeparator { get; set; }
}

public partial class RadTaskDialogPageContentAreaElement : LightVisualElement {
    public RadTaskDialogPageContentAreaElement() { ProgressBarPanel = AddPart(new LightVisualElement()); }
    public LightVisualElement ProgressBarPanel { get; set; }
}

public partial class RadTaskDialogPageExpanderElement : LightVisualElement {
    public bool Expanded { get; set; }
    public RadTaskDialogExpanderPosition Position { get; set; }
}

public partial class RadTaskDialogPageHeaderLayout : LightVisualElement {
    public RadTaskDialogPageHeaderLayout() { ContentArea = AddPart(new RadTaskDialogPageHeaderLayoutContentAreaElement()); HeaderTextElement = AddPart(new LightVisualElement()); }
    public RadTaskDialogPageHeaderLayoutContentAreaElement ContentArea { get; set; }
    public LightVisualElement HeaderTextElement { get; set; }
}

public partial class RadTaskDialogPageHeaderLayoutContentAreaElement : LightVisualElement {
    public RadTaskDialogPageHeaderLayoutContentAreaElement() { DescriptionTextElement = AddPart(new LightVisualElement()); TextElement = AddPart(new LightVisualElement()); }
    public LightVisualElement DescriptionTextElement { get; set; }
    public LightVisualElement TextElement { get; set; }
}

public partial class RadTaskDialogProgressBar : LightVisualElement {
    public RadTaskDialogProgressBar() { WaitingBarElement = AddPart(new RadWaitingBarElement()); ProgressBarElement = AddPart(new RadProgressBarElement()); }
    public RadTaskDialogProgressBarState State { get; set; }
    public RadWaitingBarElement WaitingBarElement { get; set; }
    public RadProgressBarElement ProgressBarElement { get; set; }
    public int Value { get; set; }
}

public partial class RadTaskDialogRadioButton : RadRadioButtonElement {
    public RadTaskDialogRadioButton(string text0) : this() { this.Text = text0; }
    public RadTaskDialogRadioButton() {  }
    public bool IsChecked { get; set; }
}
}
