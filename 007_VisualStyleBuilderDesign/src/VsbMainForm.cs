/*
 * Builds and runs the main window of the style builder. The window has a docking layout that holds
 * a tree of control metadata, an element grid whose expandable rows host property grids, the
 * design and preview documents, and menus created from the application's command manager. UI
 * events are forwarded to VSBApplication as numbered messages or commands, and the form also
 * listens for a fixed set of message ids, which it uses to refresh property grids, the Actions
 * menu and the auto-recovery timer. At startup the constructor builds the tree, menus, grid and
 * timer. OnLoad then opens any file that was given, and OnShown selects the first tree node and
 * runs recovery. On exit, OnClosing asks to save and OnClosed clears the recovery data and
 * unregisters the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Keys = System.Windows.Forms.Keys;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// The form registers itself with VSBApplication as an IVsbMessageListener, so ProcessMessage
    /// runs on every message dispatched with one of the ids registered in the constructor,
    /// including the messages this form dispatches itself.
    /// </summary>
    public class VsbMainForm : RadForm, IVsbMessageListener
    {
        #region Fields

        /// <summary>
        /// Hosted in previewWindow. ActivePreview returns it while that document is active, and it
        /// is refreshed when that window is about to become active.
        /// </summary>
        private PreviewContainer preview;
        /// <summary>
        /// Hosted in designWindow. vsbMainDock_ActiveWindowChanging stores it in a PreviewContainer
        /// variable, so it must stay usable as a PreviewContainer.
        /// </summary>
        private DesignView designView;
        private RadMenuItem actionsMenuItem;
        /// <summary>
        /// Set from outside before the form loads, or by OnDragDrop just before a package is
        /// opened. OnLoad only tries to open a file when this is non-empty, and OnClosed sets it
        /// back to an empty string.
        /// </summary>
        private string fileNameToOpen;
        /// <summary>
        /// Holds the eight Ctrl+R chord shortcuts that InitShortcuts adds.
        /// </summary>
        private VSBShortcutProvider shortcutProvider;
        /// <summary>
        /// Created with the designer container, so Dispose releases it along with the other
        /// components. Each Tick may save recovery data.
        /// </summary>
        private System.Windows.Forms.Timer autoRecoverDataTimer;
        /// <summary>
        /// The control whose actions were last put into the Actions menu. ProcessMetadataActions
        /// compares against it by reference, so the menu is not rebuilt while the selection stays
        /// within the same control.
        /// </summary>
        private VsbControlMetadata previousControlMetadata;
        /// <summary>
        /// Remembers each metadata object that already has its default actions appended.
        /// HashSet.Add returns false on a repeat, so a reloaded tree does not append the same
        /// defaults twice.
        /// </summary>
        private readonly HashSet<VsbItemMetadata> metadataWithDefaultActions = new HashSet<VsbItemMetadata>();

        /// <summary>
        /// Designer container. InitializeComponent creates it, the auto-recovery timer joins it,
        /// and Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadTreeView controlStructureTreeView;
        private Telerik.WinControls.UI.Docking.RadDock vsbMainDock;
        private Telerik.WinControls.UI.Docking.ToolWindow controlStructureToolWindow;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private Telerik.WinControls.UI.Docking.ToolWindow elementsToolWindow;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip7;
        private Telerik.WinControls.UI.Docking.ToolWindow elementStatesToolWindow;
        private Telerik.WinControls.UI.Docking.ToolWindow repositoryToolWindow;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip1;
        private RepositoryUI repositoryUI;
        private ItemStatesUI itemStatesUI;
        private Telerik.WinControls.UI.Docking.DocumentWindow designWindow;
        private Telerik.WinControls.UI.Docking.DocumentTabStrip documentTabStrip1;
        private Telerik.WinControls.UI.Docking.DocumentWindow previewWindow;
        private Telerik.WinControls.UI.RadMenu vsbMainMenu;
        private Telerik.WinControls.UI.RadGridView gridElementsList;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer3;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip3;
        private Telerik.WinControls.UI.RadSplitContainer radSplitContainer2;
        private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip2;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The order of steps matters. The designer controls must exist before the tree, menus and
        /// grid are filled, and the message listeners are registered before the timer and the dock
        /// handlers are wired.
        /// </summary>
        public VsbMainForm()
        {
            // Every later statement uses controls created here, so this call has to come first.
            this.InitializeComponent();

            this.AllowDrop = true;
            this.Icon = VisualStyleBuilder.Design.Properties.Resources.VsbMainIcon;

            this.StartPosition = FormStartPosition.CenterScreen;

            // Clearing only the Floating flag keeps the design and preview documents inside the
            // dock. DragDropService_Starting also cancels drags that start on these two windows.
            this.designWindow.AllowedDockState = this.designWindow.AllowedDockState & ~AllowedDockState.Floating;
            this.previewWindow.AllowedDockState = this.previewWindow.AllowedDockState & ~AllowedDockState.Floating;

            // The two views are built in code rather than by the designer. Setting Parent with
            // DockStyle.Fill makes each view fill its document window.
            this.preview = new PreviewContainer();
            this.preview.Dock = DockStyle.Fill;
            this.preview.Parent = this.previewWindow;

            this.designView = new DesignView();
            this.designView.Dock = DockStyle.Fill;
            this.designView.Parent = this.designWindow;

            this.controlStructureTreeView.ItemHeight = 25;
            this.controlStructureTreeView.NodeMouseUp += this.controlStructureTreeView_NodeMouseUp;
            this.controlStructureTreeView.SelectedNodeChanging += this.controlStructureTreeView_SelectedNodeChanging;
            // Fills the tree from the view model's control metadata. Nothing is selected yet;
            // OnShown selects the first node once the form is visible.
            this.LoadMetadataTreeView(this.controlStructureTreeView.Nodes, VSBApplication.Instance.ViewModel.ControlMetadata);

            // These ids are exactly the ones ProcessMessage handles. An id added to its switch but
            // not registered here would never reach this form.
            VSBApplication.Instance.AddMessageListener(5, this);
            VSBApplication.Instance.AddMessageListener(1, this);
            VSBApplication.Instance.AddMessageListener(2, this);
            VSBApplication.Instance.AddMessageListener(0, this);
            VSBApplication.Instance.AddMessageListener(9, this);
            VSBApplication.Instance.AddMessageListener(10, this);
            VSBApplication.Instance.AddMessageListener(11, this);
            VSBApplication.Instance.AddMessageListener(13, this);
            VSBApplication.Instance.AddMessageListener(17, this);
            VSBApplication.Instance.AddMessageListener(18, this);
            VSBApplication.Instance.AddMessageListener(19, this);
            VSBApplication.Instance.AddMessageListener(20, this);
            VSBApplication.Instance.AddMessageListener(21, this);
            VSBApplication.Instance.AddMessageListener(22, this);
            VSBApplication.Instance.AddMessageListener(23, this);
            VSBApplication.Instance.AddMessageListener(24, this);
            VSBApplication.Instance.AddMessageListener(25, this);
            VSBApplication.Instance.AddMessageListener(28, this);

            // The View menu lists the tool windows of vsbMainDock, so the menus are built only
            // after InitializeComponent has created the dock.
            this.InitMenuItems();
            this.InitGridElementList();
            this.InitShortcuts();

            // The interval comes from settings in every case, but the timer starts only if
            // auto-recovery is enabled. Message 28 can start or stop it later.
            this.autoRecoverDataTimer = new System.Windows.Forms.Timer(this.components);
            this.autoRecoverDataTimer.Interval = VSBApplication.Instance.Settings.SaveAutoRecoveryDataInterval;
            this.autoRecoverDataTimer.Tick += this.autoRecoverDataTimer_Tick;
            if (VSBApplication.Instance.Settings.SaveAutoRecoveryData)
                this.StartAutoRecovery();

            // ActiveWindowChanging refreshes the view about to be shown. The DragDropService
            // handler keeps the two documents from being dragged out.
            this.vsbMainDock.ActiveWindowChanging += this.vsbMainDock_ActiveWindowChanging;
            this.vsbMainDock.GetService<DragDropService>().Starting += this.DragDropService_Starting;

            StylesheetHelper.Instance.RegisterSpecialVSBTheme(VSBApplication.Instance);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// OnLoad reads this value to decide whether to open a file at startup.
        /// </summary>
        public string FileNameToOpen
        {
            get { return this.fileNameToOpen; }
            set { this.fileNameToOpen = value; }
        }

        /// <summary>
        /// Compares the dock's active document by reference. It returns the design or preview
        /// control, or null when any other document or no document is active.
        /// </summary>
        public IPreviewControl ActivePreview
        {
            get
            {
                var item = this.vsbMainDock.DocumentManager.ActiveDocument;
                if (item == this.previewWindow)
                {
                    return this.preview;
                }
                else if (item == this.designWindow)
                {
                    return this.designView;
                }
                else
                {
                    return null;
                }
            }
        }

        public IPreviewControl DesignView
        {
            get
            {
                return this.designView;
            }
        }

        public IPreviewControl PreviewView
        {
            get
            {
                return this.preview;
            }
        }

        /// <summary>
        /// Uses the same reference test as ActivePreview but returns the enum value, with
        /// NotAvailable standing for the null case.
        /// </summary>
        public ActiveDocumentView ActiveDocumentView
        {
            get
            {
                return this.DetermineActiveDocumentView();
            }
        }

        public RepositoryUI RepositoryView
        {
            get
            {
                return this.repositoryUI;
            }
        }

        public ItemStatesUI ItemStatesView
        {
            get
            {
                return this.itemStatesUI;
            }
        }

        public RadGridView ElementMetadataGrid
        {
            get
            {
                return this.gridElementsList;
            }
        }

        public RadDock MainDock
        {
            get
            {
                return this.vsbMainDock;
            }
        }

        #endregion

        /// <summary>
        /// Builds a two-level grid. Each master row in the ElementList table (ID, DisplayText,
        /// Content) relates to one row in the AdvancedView table through ID to ParentID. When a row
        /// is expanded, its detail cell becomes a property grid, which
        /// gridElementsList_ChildViewExpanded fills. BuildElementList later refills both tables.
        /// </summary>
        private void InitGridElementList()
        {
            // BeginUpdate and EndUpdate(true) batch the schema and template changes, so the grid
            // lays itself out once at the end.
            this.gridElementsList.BeginUpdate();

            this.gridElementsList.GridBehavior = new GridElementsListBehavior();
            this.gridElementsList.MasterTemplate.AllowCellContextMenu = false;

            this.gridElementsList.CreateCell += this.gridElementList_CreateCell;
            this.gridElementsList.ChildViewExpanded += this.gridElementsList_ChildViewExpanded;
            this.gridElementsList.CurrentRowChanged += this.gridElementList_CurrentRowChanged;
            this.gridElementsList.TableElement.RowHeight = 35;
            this.gridElementsList.MasterTemplate.AllowDeleteRow = false;

            // Column order is relied on elsewhere. BuildElementList adds rows by position, and
            // gridElementsList_ChildViewExpanded reads the metadata as Row[2].
            var dataTable = new DataTable("ElementList");
            var dataTableDetails = new DataTable("AdvancedView");

            dataTable.Columns.Add("ID", typeof(int));
            dataTable.Columns.Add("DisplayText", typeof(string));
            dataTable.Columns.Add("Content", typeof(VsbElementMetadata));

            dataTableDetails.Columns.Add("ParentID", typeof(int));
            dataTableDetails.Columns.Add("ElementInfo", typeof(VsbElementMetadata));

            this.gridElementsList.MasterTemplate.AllowAddNewRow = false;
            this.gridElementsList.MasterTemplate.AllowEditRow = false;
            this.gridElementsList.MasterTemplate.AllowCellContextMenu = false;

            // The child template is bound to the details table. The relation below decides which
            // detail rows appear under each master row.
            GridViewTemplate tableDetails = new GridViewTemplate();
            tableDetails.DataSource = dataTableDetails;
            this.gridElementsList.MasterTemplate.Templates.Add(tableDetails);

            // Matches a master row's ID to detail rows with the same ParentID. Because
            // BuildElementList gives each element a unique ID, each master row gets exactly one
            // detail row.
            GridViewRelation relation = new GridViewRelation(this.gridElementsList.MasterTemplate, tableDetails);
            relation.ParentColumnNames.Add("ID");
            relation.ChildColumnNames.Add("ParentID");
            this.gridElementsList.Relations.Add(relation);

            this.gridElementsList.DataSource = dataTable;

            // Hides ID (index 0) and Content (index 2), so DisplayText is the only bound column
            // shown. A FilterDropDownListColumn is then appended after the bound columns.
            this.gridElementsList.MasterTemplate.Columns[0].IsVisible = false;
            this.gridElementsList.MasterTemplate.Columns[2].IsVisible = false;
            this.gridElementsList.MasterTemplate.Columns.Add(new FilterDropDownListColumn());

            tableDetails.AllowAddNewRow = false;
            tableDetails.AllowCellContextMenu = false;
            tableDetails.ShowColumnHeaders = false;
            tableDetails.ShowRowHeaderColumn = false;
            tableDetails.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // Hides ParentID, leaving only the ElementInfo column in the detail template, and that
            // column fills the width.
            tableDetails.Columns[0].IsVisible = false;

            this.gridElementsList.EndUpdate(true);
        }

        /// <summary>
        /// Creates the six top-level menus, then asks CommandManager for each listed command's UI
        /// item. Each item goes to the menu whose list contains it, and separators are then
        /// inserted at fixed positions.
        /// </summary>
        private void InitMenuItems()
        {
            var fileMenuItem = new RadMenuItem("&File");
            fileMenuItem.DropDownOpening += this.file_DropDownOpening;
            var editMenuItem = new RadMenuItem("&Edit");
            editMenuItem.DropDownOpening += this.edit_DropDownOpening;
            var viewMenuItem = new RadMenuItem("&View");
            var toolsMenuItem = new RadMenuItem("&Tools");
            // Kept in a field because BuildMetadataActionsItem refills this menu each time the
            // selected control changes.
            this.actionsMenuItem = new RadMenuItem("&Actions");
            this.actionsMenuItem.DropDownOpening += this.OnActionsMenuItem_DropDownOpening;
            var helpMenuItem = new RadMenuItem("&Help");

            this.vsbMainMenu.BeginInit();
            this.vsbMainMenu.Items.Add(fileMenuItem);
            this.vsbMainMenu.Items.Add(editMenuItem);
            this.vsbMainMenu.Items.Add(viewMenuItem);
            this.vsbMainMenu.Items.Add(toolsMenuItem);
            this.vsbMainMenu.Items.Add(this.actionsMenuItem);
            this.vsbMainMenu.Items.Add(helpMenuItem);
            this.vsbMainMenu.EndInit();

            this.PopulateViewItems(viewMenuItem);

            // These lists decide where each command lands. allCommands joins them in the order
            // tools, edit, file, help. Each menu still receives its own items in its list's order,
            // because items are only appended.
            var toolsMenuCommands = new List<CommandID>();
            toolsMenuCommands.AddRange(new CommandID[]
                                           {
                                               CommandID.EditSettings,
                                               CommandID.PreviewInThemeViewer,
                                               CommandID.ShowSpy,
                                               CommandID.BlendColor,
                                               CommandID.BlendMaterialTheme,
                                               CommandID.BlendFluentTheme,
                                               CommandID.BlendFluentDarkTheme,
                                               CommandID.BlendCrystalTheme,
                                               CommandID.BlendCrystalDarkTheme,
                                               CommandID.BlendOffice2019LightTheme,
                                               CommandID.BlendOffice2019GrayTheme,
                                               CommandID.BlendOffice2019DarkTheme,
                                               CommandID.BlendVisualStudio2022LightTheme,
                                               CommandID.BlendWindows11Theme,
                                               CommandID.BlendWindows11DarkTheme,
                                               CommandID.BlendWindows11CompactTheme,
                                               CommandID.BlendWindows11CompactDarkTheme
                                           });

            var editCommands = new List<CommandID>();
            editCommands.AddRange(new CommandID[]
                                      {
                                          CommandID.Undo,
                                          CommandID.Redo,
                                          CommandID.CenterControl,
                                          CommandID.ClearRepository,
                                          CommandID.ClearControlsStyles
                                      });

            var fileMenuCommands = new List<CommandID>();
            fileMenuCommands.AddRange(new CommandID[]
                                          {
                                              CommandID.Open,
                                              CommandID.OpenDirectory,
                                              CommandID.OpenPackage,
                                              CommandID.Unload,
                                              CommandID.Save,
                                              CommandID.SaveAs,
                                              CommandID.ExportPackages,
                                              CommandID.ExportPackagesToXml,
                                              CommandID.ExportXmlToPackages,
                                              CommandID.RecentFiles,
                                              CommandID.RecentDirectories,
                                              CommandID.RecentPackages,
                                              CommandID.Exit
                                          });

            var helpMenuCommands = new List<CommandID>();
            helpMenuCommands.AddRange(new CommandID[]
                                          {
                                              CommandID.OnlineDocumentation, 
                                              CommandID.About
                                          });

            var allCommands = new List<CommandID>(toolsMenuCommands);
            allCommands.AddRange(editCommands);
            allCommands.AddRange(fileMenuCommands);
            allCommands.AddRange(helpMenuCommands);

            // Each command builds its own RadMenuItem through CreateUI, so the item's type and its
            // CommandID come from the command itself.
            foreach (var commandId in allCommands)
            {
                var command = VSBApplication.Instance.CommandManager.GetCommand(commandId);
                var menuItem = command.CreateUI<RadMenuItem>();

                // Unload asks about unsaved changes only when its context is true.
                if (commandId == CommandID.Unload)
                    menuItem.Tag = true;

                // The first list that contains the id wins. No id appears in two lists, so each
                // item is placed exactly once.
                if (fileMenuCommands.Contains(commandId))
                {
                    fileMenuItem.Items.Add(menuItem);

                    // The two XML export items are shown only when IsInternalUser is true.
                    // Collapsed items stay in Items, so the separator positions below do not
                    // change.
                    if (commandId == CommandID.ExportPackagesToXml || commandId == CommandID.ExportXmlToPackages)
                        menuItem.Visibility = IsInternalUser() ? Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Collapsed;
                }
                else if (editCommands.Contains(commandId))
                {
                    editMenuItem.Items.Add(menuItem);
                }
                else if (toolsMenuCommands.Contains(commandId))
                {
                    toolsMenuItem.Items.Add(menuItem);
                }
                else if (helpMenuCommands.Contains(commandId))
                {
                    helpMenuItem.Items.Add(menuItem);
                }
            }

            // Insert separators
            fileMenuItem.Items.Insert(3, new RadMenuSeparatorItem());
            // Each index counts the separators inserted before it. The 13 file items start as Open
            // through Exit at 0 to 12. After the separators at 3 and 5, Save sits at 6, so 8 lands
            // before ExportPackages, 12 before RecentFiles and 16 before Exit.
            // file_DropDownOpening relies on index 16 being that last separator.
            fileMenuItem.Items.Insert(5, new RadMenuSeparatorItem());
            fileMenuItem.Items.Insert(8, new RadMenuSeparatorItem());
            fileMenuItem.Items.Insert(12, new RadMenuSeparatorItem());
            fileMenuItem.Items.Insert(16, new RadMenuSeparatorItem());

            // The edit items start as Undo, Redo, CenterControl, ClearRepository,
            // ClearControlsStyles. Index 2 splits Undo and Redo from CenterControl, and index 4
            // then falls between CenterControl and ClearRepository.
            editMenuItem.Items.Insert(2, new RadMenuSeparatorItem());
            editMenuItem.Items.Insert(4, new RadMenuSeparatorItem());

            // Separates EditSettings, the first tools item, from the rest of the Tools menu.
            toolsMenuItem.Items.Insert(1, new RadMenuSeparatorItem());
        }

        /// <summary>
        /// Returns true only when the variable is exactly "1". An unset variable yields null, which
        /// compares unequal, and the ordinal comparison does not depend on culture.
        /// </summary>
        private static bool IsInternalUser()
        {
            return string.Equals(
                Environment.GetEnvironmentVariable("TELERIK_TELEMETRY_INTERNAL"),
                "1",
                StringComparison.Ordinal);
        }

        /// <summary>
        /// Each shortcut is a two-step chord: Ctrl+R followed by one of A, B, G, I, L, M, S or T.
        /// </summary>
        private void InitShortcuts()
        {
            this.shortcutProvider = new VSBShortcutProvider();
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.A));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.B));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.G));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.I));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.L));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.M));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.S));
            this.shortcutProvider.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.R, Keys.T));
        }

        /// <summary>
        /// Builds the View menu in this order: ChangeTheme, a separator, one item per tool window,
        /// a separator, Preview and Design, a separator, then ResetLayout. Each item's Tag holds
        /// the window, document or dock it refers to, which OnViewMenuItem_DropDownOpening uses to
        /// set check marks.
        /// </summary>
        private void PopulateViewItems(RadMenuItem view)
        {
            var changeTheme = VSBApplication.Instance.CommandManager.GetCommand(CommandID.ChangeTheme).CreateUI<RadMenuItem>();
            view.Items.Add(changeTheme);
            view.Items.Add(new RadMenuSeparatorItem());
            view.DropDownOpening += this.OnViewMenuItem_DropDownOpening;

            // DockWindows also contains the document windows. The ToolWindow cast skips them,
            // since they get their own items below.
            foreach (var dockWindow in this.vsbMainDock.DockWindows)
            {
                var toolWindow = dockWindow as ToolWindow;

                if (toolWindow == null)
                    continue;

                var menuItem = new RadMenuItem(toolWindow.Text);
                menuItem.Tag = toolWindow;
                // The initial check is only a default. OnViewMenuItem_DropDownOpening recomputes
                // it each time the menu opens.
                menuItem.IsChecked = true;
                menuItem.Click += this.OnDockWindowMenuItem_Clicked;
                view.Items.Add(menuItem);
            }
            
            view.Items.Add(new RadMenuSeparatorItem());
            var previewMenuItem = new RadMenuItem("Preview");
            previewMenuItem.Click += this.previewMenuItem_Click;
            // GetDocument matches the document text "Preview". If nothing matches, the Tag is null
            // and the opening handler leaves this item's check unchanged.
            previewMenuItem.Tag = this.GetDocument("Preview");
            view.Items.Add(previewMenuItem);

            var designMenuItem = new RadMenuItem("Design");
            designMenuItem.Click += this.designMenuItem_Click;
            designMenuItem.Tag = this.GetDocument("Design");
            view.Items.Add(designMenuItem);

            view.Items.Add(new RadMenuSeparatorItem());
            var resetLayoutMenuItem = VSBApplication.Instance.CommandManager.GetCommand(CommandID.ResetLayout).CreateUI<RadMenuItem>();
            // ResetLayout receives the dock as its Tag. RadDock is not a DockWindow, so the
            // opening handler does not change this item's check.
            resetLayoutMenuItem.Tag = this.vsbMainDock;
            view.Items.Add(resetLayoutMenuItem);
        }

        /// <summary>
        /// Selects the document by its text rather than by the item's Tag. Every document titled
        /// "Preview" is selected in turn.
        /// </summary>
        private void previewMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var row in vsbMainDock.DocumentManager.DocumentArray)
            {
                if (row.Text == "Preview")
                {
                    row.Select();
                }
            }
        }

        /// <summary>
        /// Works like previewMenuItem_Click, but for documents titled "Design".
        /// </summary>
        private void designMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var row in vsbMainDock.DocumentManager.DocumentArray)
            {
                if (row.Text == "Design")
                {
                    row.Select();
                }
            }
        }

        private void OnUseReflectionItem_Clicked(object sender, EventArgs e)
        {
            VsbSettings settings = VSBApplication.Instance.Settings;
            settings.UseReflectionOnPreviewImages = !settings.UseReflectionOnPreviewImages;
        }

        /// <summary>
        /// Refreshes the check marks each time the menu opens. A document item is checked only if
        /// it is the active document, a tool window item is checked unless the window is hidden,
        /// and the item named UseReflectionOnPreviewImages follows its setting. Separators fail the
        /// RadMenuItem cast and are skipped.
        /// </summary>
        private void OnViewMenuItem_DropDownOpening(object sender, CancelEventArgs e)
        {
            foreach (var item in (sender as RadMenuItem).Items)
            {
                var menuItem = item as RadMenuItem;

                if (menuItem != null)
                {
                    var dockWindow = menuItem.Tag as DockWindow;

                    // The document test must come first. Documents are DockWindows too, and the
                    // DockState branch would otherwise check them whenever they are not hidden.
                    if (this.IsDocumentWindow(dockWindow))
                    {
                        menuItem.IsChecked = this.vsbMainDock.DocumentManager.ActiveDocument == dockWindow;
                    }
                    else if (dockWindow != null)
                    {
                        menuItem.IsChecked = dockWindow.DockState != DockState.Hidden;
                    }
                    else if (menuItem.Name == "UseReflectionOnPreviewImages")
                    {
                        menuItem.IsChecked = VSBApplication.Instance.Settings.UseReflectionOnPreviewImages;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first document whose Text equals name (case-sensitive), or null if none
        /// does.
        /// </summary>
        private DockWindow GetDocument(string name)
        {
            foreach (var document in this.vsbMainDock.DocumentManager.DocumentArray)
                if (document.Text == name)
                    return document;

            return null;
        }


        /// <summary>
        /// Tests by reference, so only the actual window objects held by the document manager
        /// count.
        /// </summary>
        private bool IsDocumentWindow(DockWindow window)
        {
            foreach (var document in this.vsbMainDock.DocumentManager.DocumentArray)
                if (document == window)
                    return true;

            return false;
        }

        /// <summary>
        /// Toggles the tool window stored in the item's Tag: a hidden window is displayed and any
        /// other is closed. The check mark is corrected the next time the View menu opens.
        /// </summary>
        private void OnDockWindowMenuItem_Clicked(object sender, EventArgs e)
        {
            var menuItem = sender as RadMenuItem;
            var toolWindow = menuItem.Tag as ToolWindow;

            if (toolWindow.DockState == DockState.Hidden)
            {
                this.vsbMainDock.DisplayWindow(toolWindow);
            }
            else
            {
                this.vsbMainDock.CloseWindow(toolWindow);
            }
        }

        /// <summary>
        /// Recursively replaces the nodes with one node per visible metadata item. An invisible
        /// item is skipped together with its whole subtree. Each loaded item gets the default
        /// action list for its kind appended the first time it is loaded, and each node's Tag
        /// holds its metadata for later lookups.
        /// </summary>
        private void LoadMetadataTreeView(RadTreeNodeCollection nodes, IEnumerable<VsbItemMetadata> metadataCollection)
        {
            nodes.Clear();

            foreach (var metadata in metadataCollection)
            {
                if (!metadata.IsVisible)
                    continue;

                var newNode = new RadTreeNode(metadata.DisplayText);
                // This is true only the first time a given metadata object passes through here.
                // RebuildTreeViewForControlMetadata can reload the same objects without appending
                // the defaults again.
                var addDefaultActions = this.metadataWithDefaultActions.Add(metadata);

                // Child control metadata gets the control defaults even when its MetadataType is
                // not Control. Any type other than Control or Item falls to the element defaults.
                if (metadata.MetadataType == VsbMetadataType.Control || metadata.IsChildControlMetadata)
                {
                    if (addDefaultActions)
                        metadata.Actions.AddRange(VSBApplication.Instance.defaultControlMetadataActions);

                    var cmeta = metadata as VsbControlMetadata;

                    if (cmeta != null)
                        newNode.Image = cmeta.MetadataImage;
                }
                else if (metadata.MetadataType == VsbMetadataType.Item)
                {
                    if (addDefaultActions)
                        metadata.Actions.AddRange(VSBApplication.Instance.defaultItemMetadataActions);
                }
                else 
                {
                    if (addDefaultActions)
                        metadata.Actions.AddRange(VSBApplication.Instance.defaultElementMetadataActions);
                }

                // The Tag links the node back to its metadata. NodeMouseUp and SelectedNodeChanged
                // read it.
                newNode.Tag = metadata;

                // The subtree is filled before the node is attached to its parent collection, so
                // the whole branch is added in one step.
                this.LoadMetadataTreeView(newNode.Nodes, metadata.ChildItemInfos);

                nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Dispatches message 31 first and then opens any startup file. base.OnLoad runs last, so
        /// Load event handlers see the theme that was just opened.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            var changeListenerMessage = new VsbMessage(31, data: null, sender: this);
            VSBApplication.Instance.DispatchMessage(changeListenerMessage);

            if (!string.IsNullOrEmpty(this.FileNameToOpen))
            {
                // A theme XML file opens as one; anything else is taken for a package.
                bool isXml = string.Equals(Path.GetExtension(this.FileNameToOpen), ".xml", StringComparison.OrdinalIgnoreCase);
                // The extension test ignores case, so "THEME.XML" opens as XML. Both commands
                // receive FileFromCommandLine as their argument.
                VSBApplication.Instance.CommandManager.ExecuteCommand(isXml ? CommandID.OpenXmlFromFile : CommandID.OpenPackageFromFile, ThemeLoadMode.FileFromCommandLine);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Runs after the form has closed, which happens only if OnClosing did not cancel the
        /// close.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // execute this command to clear the last auto recovery data
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.ClearAutoRecoveryData);

            // Dispatches message 30 before RemoveListener, so listeners receive it while this form
            // is still registered.
            var listenerRemoved = new VsbMessage(30, data: null, sender: this);
            VSBApplication.Instance.DispatchMessage(listenerRemoved);
            this.FileNameToOpen = string.Empty;

            if (VSBApplication.Instance != null)
            {
                VSBApplication.Instance.RemoveListener();
            }
        }

        /// <summary>
        /// Only command items are affected, and their Enabled state follows CanExecute with the
        /// item's Tag as the argument. That Tag is true for Unload. Other items, or items whose
        /// command is not found, are left unchanged.
        /// </summary>
        private void ToggleMenuItem(RadItem item)
        {
            var menuItem = item as RadMenuCommandItem;
            if (menuItem == null)
            {
                return;
            }

            var command = VSBApplication.Instance.CommandManager.GetCommand(menuItem.CommandID);
            if (command != null)
            {
                menuItem.Enabled = command.CanExecute(menuItem.Tag);
            }
        }

        /// <summary>
        /// Clears both tables and refills them from the item's child elements. IDs start at 1. For
        /// example, three elements give master rows 1, 2 and 3, each with one matching detail row.
        /// An item with no child elements leaves the grid empty.
        /// </summary>
        private void BuildElementList(VsbItemMetadata itemMetadata)
        {
            this.gridElementsList.BeginUpdate();

            var dataTable = this.gridElementsList.MasterTemplate.DataSource as DataTable;
            var dataTableDetails = this.gridElementsList.Templates[0].DataSource as DataTable;

            dataTable.Clear();
            dataTableDetails.Clear();

            var id = 0;
            foreach (var element in itemMetadata.ChildElementInfos)
            {
                // Pre-increment makes the first ID 1. The detail row reuses that same id, which
                // keeps the ID-to-ParentID relation one to one.
                dataTable.Rows.Add(++id, element.DisplayText, element);
                dataTableDetails.Rows.Add(id, element);
            }

            this.gridElementsList.EndUpdate(notify: true);
        }

        /// <summary>
        /// Only rows currently realized in the table element are visited. An expanded detail row
        /// that holds a property grid has its table refreshed with a DataChange update, and rows
        /// that are scrolled out or collapsed are not touched.
        /// </summary>
        public virtual void InvalidateVisiblePropertyGridCells()
        {
            foreach (GridRowElement row in this.gridElementsList.TableElement.VisualRows)
            {
                GridDetailViewRowElement detailsViewRow = row as GridDetailViewRowElement;
                if (detailsViewRow != null)
                {
                    PropertyGridCellElement cell = detailsViewRow.ContentCell as PropertyGridCellElement;
                    if (cell != null)
                    {
                        cell.PropertyGrid.PropertyTableElement.Update(PropertyGridTableElement.UpdateActions.DataChange);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the whole menu tree depth-first and applies action to each item that matches
        /// predicate. Children are searched whether or not their parent matched.
        /// </summary>
        private void PerformActionOnMenuItems(RadItemCollection items, Action<RadItem> action, Predicate<RadMenuItemBase> predicate)
        {
            foreach (RadMenuItemBase item in items)
            {
                if (predicate(item))
                {
                    action(item);
                }

                PerformActionOnMenuItems(item.Items, action, predicate);
            }
        }

        /// <summary>
        /// Uses the same reference comparisons as ActivePreview, but returns an enum value.
        /// </summary>
        private ActiveDocumentView DetermineActiveDocumentView()
        {
            var activeDocument = this.vsbMainDock.DocumentManager.ActiveDocument;

            if (activeDocument == this.previewWindow)
            {
                return ActiveDocumentView.Preview;
            }

            else if (activeDocument == this.designWindow)
            {
                return ActiveDocumentView.Design;
            }

            return ActiveDocumentView.NotAvailable;
        }

        /// <summary>
        /// If the timer is already running with an interval that differs from the settings, only
        /// the interval is updated and the timer keeps running. For example, a timer at 60000 ms
        /// becomes 120000 ms once the setting changes. Otherwise the interval is set and the timer
        /// is started.
        /// </summary>
        public void StartAutoRecovery()
        {
            if (this.autoRecoverDataTimer.Enabled && this.autoRecoverDataTimer.Interval != VSBApplication.Instance.Settings.SaveAutoRecoveryDataInterval)
            {
                // the user may have changed the interval run time, so we need to update the timer object with the new value
                this.autoRecoverDataTimer.Interval = VSBApplication.Instance.Settings.SaveAutoRecoveryDataInterval;
                return;
            }

            this.autoRecoverDataTimer.Interval = VSBApplication.Instance.Settings.SaveAutoRecoveryDataInterval;
            this.autoRecoverDataTimer.Start();
        }

        /// <summary>
        /// Stops the timer only when it is running; calling this again afterwards does nothing.
        /// </summary>
        public void StopAutoRecovery()
        {
            if (this.autoRecoverDataTimer.Enabled)
                this.autoRecoverDataTimer.Stop();
        }

        #region Form methods

        /// <summary>
        /// Starts with no drop effect and allows Copy only when exactly one file is dragged and its
        /// extension, lower-cased, is ".tssp". Several files, or any other extension, leave the
        /// drop refused.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = DragDropEffects.None;

            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return;

            var files = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (files.Length != 1)
                return;

            if (Path.GetExtension(files[0]).ToLower() == ".tssp")
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Repeats the checks from OnDragEnter, then asks whether to save. If PromptSave can run
        /// and returns false, the drop is abandoned. Otherwise the path becomes FileNameToOpen and
        /// the package is opened.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return;

            var files = (string[])e.Data.GetData(DataFormats.FileDrop);

            if (files.Length != 1)
                return;

            var file = files[0];

            if (Path.GetExtension(file).ToLower() != ".tssp")
                return;

            var promptCommand = VSBApplication.Instance.CommandManager.GetCommand(CommandID.PromptSave);

            if (promptCommand.CanExecute(null))
            {
                if (promptCommand.Execute(null) == false)
                    return;
            }

            this.FileNameToOpen = file;
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.OpenPackageFromFile, ThemeLoadMode.FileFromCommandLine);
        }

        /// <summary>
        /// Selecting the first node raises the tree's selection events, which fills the element
        /// grid and the Actions menu. The recovery command runs after that.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (this.controlStructureTreeView.Nodes.Count > 0)
            {
                this.controlStructureTreeView.Nodes[0].Selected = true;
            }

            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.RecoverAutoRecoveryData);
        }

        /// <summary>
        /// If PromptSave can run, its result decides whether the close continues: false cancels it.
        /// When PromptSave cannot run, the form closes without asking.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            var promptCommand = VSBApplication.Instance.CommandManager.GetCommand(CommandID.PromptSave);

            if (promptCommand.CanExecute(null))
            {
                e.Cancel = !promptCommand.Execute(null);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The cancelable event args are sent as the message data, so a listener can stop the
        /// selection from changing. This form also receives id 1 itself and collapses the expanded
        /// grid rows.
        /// </summary>
        private void controlStructureTreeView_SelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            var message = new VsbMessage(1, data: e, sender: this);
            VSBApplication.Instance.DispatchMessage(message);
        }

        /// <summary>
        /// Dispatches 2 with the node's metadata, then rebuilds the element list from ViewSelection
        /// as it stands after that dispatch. When no grid row is current and an item is selected,
        /// the repository options are filtered for that item, and finally 6 is sent with the grid.
        /// </summary>
        private void controlStructureTreeView_SelectedNodeChanged(object sender,
            RadTreeViewEventArgs e)
        {
            VSBApplication.Instance.DispatchMessage(new VsbMessage(2, data: e.Node.Tag, sender: sender));
            this.BuildElementList(VSBApplication.Instance.ViewSelection.SelectedItemMetadata);

            if (this.gridElementsList.CurrentRow == null && VSBApplication.Instance.ViewSelection.SelectedItemMetadata != null)
            {
                VSBApplication.Instance.ViewModel.FilteredRepositoryOptions = VSBApplication.Instance.ViewSelection.SelectedItemMetadata.GetSupportedRepositoryOptions();
            }

            var valueUpdated = new VsbMessage(6, data: this.gridElementsList, sender: this);
            VSBApplication.Instance.DispatchMessage(valueUpdated);
        }

        /// <summary>
        /// Reacts only to a single right click. The node's metadata, which may be null, goes to
        /// DisplayContextMenuForItem, and CanExecute decides whether the menu is shown.
        /// </summary>
        private void controlStructureTreeView_NodeMouseUp(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != MouseButtons.Right)
                return;

            if (e.OriginalEventArgs.Clicks != 1)
                return;

            var metadata = e.Node.Tag as VsbItemMetadata;

            var command = VSBApplication.Instance.CommandManager.GetCommand(CommandID.DisplayContextMenuForItem);
            if (command.CanExecute(metadata))
                command.Execute(metadata);
        }

        /// <summary>
        /// Detail cells become property grid cells, and data cells in top-level rows become
        /// ElementView. Data cells in child rows keep the default type.
        /// </summary>
        void gridElementList_CreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            if (e.CellType == typeof(GridDetailViewCellElement))
            {
                e.CellElement = new PropertyGridCellElement(e.Column, e.Row);
            }
            else if (e.CellType == typeof(GridDataCellElement))
            {
                if (e.Row.ViewInfo.ParentRow == null)
                {
                    e.CellType = typeof(ElementView);
                }
            }
        }

        /// <summary>
        /// A current row inside a detail view is mapped to its parent row first, so message 4
        /// always carries the master row's Content metadata.
        /// </summary>
        void gridElementList_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            var currentRow = e.CurrentRow;

            if (currentRow == null)
                return;

            if (currentRow.ViewInfo.ParentRow != null)
                currentRow = currentRow.ViewInfo.ParentRow;

            VSBApplication.Instance.DispatchMessage(new VsbMessage(4, data: currentRow.Cells["Content"].Value, sender: sender));
        }

        /// <summary>
        /// Finds the detail row element that was just expanded and its property grid cell, and
        /// returns early if any step finds nothing. The metadata is read from the parent row's
        /// third column, the element is selected through SelectElementCommand, and the grid then
        /// edits that element wrapped with its metadata.
        /// </summary>
        void gridElementsList_ChildViewExpanded(object sender, Telerik.WinControls.UI.ChildViewExpandedEventArgs e)
        {
            var row = e.ChildRow;

            if (row == null)
                return;

            var viewInfo = this.gridElementsList.GridViewElement.GetRowView(row.ViewInfo) as GridTableElement;

            if (viewInfo == null)
                return;

            var detailsViewRow = viewInfo.GetRowElement(row) as GridDetailViewRowElement;

            if (detailsViewRow == null)
                return;

            var cell = detailsViewRow.ContentCell as PropertyGridCellElement;

            if (cell == null)
                return;

            var dataRow = (DataRowView)e.ParentRow.DataBoundItem;

            var metadata = (VsbElementMetadata)dataRow.Row[2];
            var invokeArgs = SelectElementCommand.PerformExecute(metadata);
            cell.PropertyGrid.PropertyTableElement.SelectedObject = new EditableObject(invokeArgs.SelectedElement, metadata);
        }

        /// <summary>
        /// Refreshes the view that is about to become active with the current selection, passing
        /// false for updateSelectionOnPreview. Changes to other windows are ignored.
        /// </summary>
        private void vsbMainDock_ActiveWindowChanging(object sender, DockWindowCancelEventArgs e)
        {
            PreviewContainer view = null;

            if (e.NewWindow == this.designWindow)
            {
                view = this.designView;
            }
            else if (e.NewWindow == this.previewWindow)
            {
                view = this.preview;
            }

            if (view != null)
                view.UpdatePreview(VSBApplication.Instance.ViewSelection.SelectedItemMetadata, updateSelectionOnPreview: false);
        }

        /// <summary>
        /// Cancels docking drags that start on the design or preview document, which together with
        /// the cleared Floating flag keeps both fixed in the tab strip.
        /// </summary>
        private void DragDropService_Starting(object sender, StateServiceStartingEventArgs e)
        {
            if (e.Context == this.previewWindow || e.Context == this.designWindow)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each time the Edit menu opens, every command item is enabled or disabled according to
        /// CanExecute with its own Tag as the argument.
        /// </summary>
        private void edit_DropDownOpening(object sender, CancelEventArgs e)
        {
            foreach (var item in (sender as RadMenuItem).Items)
            {
                var commandItem = (item as RadMenuItemBase) as RadMenuCommandItem;
                if (commandItem != null)
                {
                    commandItem.Enabled = VSBApplication.Instance.CommandManager.GetCommand(commandItem.CommandID).CanExecute(commandItem.Tag);
                }
            }
        }

        /// <summary>
        /// Only Save, SaveAs and Unload are re-evaluated here. The separator at index 16 is shown
        /// if any recent list has entries. The non-short-circuit operator | evaluates all three
        /// CanExecute calls.
        /// </summary>
        private void file_DropDownOpening(object sender, CancelEventArgs e)
        {
            var fileMenuItem = sender as RadMenuItem;
            this.PerformActionOnMenuItems(fileMenuItem.Items, x => this.ToggleMenuItem(x), this.IsSaveCommand);
            this.PerformActionOnMenuItems(fileMenuItem.Items, x => this.ToggleMenuItem(x), this.IsUnloadThemeCommand);

            var enableRecentMenuSeparator = VSBApplication.Instance.CommandManager.GetCommand(CommandID.RecentDirectories).CanExecute(VSBApplication.Instance.StorageManager.GetRecentItemsFilePaths(CommandID.RecentDirectories)) |
                VSBApplication.Instance.CommandManager.GetCommand(CommandID.RecentFiles).CanExecute(VSBApplication.Instance.StorageManager.GetRecentItemsFilePaths(CommandID.RecentFiles)) |
                VSBApplication.Instance.CommandManager.GetCommand(CommandID.RecentPackages).CanExecute(VSBApplication.Instance.StorageManager.GetRecentItemsFilePaths(CommandID.RecentPackages));
            fileMenuItem.Items[16].Visibility = (enableRecentMenuSeparator) ? Telerik.WinControls.ElementVisibility.Visible : Telerik.WinControls.ElementVisibility.Collapsed;
        }

        /// <summary>
        /// Saves recovery data on a tick only when a theme is loaded or modified, so an idle
        /// session with nothing open writes nothing.
        /// </summary>
        private void autoRecoverDataTimer_Tick(object sender, EventArgs e)
        {
            if (VSBApplication.Instance.StorageManager.ThemeLoaded || VSBApplication.Instance.StorageManager.ThemeModified)
                VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.SaveAutoRecoveryData, null);
        }

        /// <summary>
        /// The switch covers every registered id except 28, which is handled after it. An id not
        /// listed here does nothing.
        /// </summary>
        void IVsbMessageListener.ProcessMessage(VsbMessage message)
        {
            switch (message.Id)
            {
                case 1:
                    // Collapses every expanded master row.
                    foreach (var row in this.gridElementsList.Rows)
                    {
                        if (row.IsExpanded)
                        {
                            row.IsExpanded = false;
                        }
                    }
                    break;

                case 2:
                    // Rebuilds the Actions menu only if the selected control changed;
                    // ProcessMetadataActions makes that check.
                    this.ProcessMetadataActions(VSBApplication.Instance.ViewSelection.SelectedControlMetadata);
                    break;

                case 0:
                    {
                        // The action's execution flags are tested one at a time, in this order:
                        // rebuild the tree, resynchronize styles, rebuild the Actions menu. Any
                        // combination can apply, and all three use the currently selected control.
                        var action = message.Data as VsbMetadataAction;
                        var metadata = VSBApplication.Instance.ViewSelection.SelectedControlMetadata;

                        if ((action.ExecutionProperties & ActionExecutionProperties.RebuildMetadataTree) != 0)
                        {
                            this.RebuildTreeViewForControlMetadata(metadata);
                        }

                        if ((action.ExecutionProperties & ActionExecutionProperties.ReapplyThemeToPreviewControl) != 0)
                        {
                            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
                        }

                        if ((action.ExecutionProperties & ActionExecutionProperties.RebuildActionsMenu) != 0)
                        {
                            this.BuildMetadataActionsItem(metadata);
                        }
                    }
                    break;

                case 5:
                case 9:
                case 10:
                case 11:
                case 13:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                    // Property grid cells that are currently visible re-read their values for each
                    // of these ids.
                    this.InvalidateVisiblePropertyGridCells();
                    break;
            }

            // Keeps the timer in line with the settings. It is started if needed and takes the
            // current interval when auto-recovery is on, and it is stopped when auto-recovery is
            // off.
            if (message.Id == 28)
            {
                if (VSBApplication.Instance.Settings.SaveAutoRecoveryData)
                {
                    if (!this.autoRecoverDataTimer.Enabled)
                        this.autoRecoverDataTimer.Start();

                    this.autoRecoverDataTimer.Interval = VSBApplication.Instance.Settings.SaveAutoRecoveryDataInterval;
                }
                else
                {
                    if (this.autoRecoverDataTimer.Enabled)
                        this.autoRecoverDataTimer.Stop();
                }
            }
        }

        private void RebuildActionsMenuItem()
        {
        }

        /// <summary>
        /// Reloads the children under the root of the selected node from the given control's
        /// metadata, so a node must be selected. The control's item states are merged again
        /// afterwards.
        /// </summary>
        private void RebuildTreeViewForControlMetadata(VsbControlMetadata controlMetadata)
        {
            var rootNode = this.controlStructureTreeView.SelectedNode.RootNode;

            this.LoadMetadataTreeView(rootNode.Nodes, controlMetadata.ChildItemInfos);
            controlMetadata.ReMergeItemStatesForCurrentRegistration();
        }
        #endregion

        /// <summary>
        /// Runs each action's UIInitializer again when the menu opens, so check and enabled states
        /// reflect the current metadata. Separators are not RadMenuActionItem and are skipped.
        /// </summary>
        private void OnActionsMenuItem_DropDownOpening(object sender, CancelEventArgs e)
        {
            foreach (RadMenuItemBase item in this.actionsMenuItem.Items)
            {
                if (item is RadMenuActionItem)
                {
                    var actionItem = item as RadMenuActionItem;
                    var action = actionItem.Action;
                    var controlMetadata = actionItem.Tag as VsbControlMetadata;
                    this.ProcessMenuItemForMetadataAction(actionItem, controlMetadata, action);
                }
            }
        }

        /// <summary>
        /// Each call starts from a new UIProperties. Without an initializer, the item takes that
        /// object's default checked and enabled values. Action and Tag are stored so that the click
        /// and the opening handlers can find them later.
        /// </summary>
        private void ProcessMenuItemForMetadataAction(RadMenuActionItem actionItem, VsbControlMetadata controlMetadata, VsbMetadataAction action)
        {
            var properties = new UIProperties();
            if (action.UIInitializer != null)
            {
                action.UIInitializer(action, new MetadataActionEventArgs(properties, controlMetadata));
            }

            actionItem.IsChecked = properties.IsChecked;
            actionItem.Enabled = properties.IsEnabled;
            actionItem.Text = action.DisplayName;
            actionItem.Action = action;
            actionItem.Tag = controlMetadata;
        }

        /// <summary>
        /// Compares by reference. Selecting another node of the same control therefore leaves the
        /// menu as it is, while message 0 rebuilds the menu directly through
        /// BuildMetadataActionsItem.
        /// </summary>
        private void ProcessMetadataActions(VsbControlMetadata controlMetadata)
        {
            if (controlMetadata == this.previousControlMetadata)
            {
                return;
            }

            this.previousControlMetadata = controlMetadata;
            this.BuildMetadataActionsItem(controlMetadata);
        }

        /// <summary>
        /// With zero actions, the Actions menu is disabled and its old items are left in place.
        /// Otherwise the Click handlers are unhooked before the items are cleared, and one item is
        /// built per action. An action whose display name is "-" becomes a separator.
        /// </summary>
        private void BuildMetadataActionsItem(VsbControlMetadata controlMetadata)
        {
            if (controlMetadata.Actions.Count == 0)
            {
                this.actionsMenuItem.Enabled = false;
                return;
            }
            else
            {
                this.actionsMenuItem.Enabled = true;
            }

            foreach (RadMenuItemBase item in this.actionsMenuItem.Items)
            {
                item.Click -= this.OnActionMenuItem_Click;
            }
            this.actionsMenuItem.Items.Clear();

            foreach (var action in controlMetadata.Actions)
            {
                if (action.DisplayName == "-")
                {
                    this.actionsMenuItem.Items.Add(new RadMenuSeparatorItem());
                    continue;
                }

                var menuItem = new RadMenuActionItem();
                this.ProcessMenuItemForMetadataAction(menuItem, controlMetadata, action);
                menuItem.Click += this.OnActionMenuItem_Click;
                this.actionsMenuItem.Items.Add(menuItem);
            }
        }

        /// <summary>
        /// Reads the selected control before moving the selection to the root node, because that
        /// move raises selection events. The callback runs with UIProperties.Empty. Message 0 then
        /// makes ProcessMessage apply the action's flags. An action without a callback dispatches
        /// nothing.
        /// </summary>
        private void OnActionMenuItem_Click(object sender, EventArgs args)
        {
            var controlMetadata = VSBApplication.Instance.ViewSelection.SelectedControlMetadata;
            this.controlStructureTreeView.SelectedNode = this.controlStructureTreeView.SelectedNode.RootNode;
            var action = (sender as RadMenuActionItem).Action;
            if (action.ActionCallback != null)
            {
                action.ActionCallback(action, new MetadataActionEventArgs(UIProperties.Empty, controlMetadata));
                VSBApplication.Instance.DispatchMessage(new VsbMessage(0, data: action, sender: this));
            }
        }

        private bool IsCenterControlCommand(RadMenuItemBase menuItem)
        {
            return (menuItem is RadMenuCommandItem) && (menuItem as RadMenuCommandItem).CommandID == CommandID.CenterControl;
        }

        /// <summary>
        /// Used by file_DropDownOpening to re-check Unload's CanExecute.
        /// </summary>
        private bool IsUnloadThemeCommand(RadMenuItemBase menuItem)
        {
            var commandItem = menuItem as RadMenuCommandItem;
            return (commandItem != null) && commandItem.CommandID == CommandID.Unload;
        }

        /// <summary>
        /// Matches Save and SaveAs; any item that is not a command item never matches.
        /// </summary>
        private bool IsSaveCommand(RadMenuItemBase menuItem)
        {
            var commandItem = menuItem as RadMenuCommandItem;

            if (commandItem == null)
                return false;

            var commandID = commandItem.CommandID;
            return commandID == CommandID.Save || commandID == CommandID.SaveAs;
        }

        private bool IsClearStylesCommand(RadMenuItemBase menuItem)
        {
            return (menuItem is RadMenuCommandItem) && (menuItem as RadMenuCommandItem).CommandID == CommandID.ClearControlsStyles;
        }

        private bool IsClearRepositoryCommand(RadMenuItemBase menuItem)
        {
            return (menuItem is RadMenuCommandItem) && (menuItem as RadMenuCommandItem).CommandID == CommandID.ClearRepository;
        }

        private bool DefaultPredicate(RadMenuItemBase menuItem)
        {
            return true;
        }

        /// <summary>
        /// Disposing components also disposes the auto-recovery timer, since the timer was created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The dock holds the structure tree on the left, the documents above the
        /// Elements grid in the middle, and Element States above Repository on the right. The
        /// document strip's SelectedIndex of 1 picks previewWindow, the second document added. The
        /// BeginInit and EndInit calls bracket the whole setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.controlStructureTreeView = new Telerik.WinControls.UI.RadTreeView();
            this.vsbMainDock = new Telerik.WinControls.UI.Docking.RadDock();
            this.controlStructureToolWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.toolTabStrip1 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.radSplitContainer3 = new Telerik.WinControls.UI.RadSplitContainer();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.documentTabStrip1 = new Telerik.WinControls.UI.Docking.DocumentTabStrip();
            this.designWindow = new Telerik.WinControls.UI.Docking.DocumentWindow();
            this.previewWindow = new Telerik.WinControls.UI.Docking.DocumentWindow();
            this.toolTabStrip3 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.elementsToolWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.gridElementsList = new Telerik.WinControls.UI.RadGridView();
            this.radSplitContainer2 = new Telerik.WinControls.UI.RadSplitContainer();
            this.toolTabStrip7 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.elementStatesToolWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.itemStatesUI = new VisualStyleBuilder.Design.ItemStatesUI();
            this.toolTabStrip2 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.repositoryToolWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.repositoryUI = new VisualStyleBuilder.Design.RepositoryUI();
            this.vsbMainMenu = new Telerik.WinControls.UI.RadMenu();
            ((System.ComponentModel.ISupportInitialize)(this.controlStructureTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vsbMainDock)).BeginInit();
            this.controlStructureToolWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).BeginInit();
            this.elementsToolWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridElementsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip7)).BeginInit();
            this.elementStatesToolWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip2)).BeginInit();
            this.repositoryToolWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vsbMainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // controlStructureTreeView
            // 
            this.controlStructureTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlStructureTreeView.Location = new System.Drawing.Point(0, 0);
            this.controlStructureTreeView.Name = "controlStructureTreeView";
            this.controlStructureTreeView.Size = new System.Drawing.Size(270, 694);
            this.controlStructureTreeView.SpacingBetweenNodes = -1;
            this.controlStructureTreeView.TabIndex = 0;
            this.controlStructureTreeView.Text = "tvControlStructure";
            this.controlStructureTreeView.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.controlStructureTreeView_SelectedNodeChanged);
            this.controlStructureTreeView.TreeViewElement.AutoScrollOnClick = false;
            // 
            // vsbMainDock
            // 
            this.vsbMainDock.ActiveWindow = this.controlStructureToolWindow;
            this.vsbMainDock.CausesValidation = false;
            this.vsbMainDock.Controls.Add(this.toolTabStrip1);
            this.vsbMainDock.Controls.Add(this.radSplitContainer3);
            this.vsbMainDock.Controls.Add(this.radSplitContainer2);
            this.vsbMainDock.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.vsbMainDock.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.vsbMainDock.DocumentManager.DocumentInsertOrder = Telerik.WinControls.UI.Docking.DockWindowInsertOrder.InFront;
            this.vsbMainDock.IsCleanUpTarget = true;
            this.vsbMainDock.Location = new System.Drawing.Point(0, 0);
            this.vsbMainDock.MainDocumentContainer = this.documentContainer1;
            this.vsbMainDock.Name = "vsbMainDock";
            this.vsbMainDock.Padding = new System.Windows.Forms.Padding(5);
            this.vsbMainDock.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.vsbMainDock.Size = new System.Drawing.Size(1058, 730);
            this.vsbMainDock.SplitterWidth = 4;
            this.vsbMainDock.TabIndex = 1;
            this.vsbMainDock.TabStop = false;
            this.vsbMainDock.Text = "radDock1";
            // 
            // controlStructureToolWindow
            // 
            this.controlStructureToolWindow.Caption = null;
            this.controlStructureToolWindow.Controls.Add(this.controlStructureTreeView);
            this.controlStructureToolWindow.Location = new System.Drawing.Point(1, 24);
            this.controlStructureToolWindow.Name = "controlStructureToolWindow";
            this.controlStructureToolWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            this.controlStructureToolWindow.Size = new System.Drawing.Size(270, 694);
            this.controlStructureToolWindow.Text = "Controls Structure";
            // 
            // toolTabStrip1
            // 
            this.toolTabStrip1.Controls.Add(this.controlStructureToolWindow);
            this.toolTabStrip1.Location = new System.Drawing.Point(5, 5);
            this.toolTabStrip1.Name = "toolTabStrip1";
            this.toolTabStrip1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip1.SelectedIndex = 0;
            this.toolTabStrip1.Size = new System.Drawing.Size(272, 720);
            this.toolTabStrip1.SizeInfo.AbsoluteSize = new System.Drawing.Size(272, 200);
            this.toolTabStrip1.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.05537189F);
            this.toolTabStrip1.SizeInfo.SplitterCorrection = new System.Drawing.Size(72, 34);
            this.toolTabStrip1.TabIndex = 0;
            this.toolTabStrip1.TabStop = false;
            // 
            // radSplitContainer3
            // 
            this.radSplitContainer3.Controls.Add(this.documentContainer1);
            this.radSplitContainer3.Controls.Add(this.toolTabStrip3);
            this.radSplitContainer3.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.radSplitContainer3.IsCleanUpTarget = true;
            this.radSplitContainer3.Location = new System.Drawing.Point(281, 5);
            this.radSplitContainer3.Name = "radSplitContainer3";
            this.radSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radSplitContainer3.Padding = new System.Windows.Forms.Padding(5);
            this.radSplitContainer3.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer3.Size = new System.Drawing.Size(464, 720);
            this.radSplitContainer3.SizeInfo.AbsoluteSize = new System.Drawing.Size(471, 200);
            this.radSplitContainer3.SizeInfo.SplitterCorrection = new System.Drawing.Size(-207, 0);
            this.radSplitContainer3.SplitterWidth = 4;
            this.radSplitContainer3.TabIndex = 2;
            this.radSplitContainer3.TabStop = false;
            // 
            // documentContainer1
            // 
            this.documentContainer1.Controls.Add(this.documentTabStrip1);
            this.documentContainer1.Location = new System.Drawing.Point(0, 0);
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.Padding = new System.Windows.Forms.Padding(5);
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.documentContainer1.Size = new System.Drawing.Size(464, 439);
            this.documentContainer1.SizeInfo.AbsoluteSize = new System.Drawing.Size(478, 423);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.SizeInfo.SplitterCorrection = new System.Drawing.Size(-156, -77);
            this.documentContainer1.SplitterWidth = 4;
            this.documentContainer1.TabIndex = 0;
            this.documentContainer1.TabStop = false;
            // 
            // documentTabStrip1
            // 
            this.documentTabStrip1.Controls.Add(this.designWindow);
            this.documentTabStrip1.Controls.Add(this.previewWindow);
            this.documentTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.documentTabStrip1.Name = "documentTabStrip1";
            this.documentTabStrip1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.documentTabStrip1.SelectedIndex = 1;
            this.documentTabStrip1.Size = new System.Drawing.Size(464, 439);
            this.documentTabStrip1.TabIndex = 0;
            this.documentTabStrip1.TabStop = false;
            // 
            // designWindow
            // 
            this.designWindow.Location = new System.Drawing.Point(1, 1);
            this.designWindow.Name = "designWindow";
            this.designWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.TabbedDocument;
            this.designWindow.Size = new System.Drawing.Size(198, 198);
            this.designWindow.Text = "Design";
            // 
            // previewWindow
            // 
            this.previewWindow.Location = new System.Drawing.Point(6, 29);
            this.previewWindow.Name = "previewWindow";
            this.previewWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.TabbedDocument;
            this.previewWindow.Size = new System.Drawing.Size(452, 404);
            this.previewWindow.Text = "Preview";
            // 
            // toolTabStrip3
            // 
            this.toolTabStrip3.Controls.Add(this.elementsToolWindow);
            this.toolTabStrip3.Location = new System.Drawing.Point(0, 443);
            this.toolTabStrip3.Name = "toolTabStrip3";
            this.toolTabStrip3.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip3.SelectedIndex = 0;
            this.toolTabStrip3.Size = new System.Drawing.Size(464, 277);
            this.toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(200, 277);
            this.toolTabStrip3.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, 77);
            this.toolTabStrip3.TabIndex = 1;
            this.toolTabStrip3.TabStop = false;
            // 
            // elementsToolWindow
            // 
            this.elementsToolWindow.Caption = null;
            this.elementsToolWindow.Controls.Add(this.gridElementsList);
            this.elementsToolWindow.Location = new System.Drawing.Point(1, 24);
            this.elementsToolWindow.Name = "elementsToolWindow";
            this.elementsToolWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            this.elementsToolWindow.Size = new System.Drawing.Size(462, 251);
            this.elementsToolWindow.Text = "Elements";
            // 
            // gridElementsList
            // 
            this.gridElementsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridElementsList.Location = new System.Drawing.Point(0, 0);
            this.gridElementsList.MasterTemplate.AllowAddNewRow = false;
            this.gridElementsList.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridElementsList.MasterTemplate.EnableGrouping = false;
            this.gridElementsList.MasterTemplate.EnableSorting = false;
            this.gridElementsList.MasterTemplate.ShowColumnHeaders = false;
            this.gridElementsList.MasterTemplate.ShowFilteringRow = false;
            this.gridElementsList.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridElementsList.Name = "gridElementsList";
            this.gridElementsList.ShowGroupPanel = false;
            this.gridElementsList.Size = new System.Drawing.Size(462, 251);
            this.gridElementsList.TabIndex = 1;
            // 
            // radSplitContainer2
            // 
            this.radSplitContainer2.Controls.Add(this.toolTabStrip7);
            this.radSplitContainer2.Controls.Add(this.toolTabStrip2);
            this.radSplitContainer2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.radSplitContainer2.IsCleanUpTarget = true;
            this.radSplitContainer2.Location = new System.Drawing.Point(749, 5);
            this.radSplitContainer2.Name = "radSplitContainer2";
            this.radSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.radSplitContainer2.Padding = new System.Windows.Forms.Padding(5);
            this.radSplitContainer2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radSplitContainer2.Size = new System.Drawing.Size(304, 720);
            this.radSplitContainer2.SizeInfo.AbsoluteSize = new System.Drawing.Size(304, 200);
            this.radSplitContainer2.SizeInfo.SplitterCorrection = new System.Drawing.Size(104, 0);
            this.radSplitContainer2.SplitterWidth = 4;
            this.radSplitContainer2.TabIndex = 3;
            this.radSplitContainer2.TabStop = false;
            // 
            // toolTabStrip7
            // 
            this.toolTabStrip7.Controls.Add(this.elementStatesToolWindow);
            this.toolTabStrip7.Location = new System.Drawing.Point(0, 0);
            this.toolTabStrip7.Name = "toolTabStrip7";
            this.toolTabStrip7.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip7.SelectedIndex = 0;
            this.toolTabStrip7.Size = new System.Drawing.Size(304, 334);
            this.toolTabStrip7.SizeInfo.AbsoluteSize = new System.Drawing.Size(273, 200);
            this.toolTabStrip7.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, -0.03285714F);
            this.toolTabStrip7.SizeInfo.SplitterCorrection = new System.Drawing.Size(73, -23);
            this.toolTabStrip7.TabIndex = 0;
            this.toolTabStrip7.TabStop = false;
            // 
            // elementStatesToolWindow
            // 
            this.elementStatesToolWindow.Caption = null;
            this.elementStatesToolWindow.Controls.Add(this.itemStatesUI);
            this.elementStatesToolWindow.Location = new System.Drawing.Point(1, 24);
            this.elementStatesToolWindow.Name = "elementStatesToolWindow";
            this.elementStatesToolWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            this.elementStatesToolWindow.Size = new System.Drawing.Size(302, 308);
            this.elementStatesToolWindow.Text = "Element States";
            // 
            // itemStatesUI
            // 
            this.itemStatesUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemStatesUI.Location = new System.Drawing.Point(0, 0);
            this.itemStatesUI.Margin = new System.Windows.Forms.Padding(4);
            this.itemStatesUI.Name = "itemStatesUI";
            this.itemStatesUI.Size = new System.Drawing.Size(302, 308);
            this.itemStatesUI.TabIndex = 0;
            // 
            // toolTabStrip2
            // 
            this.toolTabStrip2.Controls.Add(this.repositoryToolWindow);
            this.toolTabStrip2.Location = new System.Drawing.Point(0, 338);
            this.toolTabStrip2.Name = "toolTabStrip2";
            this.toolTabStrip2.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.toolTabStrip2.SelectedIndex = 0;
            this.toolTabStrip2.Size = new System.Drawing.Size(304, 382);
            this.toolTabStrip2.SizeInfo.AutoSizeScale = new System.Drawing.SizeF(0F, 0.03285714F);
            this.toolTabStrip2.SizeInfo.SplitterCorrection = new System.Drawing.Size(0, -11);
            this.toolTabStrip2.TabIndex = 1;
            this.toolTabStrip2.TabStop = false;
            // 
            // repositoryToolWindow
            // 
            this.repositoryToolWindow.Caption = null;
            this.repositoryToolWindow.Controls.Add(this.repositoryUI);
            this.repositoryToolWindow.Location = new System.Drawing.Point(1, 24);
            this.repositoryToolWindow.Name = "repositoryToolWindow";
            this.repositoryToolWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            this.repositoryToolWindow.Size = new System.Drawing.Size(302, 356);
            this.repositoryToolWindow.Text = "Repository";
            // 
            // repositoryUI
            // 
            this.repositoryUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repositoryUI.Location = new System.Drawing.Point(0, 0);
            this.repositoryUI.Margin = new System.Windows.Forms.Padding(4);
            this.repositoryUI.Name = "repositoryUI";
            this.repositoryUI.Size = new System.Drawing.Size(302, 356);
            this.repositoryUI.TabIndex = 0;
            // 
            // vsbMainMenu
            // 
            this.vsbMainMenu.Location = new System.Drawing.Point(0, 0);
            this.vsbMainMenu.Name = "vsbMainMenu";
            this.vsbMainMenu.Size = new System.Drawing.Size(1058, 0);
            this.vsbMainMenu.TabIndex = 2;
            this.vsbMainMenu.Text = "radMenu1";
            // 
            // VsbMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1058, 730);
            this.Controls.Add(this.vsbMainDock);
            this.Controls.Add(this.vsbMainMenu);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VsbMainForm";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Visual Style Builder";
            ((System.ComponentModel.ISupportInitialize)(this.controlStructureTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vsbMainDock)).EndInit();
            this.controlStructureToolWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentTabStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).EndInit();
            this.elementsToolWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridElementsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSplitContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip7)).EndInit();
            this.elementStatesToolWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip2)).EndInit();
            this.repositoryToolWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vsbMainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
