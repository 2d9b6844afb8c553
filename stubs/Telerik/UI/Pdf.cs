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
    public RadPdfViewerNavigator() { CurrentPageTextBox = AddPart(new LightVisualElement()); DefaultStrip = AddPart(new RadPdfViewerNavigatorDefaultStrip()); PrintButton = AddPart(new RadButtonElement()); Rows = new RadElementOwnerCollection<CommandBarRowElement>(this.RootElement); TotalPagesLabel = AddPart(new LightVisualElement()); ZoomDropDown = AddPart(new CommandBarDropDownList()); }
    public LightVisualElement CurrentPageTextBox { get; set; }
    public RadPdfViewerNavigatorDefaultStrip DefaultStrip { get; set; }
    public RadButtonElement PrintButton { get; set; }
    public RadElementOwnerCollection<CommandBarRowElement> Rows { get; private set; }
    public LightVisualElement TotalPagesLabel { get; set; }
    public CommandBarDropDownList ZoomDropDown { get; set; }
}

public partial class RadPdfViewerNavigatorDefaultStrip : LightVisualElement {
    public RadPdfViewerNavigatorDefaultStrip() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}
}
