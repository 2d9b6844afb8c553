// Stand-in for the pdf types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class PdfSizeGripElement : LightVisualElement {
}

public partial class RadPdfViewer : RadControl {
    public void LoadDocument(System.IO.Stream arg0) { }
    public void ShowThumbnails() { }
}

public partial class RadPdfViewerContainer : LightVisualElement {
}

public partial class RadPdfViewerElement : LightVisualElement {
}

public partial class RadPdfViewerNavigator : RadControl {
    public RadPdfViewerNavigator() { this.CurrentPageTextBox = new LightVisualElement(); this.DefaultStrip = new RadPdfViewerNavigatorDefaultStrip(); this.PrintButton = new RadButtonElement(); Rows = new RadElementOwnerCollection<CommandBarRowElement>(this.RootElement); this.TotalPagesLabel = new LightVisualElement(); this.ZoomDropDown = new CommandBarDropDownList(); }
    private LightVisualElement currentPageTextBox;
    public LightVisualElement CurrentPageTextBox { get => this.currentPageTextBox; set => this.SetPart(ref this.currentPageTextBox, value); }
    private RadPdfViewerNavigatorDefaultStrip defaultStrip;
    public RadPdfViewerNavigatorDefaultStrip DefaultStrip { get => this.defaultStrip; set => this.SetPart(ref this.defaultStrip, value); }
    private RadButtonElement printButton;
    public RadButtonElement PrintButton { get => this.printButton; set => this.SetPart(ref this.printButton, value); }
    public RadElementOwnerCollection<CommandBarRowElement> Rows { get; private set; }
    private LightVisualElement totalPagesLabel;
    public LightVisualElement TotalPagesLabel { get => this.totalPagesLabel; set => this.SetPart(ref this.totalPagesLabel, value); }
    private CommandBarDropDownList zoomDropDown;
    public CommandBarDropDownList ZoomDropDown { get => this.zoomDropDown; set => this.SetPart(ref this.zoomDropDown, value); }
}

public partial class RadPdfViewerNavigatorDefaultStrip : LightVisualElement {
    public RadPdfViewerNavigatorDefaultStrip() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}
}
