/*
 * Builds a docking preview for a visual style builder, registers style groups for the dock's
 * parts, and exposes those parts as a tree of element metadata for editing. CreatePreviewControl
 * creates the dock, its document, tool and auto-hide windows, and an embedded floating window, and
 * stores them in three fields. RegisterChildInfos, the registration and theme-role overrides and
 * GetTreeHandlerByTypeRecursively all read the dock field, so the preview must be created before
 * they run. The metadata builders walk fixed child indexes of the element trees, so they depend on
 * the exact layout the preview sets up. Dock transactions are cancelled, so the preview layout
 * never changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents a metadata for the RadDock control.
    /// </summary>
    public class VsbDockMetadata : VsbGenericControlMetadata<RadSplitContainer>
    {
        /// <summary>
        /// Floating window embedded in the preview. GetTreeHandlerByTypeRecursively returns it for
        /// the FloatingWindow type name. CreateFloatingWindowMetadata builds its metadata from a
        /// separate, newly created instance.
        /// </summary>
        private FloatingWindow floatingWindow;
        /// <summary>
        /// Outer control returned as the preview. Its single SplitPanel hosts both the floating
        /// window and the dock.
        /// </summary>
        private RadSplitContainer dockPreviewContainer;
        /// <summary>
        /// Set only in CreatePreviewControl. Almost every override dereferences it, so calling them
        /// before the preview exists fails on null.
        /// </summary>
        private RadDock dock;

        #region Constructor

        /// <summary>Initializes a new instance of the VsbDockMetadata class.</summary>
        public VsbDockMetadata()
            : base("RadDock")
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Reports RadDock for the toolbox bitmap rather than the RadSplitContainer type argument
        /// of the base class.
        /// </summary>
        protected override Type ToolboxBitmapType
        {
            get { return typeof(RadDock); }
        }

        /// <summary>
        /// Adds seven style groups, each holding one registration of RootRadElement within a given
        /// control. The last one uses the literal name "DockSplitContainer" instead of a type name;
        /// GetTreeHandlerByTypeRecursively resolves the same literal.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            // Each group is a new StyleGroup. Reassigning the local variable afterwards does not
            // affect the group already passed to AddStyleBuilderRegistration.
            StyleGroup styleGroup = new StyleGroup();
            styleGroup.Registrations.Add(new StyleRegistration(
                    BuilderRegistrationType.ElementTypeControlType.ToString(),
                    typeof(RootRadElement).FullName,
                    typeof(ToolTabStrip).FullName,
                    string.Empty, string.Empty));

            this.AddStyleBuilderRegistration(styleGroup);

            styleGroup = new StyleGroup();
            styleGroup.Registrations.Add(new StyleRegistration(
                    BuilderRegistrationType.ElementTypeControlType.ToString(),
                    typeof(RootRadElement).FullName,
                    typeof(FloatingWindow).FullName,
                    string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(styleGroup);

            styleGroup = new StyleGroup();
            styleGroup.Registrations.Add(new StyleRegistration(
                    BuilderRegistrationType.ElementTypeControlType.ToString(),
                    typeof(RootRadElement).FullName,
                    typeof(DocumentTabStrip).FullName,
                    string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(styleGroup);

            styleGroup = new StyleGroup();
            styleGroup.Registrations.Add(new StyleRegistration(
                    BuilderRegistrationType.ElementTypeControlType.ToString(),
                    typeof(RootRadElement).FullName,
                    typeof(RadDock).FullName,
                    string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(styleGroup);

            styleGroup = new StyleGroup();
            styleGroup.Registrations.Add(new StyleRegistration(
                    BuilderRegistrationType.ElementTypeControlType.ToString(),
                    typeof(RootRadElement).FullName,
                    typeof(AutoHideTabStrip).FullName,
                    string.Empty, string.Empty));

            this.AddStyleBuilderRegistration(styleGroup);

            styleGroup = new StyleGroup();
            styleGroup.Registrations.Add(new StyleRegistration(
                BuilderRegistrationType.ElementTypeControlType.ToString(),
                typeof(RootRadElement).FullName,
                typeof(DocumentContainer).FullName,
                string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(styleGroup);

            styleGroup = new StyleGroup();
            // This is a plain string, not a type's FullName, so it must stay identical to the
            // string compared in GetTreeHandlerByTypeRecursively.
            styleGroup.Registrations.Add(new StyleRegistration(
                    BuilderRegistrationType.ElementTypeControlType.ToString(),
                    typeof(RootRadElement).FullName,
                    "DockSplitContainer",
                    string.Empty, string.Empty));
            this.AddStyleBuilderRegistration(styleGroup);
        }

        /// <summary>
        /// Builds a 920x500 container whose one panel holds the dock, docked to the top at 920x250,
        /// and a 920x250 floating window set to fill. The method fills the dock with documents,
        /// tool windows and auto-hide windows, then wires cancellation of dock transactions. The
        /// metadata builders later index into exactly this arrangement.
        /// </summary>
        protected override RadSplitContainer CreatePreviewControl()
        {
            this.dockPreviewContainer = new RadSplitContainer();
            dockPreviewContainer.Controls.Add(new SplitPanel());
            this.dockPreviewContainer.Size = new Size(920, 500);

            this.dock = new RadDock();
            // The element tree is loaded and the control created before any window is docked. Both
            // calls are repeated after docking, once the full layout exists.
            dock.LoadElementTree();
            dock.CreateControl();
            this.dock.Dock = DockStyle.Top;
            this.dock.Size = new Size(920, 250);

            this.dock.DragDropMode = DragDropMode.Preview;
            this.dock.SingleScreen = true;

            // The floating window is bound to this dock. Its close button is disabled so the
            // embedded preview window cannot be dismissed.
            this.floatingWindow = new FloatingWindow(this.dock);
            this.floatingWindow.Size = new Size(920, 250);
            this.floatingWindow.FormElement.TitleBar.Text = "Floating Window";
            this.floatingWindow.FormElement.TitleBar.CloseButton.Enabled = false;

            DocumentWindow documentWindow1 = new DocumentWindow("Document1");
            DocumentWindow documentWindow2 = new DocumentWindow("Document2");
            DocumentWindow documentWindow3 = new DocumentWindow("Document3");
            DocumentWindow documentWindow4 = new DocumentWindow("Document4");
            DocumentWindow documentWindow5 = new DocumentWindow("Document5");
            DocumentWindow documentWindow6 = new DocumentWindow("Document6");

            // Documents 1 to 4 are each filled into the previous one, giving one tabbed strip.
            // Document5 goes to the left of Document4, opening a second strip, and Document6 goes
            // below Document5, opening a third.
            this.dock.DockWindow(documentWindow1, DockPosition.Fill);
            this.dock.DockWindow(documentWindow2, documentWindow1, DockPosition.Fill);
            this.dock.DockWindow(documentWindow3, documentWindow2, DockPosition.Fill);
            this.dock.DockWindow(documentWindow4, documentWindow3, DockPosition.Fill);
            this.dock.DockWindow(documentWindow5, documentWindow4, DockPosition.Left);
            this.dock.DockWindow(documentWindow6, documentWindow5, DockPosition.Bottom);

            // CreateBaseTabStripMetadata includes the NewItem only when its visibility is not
            // Hidden. Setting End here makes the new-item button part of the metadata built from
            // DocumentWindows[0]'s strip.
            documentWindow1.TabStrip.TabStripElement.NewItemVisibility = StripViewNewItemVisibility.End;
            // Shows every strip button on Document5's strip, so the scroll, list and close buttons
            // are visible in the preview.
            documentWindow5.TabStrip.TabStripElement.StripButtons = StripViewButtons.All;

            // Shows Document4 as the preview tab of the first strip and pins Document1, so pinned
            // and preview tab states appear in the preview.
            documentWindow1.TabStrip.TabStripElement.PreviewItem = documentWindow4.TabStripItem;
            documentWindow1.TabStripItem.IsPinned = true;
            documentWindow1.TabStrip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
            // Only the width changes: the strip becomes 485 wide and keeps its current height. For
            // example, an absolute size of 200x150 becomes 485x150.
            documentWindow1.TabStrip.SizeInfo.AbsoluteSize = new Size(485, documentWindow1.TabStrip.SizeInfo.AbsoluteSize.Height);

            documentWindow2.TabStrip.TabStripElement.NewItemVisibility = StripViewNewItemVisibility.End;
            documentWindow3.TabStrip.TabStripElement.NewItemVisibility = StripViewNewItemVisibility.End;
            documentWindow4.TabStrip.TabStripElement.NewItemVisibility = StripViewNewItemVisibility.End;

            ToolWindow toolWindow1 = new ToolWindow("ToolWindow1");
            ToolWindow toolWindow2 = new ToolWindow("ToolWindow2");
            ToolWindow toolWindow3 = new ToolWindow("ToolWindow3");
            ToolWindow toolWindow4 = new ToolWindow("ToolWindow4");

            // ToolWindow1 goes to the left and ToolWindow2 is tabbed with it. ToolWindow3 goes
            // below ToolWindow1 and ToolWindow4 to the left of ToolWindow3. RegisterChildInfos and
            // GetTreeHandlerByTypeRecursively later read ToolWindows[1], so at least two tool
            // windows must exist.
            this.dock.DockWindow(toolWindow1, DockPosition.Left);
            this.dock.DockWindow(toolWindow2, toolWindow1, DockPosition.Fill);
            this.dock.DockWindow(toolWindow3, toolWindow1, DockPosition.Bottom);
            this.dock.DockWindow(toolWindow4, toolWindow3, DockPosition.Left);

            ToolWindow toolWindow5 = new ToolWindow("AutoHideWindow1");
            // Auto-hidden windows supply the tabs that CreateDockTabStripMetadata reads through
            // Items[0] and the popup strip passed to CreateAutoHideTabStripMetadata.
            this.dock.AutoHideWindow(toolWindow5);
            ToolWindow toolWindow6 = new ToolWindow("AutoHideWindow2");
            this.dock.AutoHideWindow(toolWindow6);
            this.dock.LoadElementTree();
            this.dock.CreateControl();

            // A Form must not be top-level to be added as a child control; WinForms rejects adding
            // a top-level control. Show makes the window visible inside its parent panel.
            this.floatingWindow.TopLevel = false;
            this.floatingWindow.Dock = DockStyle.Fill;
            this.floatingWindow.Show();

            // Controls[0] is the SplitPanel added at the start of this method.
            this.dockPreviewContainer.Controls[0].Controls.Add(floatingWindow);
            this.dockPreviewContainer.Controls[0].Controls.Add(this.dock);

            // Cancelling every committing transaction keeps drag, dock and auto-hide actions in
            // the preview from changing the layout that the metadata indexes depend on.
            this.dock.TransactionCommitting += new RadDockTransactionCancelEventHandler(dock_TransactionCommitting);
            this.dock.ActiveWindow = documentWindow1;

            return this.dockPreviewContainer;
        }

        /// <summary>
        /// Sets Cancel for every transaction, with no condition.
        /// </summary>
        private void dock_TransactionCommitting(object sender, RadDockTransactionCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Delegates to the helper for the whole preview control, passing true.
        /// </summary>
        public override void ResetPreviewControlStyleSettings()
        {
            VsbHelperMethods.ClearControlStyles(this.PreviewControl, true);
        }

        /// <summary>
        /// Walks the control tree depth-first. For each child that is a component tree handler it
        /// resets its root element's style settings with true, then recurses into that child
        /// whether or not it was a handler. A control with no children does nothing.
        /// </summary>
        private void ResetStylesInControlHierarchy(Control control)
        {
            foreach (Control subControl in control.Controls)
            {
                IComponentTreeHandler handler = subControl as IComponentTreeHandler;

                if (handler != null)
                    handler.RootElement.ResetStyleSettings(true);

                this.ResetStylesInControlHierarchy(subControl);
            }
        }

        /// <summary>
        /// Looks up the registration by the dock's theme class name, not by the preview
        /// container's.
        /// </summary>
        public override StyleGroup GetStyleBuilderRegistration()
        {
            return this.GetStyleBuilderRegistration(dock.ThemeClassName);
        }

        /// <summary>
        /// Default metadata and the theme role come from the dock's root element rather than from
        /// the outer split container.
        /// </summary>
        protected override VsbElementMetadata GetDefaultElementMetadata()
        {
            return new VsbElementMetadata(this.dock.RootElement);
        }

        protected override string GetDefaultThemeRole()
        {
            return this.dock.RootElement.ThemeRole;
        }

        /// <summary>
        /// The getter always returns RadDock's full name. A value that is set goes to the base
        /// property but is never returned by this getter.
        /// </summary>
        public override string StyleRelatedTreeHandlerType
        {
            get
            {
                return typeof(RadDock).FullName;
            }
            set
            {
                base.StyleRelatedTreeHandlerType = value;
            }
        }

        /// <summary>
        /// Builds all child metadata from the dock field rather than the control argument. It adds
        /// eight entries, in order: three split containers, the floating window, the hidden tabs, a
        /// document strip, a tool strip and the auto-hide strip.
        /// </summary>
        protected override void RegisterChildInfos(RadSplitContainer control)
        {
            // The dock itself is passed as a RadSplitContainer, so its main splitter and panel are
            // described under this name.
            this.AddChildMetadata(CreateSplitContainerMetadata(this.dock, "MainSplitContainer(RadDock)"));
            // This is the same container that GetTreeHandlerByTypeRecursively returns for
            // "DockSplitContainer".
            this.AddChildMetadata(CreateSplitContainerMetadata(this.dock.DockWindows.ToolWindows[1].DockTabStrip.SplitContainer, "InnerSplitContainer"));
            this.AddChildMetadata(CreateSplitContainerMetadata(this.dock.MainDocumentContainer, "DocumentContainer"));
            this.AddChildMetadata(CreateFloatingWindowMetadata(dock));
            this.AddChildMetadata(CreateDockTabStripMetadata(dock));
            this.AddChildMetadata(CreateDocumentTabStripMetadata(this.dock.DockWindows.DocumentWindows[0].TabStrip as DocumentTabStrip));
            this.AddChildMetadata(CreateToolTabStripMetadata(this.dock.DockWindows.ToolWindows[1].TabStrip as ToolTabStrip, false));
            this.AddChildMetadata(CreateAutoHideTabStripMetadata(dock.AutoHidePopup.ToolStrip));

            // Document close and pin buttons are switched on only after the metadata tree has been
            // built.
            this.dock.ShowDocumentCloseButton = true;
            this.dock.ShowDocumentPinButton = true;

        }

        /// <summary>
        /// Produces a root item with three kinds of children. The first is the split container
        /// element, holding the first splitter with its fill, layout and border. The others are the
        /// split panel element and its fill and border, added as flat siblings. The container must
        /// have at least one splitter, since only Splitters[0] is described.
        /// </summary>
        private VsbElementMetadata CreateSplitContainerMetadata(RadSplitContainer container, string displayText)
        {
            VsbItemMetadata itemMetadata = new VsbItemMetadata(container.RootElement);
            itemMetadata.CanHaveChildSelector = false;
            itemMetadata.DisplayText = displayText;

            VsbItemMetadata splitContainerElement = new VsbItemMetadata(container.SplitContainerElement);
            splitContainerElement.CanHaveChildSelector = false;

            VsbItemMetadata splitter = new VsbItemMetadata(container.Splitters[0]);
            splitter.AddChildMetadata(new VsbElementMetadata(container.Splitters[0].BackgroundFill));
            splitter.AddChildMetadata(new VsbItemMetadata(container.Splitters[0].Layout));
            splitter.AddChildMetadata(new VsbElementMetadata(container.Splitters[0].Border));

            splitContainerElement.AddChildMetadata(splitter);
            itemMetadata.AddChildMetadata(splitContainerElement);

            VsbElementMetadata mainElement = new VsbElementMetadata(container.SplitPanelElement);
            mainElement.DisplayText = "MainElement";
            mainElement.CanHaveChildSelector = false;
            itemMetadata.AddChildMetadata(mainElement);

            mainElement = new VsbElementMetadata(container.SplitPanelElement.Fill);
            mainElement.DisplayText = "ContainerFill";
            mainElement.CanHaveChildSelector = false;
            itemMetadata.AddChildMetadata(mainElement);

            mainElement = new VsbElementMetadata(container.SplitPanelElement.Border);
            mainElement.DisplayText = "ContainerBorder";
            mainElement.CanHaveChildSelector = false;
            itemMetadata.AddChildMetadata(mainElement);

            return itemMetadata;
        }

        /// <summary>
        /// Describes a new FloatingWindow made for this dock, not the one shown in the preview. The
        /// title bar is added recursively and gets the system buttons as a child, and the form
        /// element metadata comes last.
        /// </summary>
        private VsbItemMetadata CreateFloatingWindowMetadata(RadDock dock)
        {
            FloatingWindow floatingWindow = new FloatingWindow(dock);
            VsbItemMetadata itemMetadata = new VsbItemMetadata(floatingWindow.RootElement);
            itemMetadata.DisplayText = "FloatingWindow";

            VsbFormElementMetadata formElementMetadata = new VsbFormElementMetadata(floatingWindow.FormElement);
            // The title-bar metadata returned here is the node the system buttons are nested
            // under.
            VsbItemMetadata titleBarMetadata = itemMetadata.AddItemInfoFromElementRecursive(floatingWindow.FormElement.TitleBar);
            titleBarMetadata.DisplayText = "FloatingWindowTitleBar";

            VsbElementMetadata systemButtons = new VsbElementMetadata(floatingWindow.FormElement.TitleBar.SystemButtons);
            systemButtons.DisplayText = "SystemButtonsLayout";
            titleBarMetadata.AddChildMetadata(systemButtons);

            itemMetadata.AddChildMetadata(formElementMetadata);
            return itemMetadata;
        }

        /// <summary>
        /// Relies on the third child of the dock's tab strips layout being an auto-hide tab strip
        /// element with at least one item. If it is not, the as-cast yields null and Items[0]
        /// fails.
        /// </summary>
        private VsbItemMetadata CreateDockTabStripMetadata(RadDock dock)
        {
            AutoHideTabStripElement hiddenTabStripElement = dock.TabStripsLayout.Children[2] as AutoHideTabStripElement;
            VsbItemMetadata itemMetadata = new VsbItemMetadata(hiddenTabStripElement);
            itemMetadata.DisplayText = "HiddenWindowsTabs";

            VsbItemMetadata pageViewItemMetadata = new VsbItemMetadata(hiddenTabStripElement.Items[0]);
            pageViewItemMetadata.DisplayText = "RadPageViewStripItem";
            itemMetadata.AddChildMetadata(pageViewItemMetadata);

            return itemMetadata;
        }

        /// <summary>
        /// Starts from the base tab strip tree, including the strip element only when autoHide is
        /// false, and adds the caption. The caption's children are read by index: 0 is the fill, 1
        /// the border and 2 the dock buttons layout. The layout's children 0 to 3 are the close,
        /// auto-hide and action menu buttons and the caption text. A different order makes the
        /// casts throw.
        /// </summary>
        private VsbItemMetadata CreateToolTabStripMetadata(ToolTabStrip toolTabStrip, bool autoHide)
        {
            VsbItemMetadata itemMetadata = this.CreateBaseTabStripMetadata(toolTabStrip, !autoHide);
            itemMetadata.DisplayText = "ToolWindow";

            ToolWindowCaptionElement captionElement = toolTabStrip.CaptionElement;
            RadElement dockButtonsLayout = captionElement.Children[2];

            // Reads the third child of the root element's first child as the main strip layout;
            // this depends on the tool strip's fixed element structure.
            VsbElementMetadata mainTabStripLayout = new VsbElementMetadata((RadElement)toolTabStrip.RootElement.Children[0].Children[2]);
            mainTabStripLayout.DisplayText = "MainTabStripLayout";
            itemMetadata.AddChildMetadata(mainTabStripLayout);

            // The caption node collects its fill, border, text, layout and three buttons, and is
            // attached to the item last.
            VsbItemMetadata captionMetadata = new VsbItemMetadata(captionElement);
            captionMetadata.DisplayText = "ToolWindowCaption";

            VsbElementMetadata captionLayout = new VsbElementMetadata(toolTabStrip.CaptionLayoutPanel);
            captionLayout.DisplayText = "CaptionLayoutPanel";
            itemMetadata.AddChildMetadata(captionLayout);

            RadButtonElement closeButtonElement = (RadButtonElement)dockButtonsLayout.Children[0];
            RadButtonElement autoHideButtonElement = (RadButtonElement)dockButtonsLayout.Children[1];
            RadDropDownButtonElement actionMenuButtonElement = (RadDropDownButtonElement)dockButtonsLayout.Children[2];

            VsbItemMetadata closeMetadata = new VsbButtonElementMetadata(closeButtonElement);
            closeMetadata.DisplayText = "Close Button";
            VsbItemMetadata autoHideButtonMetadata = new VsbButtonElementMetadata(autoHideButtonElement);
            autoHideButtonMetadata.DisplayText = "AutoHide Button";
            VsbItemMetadata actionMenuMetadata = new VsbDropDownButtonElementMetadata(actionMenuButtonElement);
            actionMenuMetadata.DisplayText = "ActionMenu Button";

            VsbElementMetadata fillMetadata = new VsbElementMetadata(captionElement.Children[0]);
            fillMetadata.DisplayText = "ToolWindowCaptionFill";
            captionMetadata.AddChildMetadata(fillMetadata);

            fillMetadata = new VsbElementMetadata(captionElement.Children[1]);
            fillMetadata.DisplayText = "ToolWindowCaptionBorder";
            captionMetadata.AddChildMetadata(fillMetadata);

            fillMetadata = new VsbElementMetadata(dockButtonsLayout.Children[3]);
            fillMetadata.DisplayText = "ToolWindowCaptionText";
            captionMetadata.AddChildMetadata(fillMetadata);

            VsbElementMetadata dockButtonsLayoutMetadata = new VsbElementMetadata(dockButtonsLayout);
            dockButtonsLayoutMetadata.DisplayText = "CaptionDockLayout";
            captionMetadata.AddChildMetadata(dockButtonsLayoutMetadata);

            captionMetadata.AddChildMetadata(closeMetadata);
            captionMetadata.AddChildMetadata(autoHideButtonMetadata);
            captionMetadata.AddChildMetadata(actionMenuMetadata);

            itemMetadata.AddChildMetadata(captionMetadata);
            return itemMetadata;
        }

        private VsbItemMetadata CreateAutoHideTabStripMetadata(AutoHideTabStrip autoHideTabStrip)
        {
            // Loads the element tree so the caption and splitter elements exist before they are
            // read.
            autoHideTabStrip.LoadElementTree();
            // Passing true keeps the tab strip element out; this in turn reaches
            // CreateBaseTabStripMetadata with includeTabStripElement false, since the flag is
            // negated there.
            VsbItemMetadata itemMetadata = this.CreateToolTabStripMetadata(autoHideTabStrip, true);
            // Replaces the "ToolWindow" text set by the base builder.
            itemMetadata.DisplayText = "AutoHideToolWindow";

            // The splitter and its background fill are added as flat siblings under the item, not
            // nested.
            VsbElementMetadata splitter = new VsbElementMetadata(autoHideTabStrip.SplitterElement);
            splitter.DisplayText = "AutoHideTabStripSplitterElement";
            itemMetadata.AddChildMetadata(splitter);

            splitter = new VsbElementMetadata(autoHideTabStrip.SplitterElement.BackgroundFill);
            splitter.DisplayText = "AutoHideTabStripSplitterFill";
            itemMetadata.AddChildMetadata(splitter);

            return itemMetadata;
        }

        /// <summary>
        /// Returns a root item with the split panel element and its fill and border. When
        /// includeTabStripElement is true it also adds a strip element holding the item container
        /// and the content area. The item container holds the first tab with its close and pin
        /// buttons, an optional new item, and a buttons panel with scroll, list and close buttons.
        /// Callers replace "ToolWindow" with their own display text.
        /// </summary>
        private VsbItemMetadata CreateBaseTabStripMetadata(DockTabStrip baseTabStrip, bool includeTabStripElement)
        {
            VsbItemMetadata itemMetadata = new VsbItemMetadata(baseTabStrip.RootElement);
            itemMetadata.DisplayText = "ToolWindow";

            VsbElementMetadata element = new VsbElementMetadata(baseTabStrip.SplitPanelElement);
            element.DisplayText = "ToolWindowElement";
            itemMetadata.AddChildMetadata(element);

            element = new VsbElementMetadata(baseTabStrip.SplitPanelElement.Fill);
            element.DisplayText = "ToolWindowFill";
            itemMetadata.AddChildMetadata(element);

            element = new VsbElementMetadata(baseTabStrip.SplitPanelElement.Border);
            element.DisplayText = "ToolWindowBorder";
            itemMetadata.AddChildMetadata(element);

            if (includeTabStripElement)
            {
                VsbItemMetadata tabStripElement = new VsbItemMetadata(baseTabStrip.TabStripElement);
                tabStripElement.DisplayText = "PageViewStripElement";

                VsbItemMetadata itemsContainer = new VsbItemMetadata(baseTabStrip.TabStripElement.ItemContainer);
                tabStripElement.AddChildMetadata(itemsContainer);
                itemsContainer.DisplayText = "StripViewItemContainer";

                // Only the first tab is described, so the strip must have at least one item.
                VsbItemMetadata tabStripItem = new VsbItemMetadata(baseTabStrip.TabStripElement.Items[0]);
                itemsContainer.AddChildMetadata(tabStripItem);

                // For example, the first document strip has its new item set to End in the
                // preview, so its metadata gets a NewItem node; a Hidden setting skips the node.
                if (baseTabStrip.TabStripElement.NewItemVisibility != StripViewNewItemVisibility.Hidden)
                {
                    VsbItemMetadata newItem = new VsbItemMetadata(baseTabStrip.TabStripElement.NewItem);
                    itemsContainer.AddChildMetadata(newItem);
                }

                VsbItemMetadata buttonsPanelMetadata = new VsbItemMetadata(baseTabStrip.TabStripElement.ItemContainer.ButtonsPanel);
                itemsContainer.AddChildMetadata(buttonsPanelMetadata);

                VsbItemMetadata scrollLeftMetadata = new VsbItemMetadata(baseTabStrip.TabStripElement.ItemContainer.ButtonsPanel.ScrollLeftButton);
                scrollLeftMetadata.DisplayText = "LeftScroll";
                buttonsPanelMetadata.AddChildMetadata(scrollLeftMetadata);

                VsbItemMetadata scrollRightMetadata = new VsbItemMetadata(baseTabStrip.TabStripElement.ItemContainer.ButtonsPanel.ScrollRightButton);
                scrollRightMetadata.DisplayText = "RightScroll";
                buttonsPanelMetadata.AddChildMetadata(scrollRightMetadata);

                VsbItemMetadata listMetadata = new VsbItemMetadata(baseTabStrip.TabStripElement.ItemContainer.ButtonsPanel.ItemListButton);
                listMetadata.DisplayText = "ItemList";
                buttonsPanelMetadata.AddChildMetadata(listMetadata);

                VsbItemMetadata buttonsCloseMetadata = new VsbItemMetadata(baseTabStrip.TabStripElement.ItemContainer.ButtonsPanel.CloseButton);
                buttonsCloseMetadata.DisplayText = "Close";
                buttonsPanelMetadata.AddChildMetadata(buttonsCloseMetadata);

                VsbItemMetadata contentArea = new VsbItemMetadata(baseTabStrip.TabStripElement.ContentArea);
                tabStripElement.AddChildMetadata(contentArea);
                contentArea.DisplayText = "RadPageViewContentAreaElement";

                // Items[0] is cast to TabStripItem to reach its close and pin buttons, which are
                // nested under the tab's metadata.
                VsbButtonElementMetadata closeButtonMetadata = new VsbButtonElementMetadata(((TabStripItem)baseTabStrip.TabStripElement.Items[0]).CloseButton);
                tabStripItem.AddChildMetadata(closeButtonMetadata);

                VsbButtonElementMetadata pinButtonMetadata = new VsbButtonElementMetadata(((TabStripItem)baseTabStrip.TabStripElement.Items[0]).PinButton);
                tabStripItem.AddChildMetadata(pinButtonMetadata);

                itemMetadata.AddChildMetadata(tabStripElement);
            }

            return itemMetadata;
        }

        /// <summary>
        /// Adds the document buttons layout to the base tree, which includes the strip element.
        /// Child 0 of the layout is taken as the close button and child 1 as the overflow
        /// drop-down. Both button entries are added as siblings of the layout rather than inside
        /// it.
        /// </summary>
        private VsbItemMetadata CreateDocumentTabStripMetadata(DocumentTabStrip documentTabStrip)
        {
            VsbItemMetadata itemMetadata = this.CreateBaseTabStripMetadata(documentTabStrip, true);
            itemMetadata.DisplayText = "DocumentWindow";

            DockLayoutPanel captionLayout = documentTabStrip.DocumentButtonsLayout;
            RadButtonElement closeButtonElement = (RadButtonElement)captionLayout.Children[0];
            RadDropDownButtonElement actionMenuButtonElement = (RadDropDownButtonElement)captionLayout.Children[1];

            VsbElementMetadata captionLayoutMetadata = new VsbElementMetadata(captionLayout);
            itemMetadata.AddChildMetadata(captionLayoutMetadata);

            VsbItemMetadata closeMetadata = new VsbButtonElementMetadata(closeButtonElement);
            closeMetadata.DisplayText = "Close Document Button";
            VsbItemMetadata actionMetadata = new VsbDropDownButtonElementMetadata(actionMenuButtonElement);
            actionMetadata.DisplayText = "Document Overflow Button";

            itemMetadata.AddChildMetadata(closeMetadata);
            itemMetadata.AddChildMetadata(actionMetadata);

            return itemMetadata;
        }

        /// <summary>
        /// Resolves three names to controls this class owns: the auto-hide popup strip, the
        /// embedded floating window and the inner tool-window split container. Any other name falls
        /// through to the base lookup.
        /// </summary>
        public override Control GetTreeHandlerByTypeRecursively(string typeName)
        {
            if (typeName == typeof(AutoHideTabStrip).FullName)
            {
                return this.dock.AutoHidePopup.ToolStrip;
            }

            if (typeName == typeof(FloatingWindow).FullName)
            {
                return this.floatingWindow;
            }

            if (typeName == "DockSplitContainer")
            {
                return this.dock.DockWindows.ToolWindows[1].DockTabStrip.SplitContainer;
            }

            return base.GetTreeHandlerByTypeRecursively(typeName);
        }
        #endregion
    }
}
