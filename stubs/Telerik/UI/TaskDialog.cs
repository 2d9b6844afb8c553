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
public partial class RadTaskDialogControl : RadControl {
    public RadTaskDialogControl() { this.Page = new RadTaskDialogPage(); this.TaskDialogControlElement = new LightVisualElement(); }
    private RadTaskDialogPage page;
    public RadTaskDialogPage Page { get => this.page; set => this.SetPart(ref this.page, value); }
    private LightVisualElement taskDialogControlElement;
    public LightVisualElement TaskDialogControlElement { get => this.taskDialogControlElement; set => this.SetPart(ref this.taskDialogControlElement, value); }
}

public partial class RadTaskDialogPage : LightVisualElement {
    public RadTaskDialogPage() { this.BottomLayout = new RadTaskDialogPageBottomLayout(); this.CommandArea = new LightVisualElement(); this.ContentArea = new RadTaskDialogPageContentAreaElement(); this.Expander = new RadTaskDialogPageExpanderElement(); this.Footnote = new LightVisualElement(); this.HeaderLayout = new RadTaskDialogPageHeaderLayout(); this.Icon = new RadTaskDialogIcon(); this.ProgressBar = new RadTaskDialogProgressBar(); this.Verification = new LightVisualElement(); this.ContentArea.ProgressBarPanel.Children.Add(this.ProgressBar); }
    private RadTaskDialogPageBottomLayout bottomLayout;
    public RadTaskDialogPageBottomLayout BottomLayout { get => this.bottomLayout; set => this.SetPart(ref this.bottomLayout, value); }
    private LightVisualElement commandArea;
    public LightVisualElement CommandArea { get => this.commandArea; set => this.SetPart(ref this.commandArea, value); }
    public RadCollection<RadTaskDialogButton> CommandAreaButtons { get; } = new RadCollection<RadTaskDialogButton>();
    private RadTaskDialogPageContentAreaElement contentArea;
    public RadTaskDialogPageContentAreaElement ContentArea { get => this.contentArea; set => this.SetPart(ref this.contentArea, value); }
    public RadCollection<RadTaskDialogCommandLinkButton> ContentAreaButtons { get; } = new RadCollection<RadTaskDialogCommandLinkButton>();
    private RadTaskDialogPageExpanderElement expander;
    public RadTaskDialogPageExpanderElement Expander { get => this.expander; set => this.SetPart(ref this.expander, value); }
    private LightVisualElement footnote;
    public LightVisualElement Footnote { get => this.footnote; set => this.SetPart(ref this.footnote, value); }
    private RadTaskDialogPageHeaderLayout headerLayout;
    public RadTaskDialogPageHeaderLayout HeaderLayout { get => this.headerLayout; set => this.SetPart(ref this.headerLayout, value); }
    public string Heading { get; set; }
    private RadTaskDialogIcon icon;
    public RadTaskDialogIcon Icon { get => this.icon; set => this.SetPart(ref this.icon, value); }
    private RadTaskDialogProgressBar progressBar;
    public RadTaskDialogProgressBar ProgressBar { get => this.progressBar; set => this.SetPart(ref this.progressBar, value); }
    public RadCollection<RadTaskDialogRadioButton> RadioButtons { get; } = new RadCollection<RadTaskDialogRadioButton>();
    private LightVisualElement verification;
    public LightVisualElement Verification { get => this.verification; set => this.SetPart(ref this.verification, value); }
}

public partial class RadTaskDialogPageBottomLayout : LightVisualElement {
    public RadTaskDialogPageBottomLayout() { this.Description = new LightVisualElement(); this.DescriptionSeparator = new LightVisualElement(); this.Footnote = new LightVisualElement(); this.FootnoteSeparator = new LightVisualElement(); }
    private LightVisualElement description;
    public LightVisualElement Description { get => this.description; set => this.SetPart(ref this.description, value); }
    private LightVisualElement descriptionSeparator;
    public LightVisualElement DescriptionSeparator { get => this.descriptionSeparator; set => this.SetPart(ref this.descriptionSeparator, value); }
    private LightVisualElement footnote;
    public LightVisualElement Footnote { get => this.footnote; set => this.SetPart(ref this.footnote, value); }
    private LightVisualElement footnoteSeparator;
    public LightVisualElement FootnoteSeparator { get => this.footnoteSeparator; set => this.SetPart(ref this.footnoteSeparator, value); }
}

public partial class RadTaskDialogPageContentAreaElement : LightVisualElement {
    public RadTaskDialogPageContentAreaElement() { this.ProgressBarPanel = new LightVisualElement(); }
    private LightVisualElement progressBarPanel;
    public LightVisualElement ProgressBarPanel { get => this.progressBarPanel; set => this.SetPart(ref this.progressBarPanel, value); }
}

public partial class RadTaskDialogPageExpanderElement : LightVisualElement {
    /// <summary>
    /// In this stub Expanded is only a stored flag and shows or hides nothing. In Telerik, setting
    /// it expands or collapses the page's expanded content.
    /// </summary>
    public bool Expanded { get; set; }
    public RadTaskDialogExpanderPosition Position { get; set; }
}

public partial class RadTaskDialogPageHeaderLayout : LightVisualElement {
    public RadTaskDialogPageHeaderLayout() { this.ContentArea = new RadTaskDialogPageHeaderLayoutContentAreaElement(); this.HeaderTextElement = new LightVisualElement(); }
    private RadTaskDialogPageHeaderLayoutContentAreaElement contentArea;
    public RadTaskDialogPageHeaderLayoutContentAreaElement ContentArea { get => this.contentArea; set => this.SetPart(ref this.contentArea, value); }
    private LightVisualElement headerTextElement;
    public LightVisualElement HeaderTextElement { get => this.headerTextElement; set => this.SetPart(ref this.headerTextElement, value); }
}

public partial class RadTaskDialogPageHeaderLayoutContentAreaElement : LightVisualElement {
    public RadTaskDialogPageHeaderLayoutContentAreaElement() { this.DescriptionTextElement = new LightVisualElement(); this.TextElement = new LightVisualElement(); }
    private LightVisualElement descriptionTextElement;
    public LightVisualElement DescriptionTextElement { get => this.descriptionTextElement; set => this.SetPart(ref this.descriptionTextElement, value); }
    private LightVisualElement textElement;
    public LightVisualElement TextElement { get => this.textElement; set => this.SetPart(ref this.textElement, value); }
}

public partial class RadTaskDialogProgressBar : LightVisualElement {
    public RadTaskDialogProgressBar() { this.WaitingBarElement = new RadWaitingBarElement(); this.ProgressBarElement = new RadProgressBarElement(); }
    /// <summary>
    /// State is only stored here and never switches between the two bars. In Telerik the state
    /// decides whether the waiting bar or the progress bar is shown.
    /// </summary>
    public RadTaskDialogProgressBarState State { get; set; }
    private RadWaitingBarElement waitingBarElement;
    public RadWaitingBarElement WaitingBarElement { get => this.waitingBarElement; set => this.SetPart(ref this.waitingBarElement, value); }
    private RadProgressBarElement progressBarElement;
    public RadProgressBarElement ProgressBarElement { get => this.progressBarElement; set => this.SetPart(ref this.progressBarElement, value); }
    public int Value { get; set; }
}

public partial class RadTaskDialogRadioButton : RadRadioButtonElement {
    public RadTaskDialogRadioButton(string text0) : this() { this.Text = text0; }
    public RadTaskDialogRadioButton() {  }
    /// <summary>
    /// IsChecked is a plain flag in this stub, with no link to the page's other radio buttons. In
    /// Telerik, checking one radio button of a page unchecks the rest.
    /// </summary>
    public bool IsChecked { get; set; }
}
}
