// Stand-in for the controls types of the Telerik.WinControls.UI namespace: plain WinForms-based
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
public partial class DataGridViewRadTextBoxEditingControl {
}

public partial class DrillBackButton : LightVisualElement {
    public DrillBackButton(int value0) : this() {  }
    public DrillBackButton() {  }
}

public partial class DrillBackSingleButton : LightVisualElement {
}

public partial class FastNavigationItem : LightVisualElement {
    public FastNavigationItem(string text0, string text1) : this() { this.Text = text0; }
    public FastNavigationItem() {  }
}

public partial interface IBoxElement {  }

public partial class ImageEditorCanvasElement : LightVisualElement {
    public ImageEditorCanvasElement() { this.AcceptButton = new RadButtonElement(); this.CancelButton = new RadButtonElement(); }
    private RadButtonElement acceptButton;
    public RadButtonElement AcceptButton { get => this.acceptButton; set => this.SetPart(ref this.acceptButton, value); }
    private RadButtonElement cancelButton;
    public RadButtonElement CancelButton { get => this.cancelButton; set => this.SetPart(ref this.cancelButton, value); }
}

public partial class ImageEditorCommandsElement : LightVisualElement {
    public ImageEditorCommandsElement() { this.OpenButton = new RadButtonElement(); this.RedoButton = new RadButtonElement(); this.SaveButton = new RadButtonElement(); this.UndoButton = new RadButtonElement(); }
    private RadButtonElement openButton;
    public RadButtonElement OpenButton { get => this.openButton; set => this.SetPart(ref this.openButton, value); }
    private RadButtonElement redoButton;
    public RadButtonElement RedoButton { get => this.redoButton; set => this.SetPart(ref this.redoButton, value); }
    private RadButtonElement saveButton;
    public RadButtonElement SaveButton { get => this.saveButton; set => this.SetPart(ref this.saveButton, value); }
    private RadButtonElement undoButton;
    public RadButtonElement UndoButton { get => this.undoButton; set => this.SetPart(ref this.undoButton, value); }
}

public partial class LegendItemElement : LightVisualElement {
}

public partial class RadBindingNavigator : RadControl {
    public RadBindingNavigator() { this.BindingNavigatorElement = new RadBindingNavigatorElement(); }
    private RadBindingNavigatorElement bindingNavigatorElement;
    public RadBindingNavigatorElement BindingNavigatorElement { get => this.bindingNavigatorElement; set => this.SetPart(ref this.bindingNavigatorElement, value); }
}

public partial class RadBindingNavigatorElement : LightVisualElement {
    /// <summary>
    /// This body is empty, so no items are added; in Telerik, calling AddStandardItems fills the
    /// navigator with its standard navigation buttons and position box.
    /// </summary>
    public void AddStandardItems() { }
}

public partial class RadBrowseEditor : RadControl {
    public RadBrowseEditor() { this.BrowseElement = new RadBrowseEditorElement(); }
    private RadBrowseEditorElement browseElement;
    public RadBrowseEditorElement BrowseElement { get => this.browseElement; set => this.SetPart(ref this.browseElement, value); }
}

public partial class RadBrowseEditorElement : LightVisualElement {
}

public partial class RadCheckBoxEditor : RadControl {
}

public partial class RadCheckmark : LightVisualElement {
    public Telerik.WinControls.Enumerations.ToggleState CheckState { get; set; }
    public bool EnableVisualStates { get; set; }
}

public partial class RadClock : RadControl {
    public RadClock() { this.ClockElement = new LightVisualElement(); }
    private LightVisualElement clockElement;
    public LightVisualElement ClockElement { get => this.clockElement; set => this.SetPart(ref this.clockElement, value); }
}

public partial class RadCollapsiblePanel : RadControl {
    public RadCollapsiblePanel() { this.CollapsiblePanelElement = new RadCollapsiblePanelElement(); }
    private RadCollapsiblePanelElement collapsiblePanelElement;
    public RadCollapsiblePanelElement CollapsiblePanelElement { get => this.collapsiblePanelElement; set => this.SetPart(ref this.collapsiblePanelElement, value); }
}

public partial class RadCollapsiblePanelElement : LightVisualElement {
    public RadCollapsiblePanelElement() { this.HeaderElement = new RadCollapsiblePanelHeaderElement(); this.LayoutElement = new LightVisualElement(); }
    private RadCollapsiblePanelHeaderElement headerElement;
    public RadCollapsiblePanelHeaderElement HeaderElement { get => this.headerElement; set => this.SetPart(ref this.headerElement, value); }
    private LightVisualElement layoutElement;
    public LightVisualElement LayoutElement { get => this.layoutElement; set => this.SetPart(ref this.layoutElement, value); }
}

public partial class RadCollapsiblePanelHeaderElement : LightVisualElement {
    public RadCollapsiblePanelHeaderElement() { this.HeaderButtonElement = new RadButtonElement(); this.HeaderLineElement = new LightVisualElement(); this.HeaderTextElement = new LightVisualElement(); }
    private RadButtonElement headerButtonElement;
    public RadButtonElement HeaderButtonElement { get => this.headerButtonElement; set => this.SetPart(ref this.headerButtonElement, value); }
    private LightVisualElement headerLineElement;
    public LightVisualElement HeaderLineElement { get => this.headerLineElement; set => this.SetPart(ref this.headerLineElement, value); }
    private LightVisualElement headerTextElement;
    public LightVisualElement HeaderTextElement { get => this.headerTextElement; set => this.SetPart(ref this.headerTextElement, value); }
}

public partial class RadColorBox : RadControl {
}

public partial class RadColorEditorAttribute : System.Attribute {
}

public partial class RadColorEditorConverterAttribute : System.Attribute {
}

public partial class RadComboBox : RadControl {
    public RadComboBox() { this.SelectedItem = new LightVisualElement(); }
    /// <summary>
    /// Here AutoCompleteMode and DropDownSizingMode are plain ints, where Telerik types them as
    /// enums.
    /// </summary>
    public int AutoCompleteMode { get; set; }
    public int DropDownSizingMode { get; set; }
    public ImageList ImageList { get; set; }
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
    public int MaxLength { get; set; }
    public string NullText { get; set; }
    public event EventHandler SelectedIndexChanged;
    private LightVisualElement selectedItem;
    public LightVisualElement SelectedItem { get => this.selectedItem; set => this.SetPart(ref this.selectedItem, value); }
    public ImageList SmallImageList { get; set; }
}

public partial class RadComboBoxItem {
    public string Text { get; set; }
}

public partial class RadDataEntryElement : LightVisualElement {
    public event ItemValidatedEventHandler ItemValidated;
}

public partial class RadDesktopAlert : RadControl {
}

public partial class RadDesktopAlertButtonsPanel : LightVisualElement {
    public RadDesktopAlertButtonsPanel() { Items = new RadItemOwnerCollection(this); }
    public RadItemOwnerCollection Items { get; private set; }
}

public partial class RadDesktopAlertElement : LightVisualElement {
    public RadDesktopAlertElement() { this.ButtonsPanel = new RadDesktopAlertButtonsPanel(); }
    private RadDesktopAlertButtonsPanel buttonsPanel;
    public RadDesktopAlertButtonsPanel ButtonsPanel { get => this.buttonsPanel; set => this.SetPart(ref this.buttonsPanel, value); }
    public string CaptionText { get; set; }
    public string ContentText { get; set; }
}

public partial class RadDomainUpDown : RadControl {
    public RadDomainUpDown() { this.DomainUpDownElement = new LightVisualElement(); }
    private LightVisualElement domainUpDownElement;
    public LightVisualElement DomainUpDownElement { get => this.domainUpDownElement; set => this.SetPart(ref this.domainUpDownElement, value); }
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
}

public partial class RadDragDropService : RadControl {
}

public partial class RadGdiGraphics : RadControl {
    public RadGdiGraphics(string text0) : this() {  }
    public RadGdiGraphics() {  }
    /// <summary>
    /// This takes no arguments and draws nothing, whereas the library's RadGdiGraphics.DrawString
    /// overloads take the text and its layout and draw it.
    /// </summary>
    public void DrawString() { }
}

public partial class RadGradientDialog : RadControl {
    public RadGradientDialog() { this.Fill = new FillPrimitive(); }
    private FillPrimitive fill;
    public FillPrimitive Fill { get => this.fill; set => this.SetPart(ref this.fill, value); }
    public void ShowDialog() { }
}

public partial class RadHScrollBar : RadControl {
}

public partial class RadHostItem : RadItem {
    public RadHostItem(Control hostedControl) { this.HostedControl = hostedControl; }
    public Control HostedControl { get; }
}

public partial class RadImageEditor : RadControl {
    public RadImageEditor() { this.ImageEditorElement = new RadImageEditorElement(); }
    private RadImageEditorElement imageEditorElement;
    public RadImageEditorElement ImageEditorElement { get => this.imageEditorElement; set => this.SetPart(ref this.imageEditorElement, value); }
    public void OpenImage(Image image) { this.ImageEditorElement.CanvasElement.Image = image; }
}

public partial class RadImageEditorElement : LightVisualElement {
    public RadImageEditorElement() { this.CanvasElement = new ImageEditorCanvasElement(); this.CommandsElement = new ImageEditorCommandsElement(); this.ZoomElement = new LightVisualElement(); }
    private ImageEditorCanvasElement canvasElement;
    public ImageEditorCanvasElement CanvasElement { get => this.canvasElement; set => this.SetPart(ref this.canvasElement, value); }
    private ImageEditorCommandsElement commandsElement;
    public ImageEditorCommandsElement CommandsElement { get => this.commandsElement; set => this.SetPart(ref this.commandsElement, value); }
    private LightVisualElement zoomElement;
    public LightVisualElement ZoomElement { get => this.zoomElement; set => this.SetPart(ref this.zoomElement, value); }
}

public partial class RadItemCollectionEditorAttribute : System.Attribute {
}

public partial class RadLabelRootElement : LightVisualElement {
}

public partial class RadMaskedEditBox : RadControl {
    public RadMaskedEditBox() { this.MaskedEditBoxElement = new RadMaskedEditBoxElement(); }
    private RadMaskedEditBoxElement maskedEditBoxElement;
    public RadMaskedEditBoxElement MaskedEditBoxElement { get => this.maskedEditBoxElement; set => this.SetPart(ref this.maskedEditBoxElement, value); }
}

public partial class RadMaskedEditBoxElement : LightVisualElement {
}

public partial class RadMultiColumnComboBox : RadControl {
    public RadMultiColumnComboBox() { this.MultiColumnComboBoxElement = new LightVisualElement(); }
    /// <summary>
    /// DataSource and DisplayMember are only stored here; in Telerik, setting them binds the
    /// drop-down grid and chooses which column is displayed.
    /// </summary>
    public object DataSource { get; set; }
    public string DisplayMember { get; set; }
    private LightVisualElement multiColumnComboBoxElement;
    public LightVisualElement MultiColumnComboBoxElement { get => this.multiColumnComboBoxElement; set => this.SetPart(ref this.multiColumnComboBoxElement, value); }
}

public partial class RadOffice2007ScreenTip : RadControl {
    public RadOffice2007ScreenTip() { this.ScreenTipElement = new RadOffice2007ScreenTipElement(); }
    private RadScreenTipElement screenTipElement;
    public RadScreenTipElement ScreenTipElement { get => this.screenTipElement; set => this.SetPart(ref this.screenTipElement, value); }
}

public partial class RadOwnerElement : LightVisualElement {
}

public partial class RadPictureBox : RadControl {
    public RadPictureBox() { this.BottomPanel = new PictureBoxPanelElement(); this.LeftPanel = new PictureBoxPanelElement(); this.PictureBoxElement = new RadPictureBoxElement(); this.RightPanel = new PictureBoxPanelElement(); this.TopPanel = new PictureBoxPanelElement(); }
    private PictureBoxPanelElement bottomPanel;
    public PictureBoxPanelElement BottomPanel { get => this.bottomPanel; set => this.SetPart(ref this.bottomPanel, value); }
    private PictureBoxPanelElement leftPanel;
    public PictureBoxPanelElement LeftPanel { get => this.leftPanel; set => this.SetPart(ref this.leftPanel, value); }
    public PictureBoxPanelDisplayMode PanelDisplayMode { get; set; }
    private RadPictureBoxElement pictureBoxElement;
    public RadPictureBoxElement PictureBoxElement { get => this.pictureBoxElement; set => this.SetPart(ref this.pictureBoxElement, value); }
    private PictureBoxPanelElement rightPanel;
    public PictureBoxPanelElement RightPanel { get => this.rightPanel; set => this.SetPart(ref this.rightPanel, value); }
    public bool ShowBackground { get; set; }
    public bool ShowBorder { get; set; }
    private PictureBoxPanelElement topPanel;
    public PictureBoxPanelElement TopPanel { get => this.topPanel; set => this.SetPart(ref this.topPanel, value); }
}

public partial class RadPictureBoxElement : LightVisualElement {
    public RadPictureBoxElement() { this.BottomPanel = new PictureBoxPanelElement(); this.CanvasElement = new LightVisualElement(); this.LeftPanel = new PictureBoxPanelElement(); this.RightPanel = new PictureBoxPanelElement(); this.TopPanel = new PictureBoxPanelElement(); }
    private PictureBoxPanelElement bottomPanel;
    public PictureBoxPanelElement BottomPanel { get => this.bottomPanel; set => this.SetPart(ref this.bottomPanel, value); }
    private LightVisualElement canvasElement;
    public LightVisualElement CanvasElement { get => this.canvasElement; set => this.SetPart(ref this.canvasElement, value); }
    private PictureBoxPanelElement leftPanel;
    public PictureBoxPanelElement LeftPanel { get => this.leftPanel; set => this.SetPart(ref this.leftPanel, value); }
    private PictureBoxPanelElement rightPanel;
    public PictureBoxPanelElement RightPanel { get => this.rightPanel; set => this.SetPart(ref this.rightPanel, value); }
    private PictureBoxPanelElement topPanel;
    public PictureBoxPanelElement TopPanel { get => this.topPanel; set => this.SetPart(ref this.topPanel, value); }
}

public partial class RadPipsPager : RadControl {
    public RadPipsPager() { this.PipsPagerElement = new LightVisualElement(); }
    public ButtonsVisibility ButtonsVisibility { get; set; }
    /// <summary>
    /// NumberOfPages is only stored here and creates no pip items, unlike Telerik's pager, which
    /// shows one pip per page.
    /// </summary>
    public int NumberOfPages { get; set; }
    public Orientation Orientation { get; set; }
    private LightVisualElement pipsPagerElement;
    public LightVisualElement PipsPagerElement { get => this.pipsPagerElement; set => this.SetPart(ref this.pipsPagerElement, value); }
}

public partial class RadPopupControlBase : RadForm {
}

public partial class RadProgressBar : RadControl {
    public RadProgressBar() { this.ProgressBarElement = new RadProgressBarElement(); }
    private RadProgressBarElement progressBarElement;
    public RadProgressBarElement ProgressBarElement { get => this.progressBarElement; set => this.SetPart(ref this.progressBarElement, value); }
    /// <summary>
    /// Value1 and Value2 are only stored and are not reflected on IndicatorElement1 or
    /// IndicatorElement2; in Telerik they set how far those indicators fill.
    /// </summary>
    public int Value1 { get; set; }
    public int Value2 { get; set; }
}

public partial class RadProgressBarElement : LightVisualElement {
    public RadProgressBarElement() { this.IndicatorElement1 = new LightVisualElement(); this.IndicatorElement2 = new LightVisualElement(); this.TextElement = new LightVisualElement(); }
    private LightVisualElement indicatorElement1;
    public LightVisualElement IndicatorElement1 { get => this.indicatorElement1; set => this.SetPart(ref this.indicatorElement1, value); }
    private LightVisualElement indicatorElement2;
    public LightVisualElement IndicatorElement2 { get => this.indicatorElement2; set => this.SetPart(ref this.indicatorElement2, value); }
    private LightVisualElement textElement;
    public LightVisualElement TextElement { get => this.textElement; set => this.SetPart(ref this.textElement, value); }
}

public partial class RadPromptInputButtonsPanelElement : LightVisualElement {
    public RadPromptInputButtonsPanelElement() { this.ClearButton = new RadButtonElement(); this.MoreButton = new RadButtonElement(); this.PromptSuggestionsButton = new RadButtonElement(); this.SendButton = new RadButtonElement(); this.SpeechToTextButton = new RadSpeechToTextButtonElement(); }
    private RadButtonElement clearButton;
    public RadButtonElement ClearButton { get => this.clearButton; set => this.SetPart(ref this.clearButton, value); }
    private RadButtonElement moreButton;
    public RadButtonElement MoreButton { get => this.moreButton; set => this.SetPart(ref this.moreButton, value); }
    private RadButtonElement promptSuggestionsButton;
    public RadButtonElement PromptSuggestionsButton { get => this.promptSuggestionsButton; set => this.SetPart(ref this.promptSuggestionsButton, value); }
    private RadButtonElement sendButton;
    public RadButtonElement SendButton { get => this.sendButton; set => this.SetPart(ref this.sendButton, value); }
    private RadSpeechToTextButtonElement speechToTextButton;
    public RadSpeechToTextButtonElement SpeechToTextButton { get => this.speechToTextButton; set => this.SetPart(ref this.speechToTextButton, value); }
}

public partial class RadQuickAccessToolBar : LightVisualElement {
}

public partial class RadRadiomark : LightVisualElement {
}

public partial class RadRating : RadControl {
    public RadRating() { this.RatingElement = new RadRatingElement(); }
    public string Caption { get; set; }
    public string Description { get; set; }
    public RadItemOwnerCollection Items => this.RatingElement.Items;
    private RadRatingElement ratingElement;
    public RadRatingElement RatingElement { get => this.ratingElement; set => this.SetPart(ref this.ratingElement, value); }
    public string Subcaption { get; set; }
}

public partial class RadRatingElement : LightVisualElement {
    public RadRatingElement() { this.CaptionElement = new LightVisualElement(); this.DescriptionElement = new LightVisualElement(); this.ElementsLayout = new LightVisualElement(); Items = new RadItemOwnerCollection(this); this.SubCaptionElement = new LightVisualElement(); }
    private LightVisualElement captionElement;
    public LightVisualElement CaptionElement { get => this.captionElement; set => this.SetPart(ref this.captionElement, value); }
    private LightVisualElement descriptionElement;
    public LightVisualElement DescriptionElement { get => this.descriptionElement; set => this.SetPart(ref this.descriptionElement, value); }
    private LightVisualElement elementsLayout;
    public LightVisualElement ElementsLayout { get => this.elementsLayout; set => this.SetPart(ref this.elementsLayout, value); }
    public RadItemOwnerCollection Items { get; private set; }
    private LightVisualElement subCaptionElement;
    public LightVisualElement SubCaptionElement { get => this.subCaptionElement; set => this.SetPart(ref this.subCaptionElement, value); }
}

public partial class RadRepeatButtonElement : RadButtonElement {
}

public partial class RadScreenTipElement : LightVisualElement {
}

public partial class RadScrollBar : RadControl {
    public RadScrollBar() { this.ScrollBarElement = new RadScrollBarElement(); }
    private RadScrollBarElement scrollBarElement;
    public RadScrollBarElement ScrollBarElement { get => this.scrollBarElement; set => this.SetPart(ref this.scrollBarElement, value); }
    public ScrollType ScrollType { get; set; }
}

public partial class RadScrollBarElement : LightVisualElement {
    public static int HorizontalScrollBarHeight { get; set; }
    public static int VerticalScrollBarWidth { get; set; }
}

public partial class RadSeparator : RadControl {
    public RadSeparator() { this.SeparatorElement = new SeparatorElement(); }
    private SeparatorElement separatorElement;
    public SeparatorElement SeparatorElement { get => this.separatorElement; set => this.SetPart(ref this.separatorElement, value); }
}

public partial class RadSizablePopupControl : RadControl {
}

public partial class RadSmartPasteButton : RadControl {
    public RadSmartPasteButton() { this.SmartPasteButtonElement = new RadSmartPasteButtonElement(); }
    private RadSmartPasteButtonElement smartPasteButtonElement;
    public RadSmartPasteButtonElement SmartPasteButtonElement { get => this.smartPasteButtonElement; set => this.SetPart(ref this.smartPasteButtonElement, value); }
    public event EventHandler<SmartPasteButtonRequestEventArgs> SmartPasteRequest;
}

public partial class RadSmartPasteButtonElement : LightVisualElement {
}

public partial class RadSparklineElement : LightVisualElement {
    public RadSparklineElement() { this.View = new RadSparklineViewElement(); }
    private RadSparklineViewElement view;
    public RadSparklineViewElement View { get => this.view; set => this.SetPart(ref this.view, value); }
}

public partial class RadSparklineViewElement : LightVisualElement {
    public RadSparklineViewElement() { this.Area = new RadSparklineViewAreaElement(); }
    private RadSparklineViewAreaElement area;
    public RadSparklineViewAreaElement Area { get => this.area; set => this.SetPart(ref this.area, value); }
}

public partial class RadSpeechToTextButton : RadControl {
    public RadSpeechToTextButton() { this.SpeechButtonElement = new RadButtonElement(); }
    private RadButtonElement speechButtonElement;
    public RadButtonElement SpeechButtonElement { get => this.speechButtonElement; set => this.SetPart(ref this.speechButtonElement, value); }
    public Func<Telerik.SpeechRecognizer.IRadSpeechRecognizer> SpeechRecognizerCreator { get; set; }
}

public partial class RadSpeechToTextButtonElement : LightVisualElement {
}

public partial class RadSpreadsheet : RadControl {
    public RadSpreadsheet() { this.SpreadsheetElement = new RadSpreadsheetElement(); }
    private RadSpreadsheetElement spreadsheetElement;
    public RadSpreadsheetElement SpreadsheetElement { get => this.spreadsheetElement; set => this.SetPart(ref this.spreadsheetElement, value); }
}

public partial class RadSpreadsheetElement : LightVisualElement {
    public RadSpreadsheetElement() { this.FormulaBar = new RadSpreadsheetFormulaBarElement(); this.SheetSelector = new LightVisualElement(); this.StatusBar = new LightVisualElement(); this.AddWorksheet(); }
    public SpreadsheetAIPanelElement AIPanelElement { get; private set; }
    public void EnsureAIPanelContent() { if (this.AIPanelElement == null) { this.AIPanelElement = this.AddPart(new SpreadsheetAIPanelElement()); } }
    private RadSpreadsheetFormulaBarElement formulaBar;
    public RadSpreadsheetFormulaBarElement FormulaBar { get => this.formulaBar; set => this.SetPart(ref this.formulaBar, value); }
    public bool IsAIPanelVisible { get; set; }
    private LightVisualElement sheetSelector;
    public LightVisualElement SheetSelector { get => this.sheetSelector; set => this.SetPart(ref this.sheetSelector, value); }
    private LightVisualElement statusBar;
    public LightVisualElement StatusBar { get => this.statusBar; set => this.SetPart(ref this.statusBar, value); }
}

public partial class RadStatusBarPanelElement : LightVisualElement {
}

public partial class RadStatusStrip : RadControl {
    public RadStatusStrip() { this.StatusBarElement = new LightVisualElement(); }
    private LightVisualElement statusBarElement;
    public LightVisualElement StatusBarElement { get => this.statusBarElement; set => this.SetPart(ref this.statusBarElement, value); }
}

public partial class RadStepProgressBar : RadControl {
    public RadStepProgressBar() { this.StepProgressBarElement = new RadStepProgressBarElement(); }
    public bool EnableItemInProgressVisualState { get; set; }
    public StepLayoutMode LayoutMode { get; set; }
    public Orientation Orientation { get; set; }
    private RadStepProgressBarElement stepProgressBarElement;
    public RadStepProgressBarElement StepProgressBarElement { get => this.stepProgressBarElement; set => this.SetPart(ref this.stepProgressBarElement, value); }
    public StepProgressItemCollection Steps { get; } = new StepProgressItemCollection();
}

public partial class RadStepProgressBarElement : LightVisualElement {
    public RadStepProgressBarElement() { this.NextButton = new RadButtonElement(); this.PreviousButton = new RadButtonElement(); }
    private RadButtonElement nextButton;
    public RadButtonElement NextButton { get => this.nextButton; set => this.SetPart(ref this.nextButton, value); }
    private RadButtonElement previousButton;
    public RadButtonElement PreviousButton { get => this.previousButton; set => this.SetPart(ref this.previousButton, value); }
}

public partial class RadThemeDesignerDataAttribute : System.Attribute {
    public RadThemeDesignerDataAttribute(Type designerDataType) { this.DesignerDataType = designerDataType; }
    public Type DesignerDataType { get; }
}

public partial class RadTimePicker : RadControl {
    public RadTimePicker() { this.TimePickerElement = new RadTimePickerElement(); }
    private RadTimePickerElement timePickerElement;
    public RadTimePickerElement TimePickerElement { get => this.timePickerElement; set => this.SetPart(ref this.timePickerElement, value); }
}

public partial class RadTimePickerContent : RadControl {
    public RadTimePickerContent() { this.TimePickerElement = new RadTimePickerElement(); }
    private RadTimePickerElement timePickerElement;
    public RadTimePickerElement TimePickerElement { get => this.timePickerElement; set => this.SetPart(ref this.timePickerElement, value); }
}

public partial class RadTimePickerElement : LightVisualElement {
    public RadTimePickerElement() { this.FooterPanel = new RadTimePickerFooterPanel(); this.PopupContentElement = new RadTimePickerPopupContentElement(); this.SpinButtonsStackLayout = new LightVisualElement(); }
    public bool ClockBeforeTables { get; set; }
    private RadTimePickerFooterPanel footerPanel;
    public RadTimePickerFooterPanel FooterPanel { get => this.footerPanel; set => this.SetPart(ref this.footerPanel, value); }
    private RadTimePickerPopupContentElement popupContentElement;
    public RadTimePickerPopupContentElement PopupContentElement { get => this.popupContentElement; set => this.SetPart(ref this.popupContentElement, value); }
    public DropDownPopupForm PopupForm { get; } = new DropDownPopupForm();
    private LightVisualElement spinButtonsStackLayout;
    public LightVisualElement SpinButtonsStackLayout { get => this.spinButtonsStackLayout; set => this.SetPart(ref this.spinButtonsStackLayout, value); }
}

public partial class RadTimePickerFooterPanel : LightVisualElement {
    public RadTimePickerFooterPanel() { this.ButtonElement = new RadButtonElement(); }
    private RadButtonElement buttonElement;
    public RadButtonElement ButtonElement { get => this.buttonElement; set => this.SetPart(ref this.buttonElement, value); }
}

public partial class RadTimePickerPopupContentElement : LightVisualElement {
    public RadTimePickerPopupContentElement() { this.FooterPanel = new RadTimePickerPopupContentFooterPanel(); }
    public bool ClockBeforeTables { get; set; }
    private RadTimePickerPopupContentFooterPanel footerPanel;
    public RadTimePickerPopupContentFooterPanel FooterPanel { get => this.footerPanel; set => this.SetPart(ref this.footerPanel, value); }
}

public partial class RadTimePickerPopupContentFooterPanel : LightVisualElement {
    public RadTimePickerPopupContentFooterPanel() { this.ButtonElement = new RadButtonElement(); }
    private RadButtonElement buttonElement;
    public RadButtonElement ButtonElement { get => this.buttonElement; set => this.SetPart(ref this.buttonElement, value); }
}

public partial class RadTitleBar : RadControl {
    public RadTitleBar() { this.TitleBarElement = new RadTitleBarElement(); this.SystemButtons = new LightVisualElement(); }
    public bool AllowResize { get; set; }
    public bool CanManageOwnerForm { get; set; }
    private RadTitleBarElement titleBarElement;
    public RadTitleBarElement TitleBarElement { get => this.titleBarElement; set => this.SetPart(ref this.titleBarElement, value); }
    private LightVisualElement systemButtons;
    public LightVisualElement SystemButtons { get => this.systemButtons; set => this.SetPart(ref this.systemButtons, value); }
}

public partial class RadTitleBarElement : LightVisualElement {
    public RadTitleBarElement() { this.CloseButton = new RadButtonElement(); this.HelpButton = new RadButtonElement(); this.SystemButtons = new LightVisualElement(); this.MinimizeButton = new RadButtonElement(); this.MaximizeButton = new RadButtonElement(); }
    private RadButtonElement closeButton;
    public RadButtonElement CloseButton { get => this.closeButton; set => this.SetPart(ref this.closeButton, value); }
    private RadButtonElement helpButton;
    public RadButtonElement HelpButton { get => this.helpButton; set => this.SetPart(ref this.helpButton, value); }
    private LightVisualElement systemButtons;
    public LightVisualElement SystemButtons { get => this.systemButtons; set => this.SetPart(ref this.systemButtons, value); }
    private RadButtonElement minimizeButton;
    public RadButtonElement MinimizeButton { get => this.minimizeButton; set => this.SetPart(ref this.minimizeButton, value); }
    private RadButtonElement maximizeButton;
    public RadButtonElement MaximizeButton { get => this.maximizeButton; set => this.SetPart(ref this.maximizeButton, value); }
}

public partial class RadToggleSwitch : RadControl {
    public RadToggleSwitch() { this.ToggleSwitchElement = new RadToggleSwitchElement(); }
    private RadToggleSwitchElement toggleSwitchElement;
    public RadToggleSwitchElement ToggleSwitchElement { get => this.toggleSwitchElement; set => this.SetPart(ref this.toggleSwitchElement, value); }
}

public partial class RadToggleSwitchElement : LightVisualElement {
    public RadToggleSwitchElement() { this.OffElement = new LightVisualElement(); this.OnElement = new LightVisualElement(); this.Thumb = new ToggleSwitchThumbElement(); }
    private LightVisualElement offElement;
    public LightVisualElement OffElement { get => this.offElement; set => this.SetPart(ref this.offElement, value); }
    private LightVisualElement onElement;
    public LightVisualElement OnElement { get => this.onElement; set => this.SetPart(ref this.onElement, value); }
    private ToggleSwitchThumbElement thumb;
    public ToggleSwitchThumbElement Thumb { get => this.thumb; set => this.SetPart(ref this.thumb, value); }
}

public partial class RadToolStrip : RadControl {
}

public partial class RadToolboxItemAttribute : System.Attribute {
    public RadToolboxItemAttribute() { VisibleAsNewItem = new LightVisualElement(); }
    public LightVisualElement VisibleAsNewItem { get; set; }
}

public partial class RadViewFooterElement : LightVisualElement {
}

public partial class RadVirtualKeyboard : RadControl {
    public RadVirtualKeyboard() { this.VirtualKeyboardElement = new RadVirtualKeyboardElement(); }
    private RadVirtualKeyboardElement virtualKeyboardElement;
    public RadVirtualKeyboardElement VirtualKeyboardElement { get => this.virtualKeyboardElement; set => this.SetPart(ref this.virtualKeyboardElement, value); }
}

public partial class RadVirtualKeyboardElement : LightVisualElement {
    public RadVirtualKeyboardElement() { this.MainLayoutPanel = new LightVisualElement(); }
    private LightVisualElement mainLayoutPanel;
    public LightVisualElement MainLayoutPanel { get => this.mainLayoutPanel; set => this.SetPart(ref this.mainLayoutPanel, value); }
}

public partial class RadVisualStyleBuilderVisible : RadControl {
}

public partial class RadWebCam : RadControl {
    public RadWebCam(bool flag0) : this() {  }
    public RadWebCam() { this.CameraBorderElement = new LightVisualElement(); this.WebCamElement = new RadWebCamElement(); }
    private LightVisualElement cameraBorderElement;
    public LightVisualElement CameraBorderElement { get => this.cameraBorderElement; set => this.SetPart(ref this.cameraBorderElement, value); }
    private RadWebCamElement webCamElement;
    public RadWebCamElement WebCamElement { get => this.webCamElement; set => this.SetPart(ref this.webCamElement, value); }
}

public partial class RadWebCamElement : LightVisualElement {
    public bool IsSimulationMode { get; set; }
}

public partial class RatingDiamondVisualElement : LightVisualElement {
}

public partial class RatingHeartVisualElement : LightVisualElement {
}

public partial class RatingVisualElement : LightVisualElement {
}

public partial class SeparatorElement : LightVisualElement {
    public SeparatorElement() { this.Line1 = new LightVisualElement(); this.Line2 = new LightVisualElement(); }
    private LightVisualElement line1;
    public LightVisualElement Line1 { get => this.line1; set => this.SetPart(ref this.line1, value); }
    private LightVisualElement line2;
    public LightVisualElement Line2 { get => this.line2; set => this.SetPart(ref this.line2, value); }
}

public partial class SizeGripElement : LightVisualElement {
    public SizingMode SizingMode { get; set; }
}

public partial class SpreadsheetAIPanelElement : LightVisualElement {
    public SpreadsheetAIPanelElement() { this.ChatElement = new RadChatElement(); this.SizeGripElement = new SizeGripElement(); this.TitleBarElement = new RadTitleBarElement(); }
    private RadChatElement chatElement;
    public RadChatElement ChatElement { get => this.chatElement; set => this.SetPart(ref this.chatElement, value); }
    private SizeGripElement sizeGripElement;
    public SizeGripElement SizeGripElement { get => this.sizeGripElement; set => this.SetPart(ref this.sizeGripElement, value); }
    private RadTitleBarElement titleBarElement;
    public RadTitleBarElement TitleBarElement { get => this.titleBarElement; set => this.SetPart(ref this.titleBarElement, value); }
}

public partial class StepProgressItem : LightVisualElement {
    public StepProgressItem() { this.Connection = new LightVisualElement(); this.FirstContentElement = new LightVisualElement(); this.StepIndicator = new LightVisualElement(); }
    public string FirstDescription { get; set; }
    public string FirstHeader { get; set; }
    public string SecondDescription { get; set; }
    public string SecondHeader { get; set; }
    private LightVisualElement connection;
    public LightVisualElement Connection { get => this.connection; set => this.SetPart(ref this.connection, value); }
    private LightVisualElement firstContentElement;
    public LightVisualElement FirstContentElement { get => this.firstContentElement; set => this.SetPart(ref this.firstContentElement, value); }
    public int Progress { get; set; }
    private LightVisualElement stepIndicator;
    public LightVisualElement StepIndicator { get => this.stepIndicator; set => this.SetPart(ref this.stepIndicator, value); }
    public bool IsError { get; set; }
}

public partial class ToggleSwitchThumbElement : LightVisualElement {
}
}
