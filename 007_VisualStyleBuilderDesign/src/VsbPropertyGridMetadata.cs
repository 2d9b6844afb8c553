/*
 * Builds style-builder metadata for RadPropertyGrid. The preview is a 300x400 grid that shows a
 * PropertyGridTableElement as its selected object, sorted categorized-alphabetically and with the
 * toolbar visible. RegisterChildInfos builds one tree. Its root is the property-grid element,
 * which holds the toolbar with its search box and two sort buttons. It also holds the property
 * table, with one sample group row, one sample item row and their parts, the size grip and the
 * help area. CreateDefaultRegistrations extends the existing registration group with an entry for
 * the grid element's theme-effective type.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Layouts;
    using Telerik.WinControls.Primitives;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Docking;
    using Telerik.WinControls.UI.GridView;
    using Telerik.WinControls.UI.StyleBuilder;

    /// <summary>
    /// Designt-time class providing style building support for RadControl instances of type <see cref="RadPropertyGrid"/>.
    /// </summary>
    public class VsbPropertyGridMetadata : VsbGenericControlMetadata<RadPropertyGrid>
    {
        /// <summary>
        /// This is the same object as the base's preview control. It is assigned in
        /// CreatePreviewControl, which the base constructor runs before RegisterChildInfos reads
        /// this field.
        /// </summary>
        private RadPropertyGrid propertyGrid;

        public VsbPropertyGridMetadata()
            : base(nameof(RadPropertyGrid))
        {
        }

        protected override RadPropertyGrid CreatePreviewControl()
        {
            this.propertyGrid = new RadPropertyGrid();
            // Given its own BindingContext before SelectedObject is assigned, because the preview
            // has no parent to supply one.
            this.propertyGrid.BindingContext = new BindingContext();
            this.propertyGrid.Size = new System.Drawing.Size(300, 400);
            // The selected object's properties supply the rows that RegisterChildInfos samples.
            this.propertyGrid.SelectedObject = new PropertyGridTableElement();
            this.propertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;
            this.propertyGrid.ToolbarVisible = true;
            // Loading the element tree builds the visual rows that RegisterChildInfos reads from
            // ViewElement.Children.
            this.propertyGrid.LoadElementTree();

            return this.propertyGrid;
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            // Adds to the existing registration group rather than creating a new one. The new
            // entry is of kind ElementTypeDefault, keyed by the grid element's theme-effective
            // type name.
            var registration = this.GetStyleBuilderRegistration();
            Type propertyGridElementType = this.TypedPreviewControl.PropertyGridElement.GetThemeEffectiveType();
            registration.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementTypeDefault.ToString(), propertyGridElementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override void RegisterChildInfos(RadPropertyGrid control)
        {
            var phost = new VsbItemMetadata(control.PropertyGridElement);
            this.AddChildMetadata(phost);

            var table = control.PropertyGridElement.PropertyTableElement;
            var ptable = new VsbItemMetadata(table);

            var toolBar = new VsbItemMetadata(this.propertyGrid.PropertyGridElement.ToolbarElement);
            var textbox = this.propertyGrid.PropertyGridElement.ToolbarElement.SearchTextBoxElement;
            var textBoxMetadata = new VsbItemMetadata(textbox);
            // The node that AddItemInfoFromElementRecursive returns replaces the first one. The
            // returned node is the one that gets the display name and is attached to the toolbar.
            textBoxMetadata = textBoxMetadata.AddItemInfoFromElementRecursive(textbox);
            textBoxMetadata.DisplayText = "ToolbarTextBoxElement";
            toolBar.AddChildMetadata(textBoxMetadata);

            var alphaButton = new VsbButtonElementMetadata(this.propertyGrid.PropertyGridElement.ToolbarElement.AlphabeticalToggleButton);
            alphaButton.DisplayText = "AlphabeticalToggleButton";
            toolBar.AddChildMetadata(alphaButton);

            var catButton = new VsbButtonElementMetadata(this.propertyGrid.PropertyGridElement.ToolbarElement.CategorizedToggleButton);
            catButton.DisplayText = "CategorizedAlphabeticalToggleButton";
            toolBar.AddChildMetadata(catButton);

            phost.AddChildMetadata(toolBar);

            // Only rows already present in the view are scanned. Each row is cast to
            // PropertyGridItemElementBase.
            var count = table.ViewElement.Children.Count;

            // The two flags let the loop register a single group row and a single item row, then
            // stop.
            var groupElementAdded = false;
            var itemElementAdded = false;
            for (var i = 0; i < count; i++)
            {
                var current = (PropertyGridItemElementBase)table.ViewElement.Children[i];
                // With rows group, item, item: row 0 sets the group flag, row 1 sets the item
                // flag, and the loop breaks before row 2.
                if (current is PropertyGridGroupElement && !groupElementAdded)
                {
                    var item = current as PropertyGridGroupElement;

                    var pgroupMetadata = new VsbItemMetadata(item);
                    ptable.AddChildMetadata(pgroupMetadata);

                    var expanderHost = new VsbItemMetadata(item.ExpanderElement);
                    expanderHost.DisplayText = nameof(PropertyGridGroupElement.ExpanderElement);
                    pgroupMetadata.AddChildMetadata(expanderHost);

                    var expander = new VsbItemMetadata(((PropertyGridExpanderElement)item.ExpanderElement).ExpanderItem);
                    expander.DisplayText = "ExpanderItem";
                    expanderHost.AddChildMetadata(expander);

                    var groupText = new VsbItemMetadata(item.TextElement);
                    groupText.DisplayText = nameof(PropertyGridGroupElement.TextElement);
                    pgroupMetadata.AddChildMetadata(groupText);
                    groupElementAdded = true;
                }
                else if (!itemElementAdded)
                {
                    // Reached while no item row has been registered yet. Its header, indent,
                    // expander, text and value parts become child nodes, and the expander item and
                    // the text element's button and error indicator are nested one level deeper.
                    var itemElement = current as PropertyGridItemElement;
                    var actualItem = new VsbItemMetadata(itemElement);
                    ptable.AddChildMetadata(actualItem);
                    
                    var itemHeaderMetadata = new VsbItemMetadata(itemElement.HeaderElement);
                    itemHeaderMetadata.DisplayText = nameof(PropertyGridItemElement.HeaderElement);
                    actualItem.AddChildMetadata(itemHeaderMetadata);

                    var indentElement = new VsbItemMetadata(itemElement.IndentElement);
                    indentElement.DisplayText = nameof(PropertyGridItemElement.IndentElement);
                    actualItem.AddChildMetadata(indentElement);

                    var itemExpanderMetadata = new VsbItemMetadata(itemElement.ExpanderElement);
                    itemExpanderMetadata.DisplayText = nameof(PropertyGridItemElement.ExpanderElement);
                    actualItem.AddChildMetadata(itemExpanderMetadata);

                    var itemExpander = new VsbItemMetadata(itemElement.ExpanderElement.ExpanderItem);
                    itemExpander.DisplayText = "ExpanderItem";
                    itemExpanderMetadata.AddChildMetadata(itemExpander);

                    var itemTextElement = new VsbItemMetadata(itemElement.TextElement);
                    itemTextElement.DisplayText = nameof(PropertyGridItemElement.TextElement);
                    actualItem.AddChildMetadata(itemTextElement);


                    // The text element is cast so its value button and error indicator can be
                    // reached.
                    var textElement = (PropertyGridTextElement)itemElement.TextElement;

                    var itemValueButton = new VsbItemMetadata(textElement.PropertyValueButton);
                    itemValueButton.DisplayText = nameof(PropertyGridTextElement.PropertyValueButton);
                    itemTextElement.AddChildMetadata(itemValueButton);

                    var itemErrorIndicator = new VsbItemMetadata(textElement.ErrorIndicator);
                    itemErrorIndicator.DisplayText = nameof(PropertyGridTextElement.ErrorIndicator);
                    itemTextElement.AddChildMetadata(itemErrorIndicator);

                    var itemValue = new VsbItemMetadata(itemElement.ValueElement);
                    itemValue.DisplayText = nameof(PropertyGridItemElement.ValueElement);
                    actualItem.AddChildMetadata(itemValue);

                    itemElementAdded = true;
                }

                // Stops scanning once both samples are registered, so later rows add nothing.
                if (itemElementAdded && groupElementAdded)
                {
                    break;
                }
            }

            // The size grip and help area belong to the split element, but their nodes are placed
            // under the table node.
            var sizeGripMetadata = new VsbItemMetadata(this.propertyGrid.PropertyGridElement.SplitElement.SizeGripElement);
            ptable.AddChildMetadata(sizeGripMetadata);

            // The cast gives access to the help title and content elements, which are nested under
            // the help node.
            var helpElement = (PropertyGridHelpElement)control.PropertyGridElement.SplitElement.HelpElement;
            var helpHostMetadata = new VsbItemMetadata(helpElement);

            var itemHelpTitle = new VsbItemMetadata(helpElement.HelpTitleElement);
            helpHostMetadata.AddChildMetadata(itemHelpTitle);

            var itemHelpContent = new VsbItemMetadata(helpElement.HelpContentElement);
            helpHostMetadata.AddChildMetadata(itemHelpContent);

            ptable.AddChildMetadata(helpHostMetadata);

            // The table node is attached after the toolbar, so the toolbar comes first under the
            // grid element.
            phost.AddChildMetadata(ptable);
        }
    }
}
