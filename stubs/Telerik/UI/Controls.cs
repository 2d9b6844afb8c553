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
public partial class BaseInputEditor : IInputEditor {
    public RadElement EditorElement { get; set; }
}

public partial class ChoroplethColorizationStrategy : ILegendInfoProvider {
    public List<double> ColorStops { get; } = new List<double>();
    public List<Color> Colors { get; } = new List<Color>();
}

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
    public ImageEditorCanvasElement() { AcceptButton = AddPart(new RadButtonElement()); CancelButton = AddPart(new RadButtonElement()); }
    public RadButtonElement AcceptButton { get; set; }
    public RadButtonElement CancelButton { get; set; }
}

public partial class ImageEditorCommandsElement : LightVisualElement {
    public ImageEditorCommandsElement() { OpenButton = AddPart(new RadButtonElement()); RedoButton = AddPart(new RadButtonElement()); SaveButton = AddPart(new RadButtonElement()); UndoButton = AddPart(new RadButtonElement()); }
    public RadButtonElement OpenButton { get; set; }
    public RadButtonElement RedoButton { get; set; }
    public RadButtonElement SaveButton { get; set; }
    public RadButtonElement UndoButton { get; set; }
}

public partial class ItemViewBase {
    public ItemViewBase() { RowInfo = new ItemViewBaseRowInfoElement(); }
    public ItemViewBaseRowInfoElement RowInfo { get; set; }
}

public partial class ItemViewBaseRowInfoElement : LightVisualElement {
    public object Cells { get; set; }
}

public partial class LegendItemElement : LightVisualElement {
}

public partial class RadAutoCompleteBox : RadControl {
    public RadAutoCompleteBox() { TextBoxElement = AddPart(new RadTextBoxElement()); }
    public RadTextBoxElement TextBoxElement { get; set; }
}

public partial class RadBindingNavigator : RadControl {
    public RadBindingNavigator() { BindingNavigatorElement = AddPart(new RadBindingNavigatorElement()); }
    public RadBindingNavigatorElement BindingNavigatorElement { get; set; }
}

public partial class RadBindingNavigatorElement : LightVisualElement {
    public void AddStandardItems() { }
}

public partial class RadBrowseEditor : RadControl {
    public RadBrowseEditor() { BrowseElement = AddPart(new RadBrowseEditorElement()); }
    public RadBrowseEditorElement BrowseElement { get; set; }
}

public partial class RadBrowseEditorElement : LightVisualElement {
}

public partial class RadCalculator : RadControl {
    public RadCalculator() { CalculatorElement = AddPart(new RadCalculatorElement()); }
    public RadCalculatorElement CalculatorElement { get; set; }
}

public partial class RadCalculatorCalculationBehaviorElement : LightVisualElement {
    public string DisplayedValue { get; set; }
    public bool IsMemoryUpdated { get; set; }
    public decimal MemoryValue { get; set; }
}

public partial class RadCalculatorElement : LightVisualElement {
    public RadCalculatorElement() { ArrowButton = AddPart(new RadButtonElement()); CalculationBehavior = AddPart(new RadCalculatorCalculationBehaviorElement()); EditorContentElement = AddPart(new LightVisualElement()); MemoryElement = AddPart(new LightVisualElement()); TextAreaElement = AddPart(new LightVisualElement()); }
    public RadButtonElement ArrowButton { get; set; }
    public RadCalculatorCalculationBehaviorElement CalculationBehavior { get; set; }
    public LightVisualElement EditorContentElement { get; set; }
    public LightVisualElement MemoryElement { get; set; }
    public LightVisualElement TextAreaElement { get; set; }
}

public partial class RadCheckBoxEditor : RadControl {
}

public partial class RadCheckmark : LightVisualElement {
    public Telerik.WinControls.Enumerations.ToggleState CheckState { get; set; }
    public bool EnableVisualStates { get; set; }
}

public partial class RadClock : RadControl {
    public RadClock() { ClockElement = AddPart(new LightVisualElement()); }
    public LightVisualElement ClockElement { get; set; }
}

public partial class RadCollapsiblePanel : RadControl {
    public RadCollapsiblePanel() { CollapsiblePanelElement = AddPart(new RadCollapsiblePanelElement()); }
    public RadCollapsiblePanelElement CollapsiblePanelElement { get; set; }
}

public partial class RadCollapsiblePanelElement : LightVisualElement {
    public RadCollapsiblePanelElement() { HeaderElement = AddPart(new RadCollapsiblePanelHeaderElement()); LayoutElement = AddPart(new LightVisualElement()); }
    public RadCollapsiblePanelHeaderElement HeaderElement { get; set; }
    public LightVisualElement LayoutElement { get; set; }
}

public partial class RadCollapsiblePanelHeaderElement : LightVisualElement {
    public RadCollapsiblePanelHeaderElement() { HeaderButtonElement = AddPart(new RadButtonElement()); HeaderLineElement = AddPart(new LightVisualElement()); HeaderTextElement = AddPart(new LightVisualElement()); }
    public RadButtonElement HeaderButtonElement { get; set; }
    public LightVisualElement HeaderLineElement { get; set; }
    public LightVisualElement HeaderTextElement { get; set; }
}

public partial class RadColorBox : RadControl {
    public Color Value { get; set; }
}

public partial class RadColorDialog : RadControl {
    public Color SelectedColor { get; set; }
    public HslColor SelectedHslColor { get; set; }
    public void ShowDialog() { }
}

public partial class RadColorEditorAttribute : System.Attribute {
}

public partial class RadColorEditorConverterAttribute : System.Attribute {
}

public partial class RadComboBox : RadControl {
    public RadComboBox() { SelectedItem = AddPart(new LightVisualElement()); }
    public int AutoCompleteMode { get; set; }
    public int DropDownSizingMode { get; set; }
    public ImageList ImageList { get; set; }
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
    public int MaxLength { get; set; }
    public string NullText { get; set; }
    public event EventHandler SelectedIndexChanged;
    public LightVisualElement SelectedItem { get; set; }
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
    public RadDesktopAlertElement() { ButtonsPanel = AddPart(new RadDesktopAlertButtonsPanel()); }
    public RadDesktopAlertButtonsPanel ButtonsPanel { get; set; }
    public string CaptionText { get; set; }
    public string ContentText { get; set; }
}

public partial class RadDomainUpDown : RadControl {
    public RadDomainUpDown() { DomainUpDownElement = AddPart(new LightVisualElement()); }
    public LightVisualElement DomainUpDownElement { get; set; }
    public RadListDataItemCollection Items { get; } = new RadListDataItemCollection();
}

public partial class RadDragDropService : RadControl {
}

public partial class RadFilterView : RadControl {
    public RadFilterView() { FilterViewElement = AddPart(new RadFilterViewElement()); }
    public RadFilterViewElement FilterViewElement { get; set; }
}

public partial class RadFilterViewElement : LightVisualElement {
    public RadFilterViewElement() { Categories = new RadElementOwnerCollection<Telerik.WinControls.UI.FilterView.BaseFilterViewCategoryElement>(this); }
    public RadElementOwnerCollection<Telerik.WinControls.UI.FilterView.BaseFilterViewCategoryElement> Categories { get; private set; }
    public void SetupCategory(Telerik.WinControls.UI.FilterView.BaseFilterViewCategoryElement arg0, System.Collections.Generic.List<object> arg1) { }
}

public partial class RadGdiGraphics : RadControl {
    public RadGdiGraphics(string text0) : this() {  }
    public RadGdiGraphics() {  }
    public void DrawString() { }
}

public partial class RadGradientDialog : RadControl {
    public RadGradientDialog() { Fill = AddPart(new FillPrimitive()); }
    public FillPrimitive Fill { get; set; }
    public void ShowDialog() { }
}

public partial class RadHScrollBar : RadControl {
}

public partial class RadHostItem : RadItem {
    public RadHostItem(Control hostedControl) { this.HostedControl = hostedControl; }
    public Control HostedControl { get; }
}

public partial class RadImageEditor : RadControl {
    public RadImageEditor() { ImageEditorElement = AddPart(new RadImageEditorElement()); }
    public RadImageEditorElement ImageEditorElement { get; set; }
    public void OpenImage(Image image) { this.ImageEditorElement.CanvasElement.Image = image; }
}

public partial class RadImageEditorElement : LightVisualElement {
    public RadImageEditorElement() { CanvasElement = AddPart(new ImageEditorCanvasElement()); CommandsElement = AddPart(new ImageEditorCommandsElement()); ZoomElement = AddPart(new LightVisualElement()); }
    public ImageEditorCanvasElement CanvasElement { get; set; }
    public ImageEditorCommandsElement CommandsElement { get; set; }
    public LightVisualElement ZoomElement { get; set; }
}

public partial class RadItemCollectionEditorAttribute : System.Attribute {
}

public partial class RadLabelRootElement : LightVisualElement {
}

public partial class RadMaskedEditBox : RadControl {
    public RadMaskedEditBox() { MaskedEditBoxElement = AddPart(new RadMaskedEditBoxElement()); }
    public RadMaskedEditBoxElement MaskedEditBoxElement { get; set; }
}

public partial class RadMaskedEditBoxElement : LightVisualElement {
}

public partial class RadMultiColumnComboBox : RadControl {
    public RadMultiColumnComboBox() { MultiColumnComboBoxElement = AddPart(new LightVisualElement()); }
    public object DataSource { get; set; }
    public string DisplayMember { get; set; }
    public LightVisualElement MultiColumnComboBoxElement { get; set; }
}

public partial class RadOffice2007ScreenTip : RadControl {
    public RadOffice2007ScreenTip() { ScreenTipElement = AddPart(new RadScreenTipElement()); }
    public RadScreenTipElement ScreenTipElement { get; set; }
}

public partial class RadOffice2007ScreenTipElement : RadScreenTipElement {
    public RadOffice2007ScreenTipElement() { CaptionLabel = AddPart(new LightVisualElement()); FooterLine = AddPart(new LightVisualElement()); FooterTextLabel = AddPart(new LightVisualElement()); MainTextLabel = AddPart(new LightVisualElement()); }
    public LightVisualElement CaptionLabel { get; set; }
    public LightVisualElement FooterLine { get; set; }
    public LightVisualElement FooterTextLabel { get; set; }
    public bool FooterVisible { get; set; }
    public LightVisualElement MainTextLabel { get; set; }
}

public partial class RadOwnerElement : LightVisualElement {
}

public partial class RadPictureBox : RadControl {
    public RadPictureBox() { BottomPanel = AddPart(new PictureBoxPanelElement()); LeftPanel = AddPart(new PictureBoxPanelElement()); PictureBoxElement = AddPart(new RadPictureBoxElement()); RightPanel = AddPart(new PictureBoxPanelElement()); TopPanel = AddPart(new PictureBoxPanelElement()); }
    public PictureBoxPanelElement BottomPanel { get; set; }
    public PictureBoxPanelElement LeftPanel { get; set; }
    public int PanelDisplayMode { get; set; }
    public RadPictureBoxElement PictureBoxElement { get; set; }
    public PictureBoxPanelElement RightPanel { get; set; }
    public bool ShowBackground { get; set; }
    public bool ShowBorder { get; set; }
    public PictureBoxPanelElement TopPanel { get; set; }
}

public partial class RadPictureBoxElement : LightVisualElement {
    public RadPictureBoxElement() { BottomPanel = AddPart(new PictureBoxPanelElement()); CanvasElement = AddPart(new LightVisualElement()); LeftPanel = AddPart(new PictureBoxPanelElement()); RightPanel = AddPart(new PictureBoxPanelElement()); TopPanel = AddPart(new PictureBoxPanelElement()); }
    public PictureBoxPanelElement BottomPanel { get; set; }
    public LightVisualElement CanvasElement { get; set; }
    public PictureBoxPanelElement LeftPanel { get; set; }
    public PictureBoxPanelElement RightPanel { get; set; }
    public PictureBoxPanelElement TopPanel { get; set; }
}

public partial class RadPipsPager : RadControl {
    public RadPipsPager() { PipsPagerElement = AddPart(new LightVisualElement()); }
    public ButtonsVisibility ButtonsVisibility { get; set; }
    public int NumberOfPages { get; set; }
    public Orientation Orientation { get; set; }
    public LightVisualElement PipsPagerElement { get; set; }
}

public partial class RadPopupControlBase : RadForm {
}

public partial class RadProgressBar : RadControl {
    public RadProgressBar() { ProgressBarElement = AddPart(new RadProgressBarElement()); }
    public RadProgressBarElement ProgressBarElement { get; set; }
    public int Value1 { get; set; }
    public int Value2 { get; set; }
    public object State { get; set; }
    public int Value { get; set; }
}

public partial class RadProgressBarElement : LightVisualElement {
    public RadProgressBarElement() { IndicatorElement1 = AddPart(new LightVisualElement()); IndicatorElement2 = AddPart(new LightVisualElement()); TextElement = AddPart(new LightVisualElement()); }
    public LightVisualElement IndicatorElement1 { get; set; }
    public LightVisualElement IndicatorElement2 { get; set; }
    public LightVisualElement TextElement { get; set; }
}

public partial class RadPromptInputButtonsPanelElement : LightVisualElement {
    public RadPromptInputButtonsPanelElement() { ClearButton = AddPart(new RadButtonElement()); MoreButton = AddPart(new RadButtonElement()); PromptSuggestionsButton = AddPart(new RadButtonElement()); SendButton = AddPart(new RadButtonElement()); SpeechToTextButton = AddPart(new RadSpeechToTextButtonElement()); }
    public RadButtonElement ClearButton { get; set; }
    public RadButtonElement MoreButton { get; set; }
    public RadButtonElement PromptSuggestionsButton { get; set; }
    public RadButtonElement SendButton { get; set; }
    public RadSpeechToTextButtonElement SpeechToTextButton { get; set; }
}

public partial class RadQuickAccessToolBar : LightVisualElement {
}

public partial class RadRadiomark : LightVisualElement {
}

public partial class RadRating : RadControl {
    public RadRating() { Caption = AddPart(new LightVisualElement()); Items = new RadItemOwnerCollection(this.RootElement); RatingElement = AddPart(new RadRatingElement()); }
    public LightVisualElement Caption { get; set; }
    public string Description { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public RadRatingElement RatingElement { get; set; }
    public string Subcaption { get; set; }
}

public partial class RadRatingElement : LightVisualElement {
    public RadRatingElement() { CaptionElement = AddPart(new LightVisualElement()); DescriptionElement = AddPart(new LightVisualElement()); ElementsLayout = AddPart(new LightVisualElement()); Items = new RadItemOwnerCollection(this); SubCaptionElement = AddPart(new LightVisualElement()); }
    public LightVisualElement CaptionElement { get; set; }
    public LightVisualElement DescriptionElement { get; set; }
    public LightVisualElement ElementsLayout { get; set; }
    public RadItemOwnerCollection Items { get; private set; }
    public LightVisualElement SubCaptionElement { get; set; }
}

public partial class RadRepeatButtonElement : RadButtonElement {
}

public partial class RadScreenTipElement : LightVisualElement {
}

public partial class RadScrollBar : RadControl {
    public RadScrollBar() { ScrollBarElement = AddPart(new RadScrollBarElement()); }
    public RadScrollBarElement ScrollBarElement { get; set; }
    public int ScrollType { get; set; }
}

public partial class RadScrollBarBoundingRectangleElement : LightVisualElement {
    public int Height { get; set; }
    public int Width { get; set; }
}

public partial class RadScrollBarElement : LightVisualElement {
    public RadScrollBarElement() { BoundingRectangle = AddPart(new RadScrollBarBoundingRectangleElement()); }
    public static int HorizontalScrollBarHeight { get; set; }
    public static int VerticalScrollBarWidth { get; set; }
    public RadScrollBarBoundingRectangleElement BoundingRectangle { get; set; }
}

public partial class RadSeparator : RadControl {
    public RadSeparator() { SeparatorElement = AddPart(new SeparatorElement()); }
    public SeparatorElement SeparatorElement { get; set; }
}

public partial class RadSizablePopupControl : RadControl {
}

public partial class RadSmartPasteButton : RadControl {
    public RadSmartPasteButton() { SmartPasteButtonElement = AddPart(new RadSmartPasteButtonElement()); }
    public RadSmartPasteButtonElement SmartPasteButtonElement { get; set; }
    public event EventHandler SmartPasteRequest;
}

public partial class RadSmartPasteButtonElement : LightVisualElement {
}

public partial class RadSparkline : RadControl {
    public RadSparkline() { Axes = new RadItemOwnerCollection(this.RootElement); SparklineElement = AddPart(new RadSparklineElement()); }
    public RadItemOwnerCollection Axes { get; private set; }
    public SparkSeries Series { get; set; }
    public bool ShowAxis { get; set; }
    public bool ShowFirstPointIndicator { get; set; }
    public bool ShowHighPointIndicator { get; set; }
    public bool ShowLastPointIndicator { get; set; }
    public bool ShowLowPointIndicator { get; set; }
    public bool ShowNegativePointIndicators { get; set; }
    public bool ShowToolTip { get; set; }
    public RadSparklineElement SparklineElement { get; set; }
    public RadSparklineViewElement View => this.SparklineElement.View;
}

public partial class RadSparklineElement : LightVisualElement {
    public RadSparklineElement() { View = AddPart(new RadSparklineViewElement()); }
    public RadSparklineViewElement View { get; set; }
}

public partial class RadSparklineViewElement : LightVisualElement {
    public RadSparklineViewElement() { Area = AddPart(new RadSparklineViewAreaElement()); }
    public RadSparklineViewAreaElement Area { get; set; }
}

public partial class RadSpeechToTextButton : RadControl {
    public RadSpeechToTextButton() { SpeechButtonElement = AddPart(new RadButtonElement()); }
    public RadButtonElement SpeechButtonElement { get; set; }
    public Func<Telerik.SpeechRecognizer.IRadSpeechRecognizer> SpeechRecognizerCreator { get; set; }
}

public partial class RadSpeechToTextButtonElement : LightVisualElement {
}

public partial class RadSpreadsheet : RadControl {
    public RadSpreadsheet() { SpreadsheetElement = AddPart(new RadSpreadsheetElement()); }
    public RadSpreadsheetElement SpreadsheetElement { get; set; }
}

public partial class RadSpreadsheetElement : LightVisualElement {
    public RadSpreadsheetElement() { FormulaBar = AddPart(new RadSpreadsheetFormulaBarElement()); SheetSelector = AddPart(new LightVisualElement()); StatusBar = AddPart(new LightVisualElement()); }
    public SpreadsheetAIPanelElement AIPanelElement { get; private set; }
    public void EnsureAIPanelContent() { if (this.AIPanelElement == null) { this.AIPanelElement = this.AddPart(new SpreadsheetAIPanelElement()); } }
    public RadSpreadsheetFormulaBarElement FormulaBar { get; set; }
    public bool IsAIPanelVisible { get; set; }
    public LightVisualElement SheetSelector { get; set; }
    public LightVisualElement StatusBar { get; set; }
}

public partial class RadStatusBarPanelElement : LightVisualElement {
}

public partial class RadStatusStrip : RadControl {
    public RadStatusStrip() { StatusBarElement = AddPart(new LightVisualElement()); }
    public LightVisualElement StatusBarElement { get; set; }
}

public partial class RadStepProgressBar : RadControl {
    public RadStepProgressBar() { StepProgressBarElement = AddPart(new RadStepProgressBarElement()); }
    public bool EnableItemInProgressVisualState { get; set; }
    public StepLayoutMode LayoutMode { get; set; }
    public Orientation Orientation { get; set; }
    public RadStepProgressBarElement StepProgressBarElement { get; set; }
    public StepProgressItemCollection Steps { get; } = new StepProgressItemCollection();
}

public partial class RadStepProgressBarElement : LightVisualElement {
    public RadStepProgressBarElement() { NextButton = AddPart(new RadButtonElement()); PreviousButton = AddPart(new RadButtonElement()); }
    public RadButtonElement NextButton { get; set; }
    public RadButtonElement PreviousButton { get; set; }
}

public partial class RadThemeDesignerDataAttribute : System.Attribute {
    public RadThemeDesignerDataAttribute(Type designerDataType) { this.DesignerDataType = designerDataType; }
    public Type DesignerDataType { get; }
}

public partial class RadTimePicker : RadControl {
    public RadTimePicker() { TimePickerElement = AddPart(new RadTimePickerElement()); }
    public RadTimePickerElement TimePickerElement { get; set; }
}

public partial class RadTimePickerContent : RadControl {
    public RadTimePickerContent() { TimePickerElement = AddPart(new RadTimePickerElement()); }
    public RadTimePickerElement TimePickerElement { get; set; }
}

public partial class RadTimePickerElement : LightVisualElement {
    public RadTimePickerElement() { FooterPanel = AddPart(new RadTimePickerFooterPanel()); PopupContentElement = AddPart(new RadTimePickerPopupContentElement()); SpinButtonsStackLayout = AddPart(new LightVisualElement()); }
    public bool ClockBeforeTables { get; set; }
    public RadTimePickerFooterPanel FooterPanel { get; set; }
    public RadTimePickerPopupContentElement PopupContentElement { get; set; }
    public DropDownPopupForm PopupForm { get; set; }
    public LightVisualElement SpinButtonsStackLayout { get; set; }
}

public partial class RadTimePickerFooterPanel : LightVisualElement {
    public RadTimePickerFooterPanel() { ButtonElement = AddPart(new RadButtonElement()); }
    public RadButtonElement ButtonElement { get; set; }
}

public partial class RadTimePickerPopupContentElement : LightVisualElement {
    public RadTimePickerPopupContentElement() { FooterPanel = AddPart(new RadTimePickerPopupContentFooterPanel()); }
    public bool ClockBeforeTables { get; set; }
    public RadTimePickerPopupContentFooterPanel FooterPanel { get; set; }
}

public partial class RadTimePickerPopupContentFooterPanel : LightVisualElement {
    public RadTimePickerPopupContentFooterPanel() { ButtonElement = AddPart(new RadButtonElement()); }
    public RadButtonElement ButtonElement { get; set; }
}

public partial class RadTitleBar : RadControl {
    public RadTitleBar() { TitleBarElement = AddPart(new RadTitleBarElement()); SystemButtons = AddPart(new LightVisualElement()); }
    public bool AllowResize { get; set; }
    public bool CanManageOwnerForm { get; set; }
    public RadTitleBarElement TitleBarElement { get; set; }
    public LightVisualElement SystemButtons { get; set; }
}

public partial class RadTitleBarElement : LightVisualElement {
    public RadTitleBarElement() { CloseButton = AddPart(new RadButtonElement()); HelpButton = AddPart(new RadButtonElement()); SystemButtons = AddPart(new LightVisualElement()); MinimizeButton = AddPart(new RadButtonElement()); MaximizeButton = AddPart(new RadButtonElement()); }
    public RadButtonElement CloseButton { get; set; }
    public RadButtonElement HelpButton { get; set; }
    public LightVisualElement SystemButtons { get; set; }
    public RadButtonElement MinimizeButton { get; set; }
    public RadButtonElement MaximizeButton { get; set; }
}

public partial class RadToggleSwitch : RadControl {
    public RadToggleSwitch() { ToggleSwitchElement = AddPart(new RadToggleSwitchElement()); }
    public RadToggleSwitchElement ToggleSwitchElement { get; set; }
}

public partial class RadToggleSwitchElement : LightVisualElement {
    public RadToggleSwitchElement() { OffElement = AddPart(new LightVisualElement()); OnElement = AddPart(new LightVisualElement()); Thumb = AddPart(new ToggleSwitchThumbElement()); }
    public LightVisualElement OffElement { get; set; }
    public LightVisualElement OnElement { get; set; }
    public ToggleSwitchThumbElement Thumb { get; set; }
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
    public RadVirtualKeyboard() { VirtualKeyboardElement = AddPart(new RadVirtualKeyboardElement()); }
    public RadVirtualKeyboardElement VirtualKeyboardElement { get; set; }
}

public partial class RadVirtualKeyboardElement : LightVisualElement {
    public RadVirtualKeyboardElement() { MainLayoutPanel = AddPart(new LightVisualElement()); }
    public LightVisualElement MainLayoutPanel { get; set; }
}

public partial class RadVisualStyleBuilderVisible : RadControl {
}

public partial class RadWebCam : RadControl {
    public RadWebCam(bool flag0) : this() {  }
    public RadWebCam() { CameraBorderElement = AddPart(new LightVisualElement()); WebCamElement = AddPart(new RadWebCamElement()); }
    public LightVisualElement CameraBorderElement { get; set; }
    public RadWebCamElement WebCamElement { get; set; }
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
    public SeparatorElement() { Line1 = AddPart(new LightVisualElement()); Line2 = AddPart(new LightVisualElement()); }
    public LightVisualElement Line1 { get; set; }
    public LightVisualElement Line2 { get; set; }
}

public partial class SizeGripElement : LightVisualElement {
    public SizingMode SizingMode { get; set; }
}

public partial class SpreadsheetAIPanelElement : LightVisualElement {
    public SpreadsheetAIPanelElement() { ChatElement = AddPart(new RadChatElement()); SizeGripElement = AddPart(new SizeGripElement()); TitleBarElement = AddPart(new RadTitleBarElement()); }
    public RadChatElement ChatElement { get; set; }
    public SizeGripElement SizeGripElement { get; set; }
    public RadTitleBarElement TitleBarElement { get; set; }
}

public partial class StepProgressItem : LightVisualElement {
    public StepProgressItem() { Connection = AddPart(new LightVisualElement()); FirstContentElement = AddPart(new LightVisualElement()); StepIndicator = AddPart(new LightVisualElement()); }
    public string FirstDescription { get; set; }
    public string FirstHeader { get; set; }
    public string SecondDescription { get; set; }
    public string SecondHeader { get; set; }
    public LightVisualElement Connection { get; set; }
    public LightVisualElement FirstContentElement { get; set; }
    public int Progress { get; set; }
    public LightVisualElement StepIndicator { get; set; }
    public bool IsError { get; set; }
}

public partial class ToggleSwitchThumbElement : LightVisualElement {
}

public partial class TokenizedTextBlockElement : LightVisualElement {
    public TokenizedTextBlockElement() { ContentElement = AddPart(new LightVisualElement()); RemoveButton = AddPart(new RadButtonElement()); }
    public bool AllowRemove { get; set; }
    public LightVisualElement ContentElement { get; set; }
    public RadButtonElement RemoveButton { get; set; }
}
}
