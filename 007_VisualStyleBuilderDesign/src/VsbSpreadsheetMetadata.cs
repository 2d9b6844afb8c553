/*
 * Builds a 600×400 RadSpreadsheet preview with its AI panel turned on and made visible. Style
 * registrations are added for the spreadsheet element and, when it exists, the AI panel.
 * RegisterChildInfos then builds a metadata tree by hand: the spreadsheet element at the root
 * holds the formula bar, the select-all control, the row and column headings, the sheet selector,
 * the status bar and the AI panel. The recursive parts of the tree pass through
 * AddElementInfosOverride, which leaves out scroll bars and content controls.
 */
using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Spreadsheet.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinForms.Controls.Spreadsheet.Worksheets.Margins;

namespace VisualStyleBuilder.Design
{
    public class VsbSpreadsheetMetadata : VsbGenericControlMetadata<RadSpreadsheet>
    {
        #region Ctor

        public VsbSpreadsheetMetadata() : base("RadSpreadsheet")
        {
        }

        #endregion

        #region Methods

        protected override RadSpreadsheet CreatePreviewControl()
        {
            RadSpreadsheet radSpreadsheet = new RadSpreadsheet();
            radSpreadsheet.Size = new Size(600, 400);
            // The panel flag is set before EnsureAIPanelContent, and AIPanelElement is still
            // null-checked afterwards because it can be absent.
            radSpreadsheet.SpreadsheetElement.IsAIPanelVisible = true;
            radSpreadsheet.SpreadsheetElement.EnsureAIPanelContent();
            if (radSpreadsheet.SpreadsheetElement.AIPanelElement != null)
                radSpreadsheet.SpreadsheetElement.AIPanelElement.Visibility = ElementVisibility.Visible;
            return radSpreadsheet;
        }

        /// <summary>
        /// The AI panel registration depends on the panel existing, which follows from the setup in
        /// CreatePreviewControl.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var group = this.GetStyleBuilderRegistration();
            Type typeToRegister = this.TypedPreviewControl.SpreadsheetElement.GetThemeEffectiveType();
            group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Element.ToString(), typeToRegister.FullName, string.Empty, string.Empty, string.Empty));

            var aiPanel = this.TypedPreviewControl.SpreadsheetElement.AIPanelElement;
            if (aiPanel != null)
            {
                typeToRegister = aiPanel.GetThemeEffectiveType();
                group.Registrations.Add(new Telerik.WinControls.StyleRegistration(Telerik.WinControls.BuilderRegistrationType.Element.ToString(), typeToRegister.FullName, string.Empty, string.Empty, string.Empty));
            }
        }

        /// <summary>
        /// Creates the nodes first, then attaches them. The formula bar gets the name box, a
        /// buttons group holding the cancel, insert-formula and insert-function buttons, and the
        /// text box. The root node is added to this metadata only at the end, once its subtree is
        /// complete.
        /// </summary>
        protected override void RegisterChildInfos(RadSpreadsheet control)
        {
            VsbItemMetadata itemMetadata1 = new VsbItemMetadata((RadItem) control.SpreadsheetElement);
            VsbItemMetadata info1 = new VsbItemMetadata((RadItem) control.SpreadsheetElement.FormulaBar);
            // The select-all control and the two headings have no direct property and are found by
            // searching the element's descendants.
            VsbItemMetadata info2 = new VsbItemMetadata((RadItem) control.SpreadsheetElement.FindDescendant<SelectAllControl>());
            VsbItemMetadata metadata1 = new VsbItemMetadata((RadItem)control.SpreadsheetElement.FindDescendant<RowHeading>());
            VsbItemMetadata metadata2 = new VsbItemMetadata((RadItem)control.SpreadsheetElement.FindDescendant<ColumnHeading>());
            VsbItemMetadata sheetSelectorInfo = new VsbItemMetadata((RadItem) control.SpreadsheetElement.SheetSelector);
            VsbItemMetadata itemMetadata2 = new VsbItemMetadata((RadItem) control.SpreadsheetElement.StatusBar);
            info1.AddChildMetadata(new VsbItemMetadata((RadItem)control.SpreadsheetElement.FormulaBar.NameBoxElement));
            VsbItemMetadata itemMetadata3 = new VsbItemMetadata((RadItem) control.SpreadsheetElement.FormulaBar.ButtonsElement);
            itemMetadata3.AddChildMetadata(new VsbItemMetadata((RadItem) control.SpreadsheetElement.FormulaBar.CancelFormulaButton));
            itemMetadata3.AddChildMetadata(new VsbItemMetadata((RadItem) control.SpreadsheetElement.FormulaBar.InsertFormulaButton));
            itemMetadata3.AddChildMetadata(new VsbItemMetadata((RadItem) control.SpreadsheetElement.FormulaBar.InsertFunctionButton));
            info1.AddChildMetadata(itemMetadata3);
            info1.AddChildMetadata(new VsbItemMetadata((RadItem) control.SpreadsheetElement.FormulaBar.TextBoxElement));
            itemMetadata1.AddChildMetadata(info1);
            itemMetadata1.AddChildMetadata(info2);
            itemMetadata1.AddChildMetadata(metadata1);
            // Passing true walks the heading's child elements as well. Each child goes through
            // AddElementInfosOverride, so scroll bars and content controls inside it are left out.
            AddElementInfos(metadata1, (RadElement)control.SpreadsheetElement.FindDescendant<RowHeading>(), true);
            itemMetadata1.AddChildMetadata(metadata2);
            AddElementInfos(metadata2, (RadElement)control.SpreadsheetElement.FindDescendant<ColumnHeading>(), true);
            itemMetadata1.AddChildMetadata(sheetSelectorInfo);
            AddElementInfos(sheetSelectorInfo, control.SpreadsheetElement.SheetSelector, true);
            itemMetadata1.AddChildMetadata(itemMetadata2);
            // The panel node gets a recursively filled title bar plus the chat element and the
            // size grip. It is attached only when the panel exists.
            var aiPanel = control.SpreadsheetElement.AIPanelElement;
            if (aiPanel != null)
            {
                VsbItemMetadata panelInfo = new VsbItemMetadata(aiPanel);
                var titleBarInfo = new VsbItemMetadata(aiPanel.TitleBarElement);
                AddElementInfos(titleBarInfo, aiPanel.TitleBarElement, true);
                panelInfo.AddChildMetadata(titleBarInfo);
                panelInfo.AddChildMetadata(new VsbItemMetadata(aiPanel.ChatElement));
                panelInfo.AddChildMetadata(new VsbItemMetadata(aiPanel.SizeGripElement));
                itemMetadata1.AddChildMetadata(panelInfo);
            }
            this.AddChildMetadata(itemMetadata1);
        }

        /// <summary>
        /// For a filtered element, returns true without calling the base method, so no info is
        /// added for that element. All other elements use the default handling.
        /// </summary>
        protected override bool AddElementInfosOverride(VsbItemMetadata info, RadElement element, bool addChildItems)
        {
            if (!this.ShouldAddElement(element))
            {
                return true;
            }

            return base.AddElementInfosOverride(info, element, addChildItems);
        }

        /// <summary>
        /// Rejects scroll bar elements and content controls; everything else is accepted.
        /// </summary>
        private bool ShouldAddElement(RadElement element)
        {
            return element is RadScrollBarElement == false &&
                   element is ContentControl == false;
        }

        #endregion
    }
}
