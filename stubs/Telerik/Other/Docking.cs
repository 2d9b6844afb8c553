// Stand-in for the docking framework of the control library (Telerik.WinControls.UI.Docking):
// a dock is a split container whose panels are tab strips holding tool and document windows;
// windows are docked beside or into each other, hidden, auto-hidden or floated, and the layout
// is saved to and loaded from XML (this stand-in's own plain form).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.Layouts;

namespace Telerik.WinControls.UI.Docking
{
    public enum DockState { Docked, TabbedDocument, Hidden, AutoHide, Floating }

    [Flags]
    public enum AllowedDockState
    {
        None = 0,
        Docked = 1,
        TabbedDocument = 2,
        Hidden = 4,
        AutoHide = 8,
        Floating = 16,
        All = Docked | TabbedDocument | Hidden | AutoHide | Floating,
    }

    public enum DockPosition { Left, Top, Right, Bottom, Fill }

    public enum DragDropMode { Immediate, Preview }

    /// <summary>Where a new document goes among the open ones.</summary>
    public enum DockWindowInsertOrder { Default, InFront, ToBack }

    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }

    /// <summary>A window a dock manages; it lives in a tab strip while docked or tabbed.</summary>
    public abstract partial class DockWindow : Panel
    {
        private DockState dockState;

        protected DockWindow(DockState defaultState)
        {
            this.dockState = defaultState;
            this.PreviousDockState = defaultState;
        }

        public RadDock DockManager { get; internal set; }

        public DockState DockState
        {
            get { return this.dockState; }
            set
            {
                if (this.DockManager != null)
                {
                    this.DockManager.SetWindowState(this, value);
                }
                else
                {
                    this.dockState = value;
                }
            }
        }

        public DockState PreviousDockState { get; set; }

        /// <summary>
        /// AllowedDockState is only stored in this stub and nothing checks it, so any state change
        /// goes through; in the library a window's dock state is kept to the states allowed here.
        /// </summary>
        public AllowedDockState AllowedDockState { get; set; } = AllowedDockState.All;

        /// <summary>The strip holding this window, or null while it is hidden, auto-hidden or floating.</summary>
        public DockTabStrip DockTabStrip => this.Parent as DockTabStrip;

        public DockTabStrip TabStrip => this.DockTabStrip;

        /// <summary>The tab that stands for this window in its strip.</summary>
        public TabStripItem TabStripItem { get; internal set; }

        internal void SetStateCore(DockState state)
        {
            if (state != this.dockState)
            {
                this.PreviousDockState = this.dockState;
                this.dockState = state;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (this.TabStripItem != null)
            {
                this.TabStripItem.Text = this.Text;
            }
        }

        /// <summary>Selecting a window makes it the dock's active window.</summary>
        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward);
            if (this.DockManager != null)
            {
                this.DockManager.ActiveWindow = this;
            }
        }
    }

    public partial class ToolWindow : DockWindow
    {
        public ToolWindow() : base(DockState.Docked) { }

        public ToolWindow(string text) : this() { this.Text = text; this.Name = text; }

        /// <summary>The text of the caption bar; the window's text when null.</summary>
        public string Caption { get; set; }
    }

    public partial class DocumentWindow : DockWindow
    {
        public DocumentWindow() : base(DockState.TabbedDocument) { }

        public DocumentWindow(string text) : this() { this.Text = text; this.Name = text; }
    }

    /// <summary>The tab of a dock window in a strip, with its close and pin buttons.</summary>
    public partial class TabStripItem : RadPageViewItem
    {
        public TabStripItem(DockWindow window)
        {
            this.Window = window;
            this.Text = window.Text;
        }

        public DockWindow Window { get; }
        public RadButtonElement CloseButton { get; private set; }
        public RadButtonElement PinButton { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.CloseButton = this.AddPart(new RadButtonElement());
            this.PinButton = this.AddPart(new RadButtonElement());
        }
    }

    /// <summary>A split panel holding dock windows as tabs; the selected one is shown.</summary>
    public abstract partial class DockTabStrip : SplitPanel
    {
        private int selectedIndex = -1;

        protected DockTabStrip()
        {
            this.SizeInfo = this.SizeInfo ?? new SplitPanelSizeInfo();
        }

        public RadPageViewStripElement TabStripElement { get; private set; }

        /// <summary>The split container this strip is a panel of.</summary>
        public RadSplitContainer SplitContainer => this.Parent as RadSplitContainer;

        public IEnumerable<DockWindow> Windows => this.Controls.OfType<DockWindow>();

        public int SelectedIndex
        {
            get { return this.selectedIndex; }
            set
            {
                this.selectedIndex = value;
                int index = 0;
                foreach (DockWindow window in this.Windows)
                {
                    window.Visible = index++ == value;
                }
            }
        }

        public DockWindow ActiveWindow
        {
            get
            {
                DockWindow[] windows = this.Windows.ToArray();
                return this.selectedIndex >= 0 && this.selectedIndex < windows.Length ? windows[this.selectedIndex] : null;
            }
        }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.TabStripElement = this.AddPart(new RadPageViewStripElement());
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockWindow window)
            {
                window.Dock = DockStyle.Fill;
                window.TabStripItem = new TabStripItem(window);
                this.TabStripElement.Items.Add(window.TabStripItem);
                window.SetStateCore(this is DocumentTabStrip ? DockState.TabbedDocument : DockState.Docked);
                this.SelectedIndex = this.Controls.OfType<DockWindow>().Count() - 1;
                this.FindDock()?.Register(window);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is DockWindow window && window.TabStripItem != null)
            {
                this.TabStripElement.Items.Remove(window.TabStripItem);
                window.TabStripItem = null;
                this.SelectedIndex = Math.Min(this.selectedIndex, this.Windows.Count() - 1);
            }
        }

        internal RadDock FindDock()
        {
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is RadDock dock)
                {
                    return dock;
                }
            }
            return null;
        }
    }

    /// <summary>The caption bar of a tool strip: fill, border and a layout of close, auto-hide and menu buttons and the text.</summary>
    public partial class ToolWindowCaptionElement : LightVisualElement
    {
        public DockLayoutPanel ButtonsLayout { get; private set; }
        public LightVisualElement TextElement { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.AddPart(new Primitives.FillPrimitive());
            this.AddPart(new Primitives.BorderPrimitive());
            this.ButtonsLayout = this.AddPart(new DockLayoutPanel());
            RadButtonElement close = new RadButtonElement();
            RadButtonElement autoHide = new RadButtonElement();
            RadDropDownButtonElement actionMenu = new RadDropDownButtonElement();
            this.TextElement = new LightVisualElement();
            this.ButtonsLayout.Children.AddRange(close, autoHide, actionMenu, this.TextElement);
            foreach (RadElement button in new RadElement[] { close, autoHide, actionMenu })
            {
                DockLayoutPanel.SetDock(button, Layouts.Dock.Right);
            }
        }
    }

    public partial class ToolTabStrip : DockTabStrip
    {
        public ToolWindowCaptionElement CaptionElement { get; private set; }

        /// <summary>The layout holding the caption above the tabs.</summary>
        public DockLayoutPanel CaptionLayoutPanel { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            // The root's first child is the strip's main layout; its third child holds the caption.
            DockLayoutPanel mainLayout = this.AddPart(new DockLayoutPanel());
            mainLayout.Children.Add(new Primitives.FillPrimitive());
            mainLayout.Children.Add(new Primitives.BorderPrimitive());
            this.CaptionLayoutPanel = new DockLayoutPanel();
            mainLayout.Children.Add(this.CaptionLayoutPanel);
            this.CaptionElement = new ToolWindowCaptionElement();
            this.CaptionLayoutPanel.Children.Add(this.CaptionElement);
            DockLayoutPanel.SetDock(this.CaptionElement, Layouts.Dock.Top);
            base.CreateChildItems(parent);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            this.UpdateCaption();
        }

        internal void UpdateCaption()
        {
            if (this.ActiveWindow is ToolWindow tool)
            {
                this.CaptionElement.TextElement.Text = tool.Caption ?? tool.Text;
            }
        }
    }

    public partial class DocumentTabStrip : DockTabStrip
    {
        /// <summary>The close and overflow buttons of the document strip.</summary>
        public DockLayoutPanel DocumentButtonsLayout { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.DocumentButtonsLayout = this.AddPart(new DockLayoutPanel());
            this.DocumentButtonsLayout.Children.Add(new RadButtonElement());
            this.DocumentButtonsLayout.Children.Add(new RadDropDownButtonElement());
        }
    }

    /// <summary>The strip an auto-hidden window shows in when it pops up, with a splitter at its edge.</summary>
    public partial class AutoHideTabStrip : ToolTabStrip
    {
        public SplitterElement SplitterElement { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.SplitterElement = this.AddPart(new SplitterElement());
        }
    }

    /// <summary>The tabs of the windows auto-hidden on one side of a dock.</summary>
    public partial class AutoHideTabStripElement : LightVisualElement
    {
        public AutoHideTabStripElement(DockPosition position) { this.Position = position; }

        public DockPosition Position { get; }
        public List<TabStripItem> Items { get; } = new List<TabStripItem>();

        internal void Add(DockWindow window)
        {
            TabStripItem item = new TabStripItem(window);
            this.Items.Add(item);
            this.Children.Add(item);
        }

        internal void Remove(DockWindow window)
        {
            TabStripItem item = this.Items.FirstOrDefault(i => i.Window == window);
            if (item != null)
            {
                this.Items.Remove(item);
                this.Children.Remove(item);
            }
        }
    }

    /// <summary>The popup an auto-hidden window slides out in.</summary>
    public partial class AutoHidePopup : Form
    {
        public AutoHidePopup()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.ToolStrip = new AutoHideTabStrip { Dock = DockStyle.Fill };
            this.Controls.Add(this.ToolStrip);
        }

        public AutoHideTabStrip ToolStrip { get; }
    }

    public partial class DocumentContainer : RadSplitContainer
    {
        public DocumentContainer()
        {
            this.SizeInfo = this.SizeInfo ?? new SplitPanelSizeInfo();
        }
    }

    /// <summary>The document windows of a dock and which one is active.</summary>
    public partial class DocumentManager
    {
        private readonly RadDock dock;

        internal DocumentManager(RadDock dock)
        {
            this.dock = dock;
        }

        public DockWindowInsertOrder DocumentInsertOrder { get; set; }

        private DockWindow activeDocument;

        /// <summary>The last document activated; before any, the selected tab of the first document strip.</summary>
        public DockWindow ActiveDocument
        {
            get
            {
                if (this.activeDocument != null && this.activeDocument.DockState == DockState.TabbedDocument)
                {
                    return this.activeDocument;
                }
                DocumentTabStrip strip = this.dock.FindFirstStrip<DocumentTabStrip>(this.dock);
                return strip?.ActiveWindow;
            }
            internal set { this.activeDocument = value; }
        }

        /// <summary>The windows shown as documents, in their strips' order.</summary>
        public DockWindow[] DocumentArray => this.dock.DockWindows.Where(w => w.DockState == DockState.TabbedDocument).ToArray();
    }

    /// <summary>The windows of a dock in the order they came to it.</summary>
    public partial class DockWindowCollection : IEnumerable<DockWindow>
    {
        private readonly List<DockWindow> windows = new List<DockWindow>();

        public ToolWindow[] ToolWindows => this.windows.OfType<ToolWindow>().ToArray();
        public DocumentWindow[] DocumentWindows => this.windows.OfType<DocumentWindow>().ToArray();

        internal bool Contains(DockWindow window) => this.windows.Contains(window);
        internal void Add(DockWindow window) => this.windows.Add(window);
        internal DockWindow Find(string name) => this.windows.FirstOrDefault(w => w.Name == name);

        public IEnumerator<DockWindow> GetEnumerator() => this.windows.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this.GetEnumerator();
    }

    public partial class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow oldWindow, DockWindow newWindow)
        {
            this.OldWindow = oldWindow;
            this.NewWindow = newWindow;
        }

        public DockWindow OldWindow { get; }
        public DockWindow NewWindow { get; }
    }

    /// <summary>A change of the dock's layout about to be made: the window and the state it goes to.</summary>
    public partial class RadDockTransactionCancelEventArgs : CancelEventArgs
    {
        public RadDockTransactionCancelEventArgs(DockWindow window, DockState newState)
        {
            this.Window = window;
            this.NewState = newState;
        }

        public DockWindow Window { get; }
        public DockState NewState { get; }
    }

    public delegate void RadDockTransactionCancelEventHandler(object sender, RadDockTransactionCancelEventArgs e);

    /// <summary>Drags windows of a dock; Starting is where a handler may refuse a drag.</summary>
    public partial class DragDropService
    {
        /// <summary>
        /// Nothing in this stub raises Starting, since it has no dragging at all; in the library
        /// the service raises it when a window drag begins, and a handler that sets Cancel stops
        /// that drag.
        /// </summary>
        public event EventHandler<StateServiceStartingEventArgs> Starting;
    }

    /// <summary>A window of its own holding strips undocked from a dock.</summary>
    public partial class FloatingWindow : RadForm
    {
        public FloatingWindow(RadDock dockManager)
        {
            this.DockManager = dockManager;
            this.ShowInTaskbar = false;
        }

        public RadDock DockManager { get; }
    }

    /// <summary>The docking guides shown while a window is dragged: left, top, right, bottom and center.</summary>
    public partial class DockingGuidesElement : LightVisualElement
    {
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            foreach (DockPosition position in new[] { DockPosition.Left, DockPosition.Top, DockPosition.Right, DockPosition.Bottom, DockPosition.Fill })
            {
                this.AddPart(new LightVisualElement { Name = position.ToString(), Class = "DockingGuide" });
            }
        }
    }

    public partial class DockingGuidesControl : RadControl
    {
        public DockingGuidesElement GuidesElement { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.GuidesElement = this.AddPart(new DockingGuidesElement());
        }
    }

    public partial class QuickNavigatorListItem : RadButtonElement
    {
        public QuickNavigatorListItem(DockWindow window)
        {
            this.Window = window;
            this.Text = window != null ? window.Text : string.Empty;
        }

        public DockWindow Window { get; }
    }

    /// <summary>A titled list of windows in the quick navigator.</summary>
    public partial class QuickNavigatorList : LightVisualElement
    {
        public RadLabelElement Header { get; private set; }
        public StackLayoutPanel ItemsPanel { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.Header = this.AddPart(new RadLabelElement());
            this.ItemsPanel = this.AddPart(new StackLayoutPanel());
        }

        internal void SetWindows(IEnumerable<DockWindow> windows)
        {
            this.ItemsPanel.Children.Clear();
            foreach (DockWindow window in windows)
            {
                this.ItemsPanel.Children.Add(new QuickNavigatorListItem(window));
            }
        }
    }

    /// <summary>Header, footer and the lists of tool and document windows to switch to.</summary>
    public partial class QuickNavigatorElement : LightVisualElement
    {
        public RadLabelElement HeaderElement { get; private set; }
        public RadLabelElement FooterElement { get; private set; }
        public QuickNavigatorList ToolWindowList { get; private set; }
        public QuickNavigatorList DocumentWindowList { get; private set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.HeaderElement = this.AddPart(new RadLabelElement());
            this.FooterElement = this.AddPart(new RadLabelElement());
            DockLayoutPanel lists = this.AddPart(new DockLayoutPanel());
            this.ToolWindowList = new QuickNavigatorList();
            this.DocumentWindowList = new QuickNavigatorList();
            lists.Children.Add(this.ToolWindowList);
            lists.Children.Add(this.DocumentWindowList);
            this.ToolWindowList.Header.Text = "Active Tool Windows";
            this.DocumentWindowList.Header.Text = "Active Files";
        }
    }

    /// <summary>Lists a dock's windows to switch between; without a dock it lists one sample of each kind.</summary>
    public partial class QuickNavigator : RadControl
    {
        public QuickNavigator() : this(null) { }

        public QuickNavigator(RadDock dockManager)
        {
            this.DockManager = dockManager;
            IEnumerable<DockWindow> tools = dockManager != null ? dockManager.DockWindows.ToolWindows : new DockWindow[] { new ToolWindow("ToolWindow") };
            IEnumerable<DockWindow> documents = dockManager != null ? dockManager.DockWindows.DocumentWindows : new DockWindow[] { new DocumentWindow("DocumentWindow") };
            this.NavigatorElement.ToolWindowList.SetWindows(tools);
            this.NavigatorElement.DocumentWindowList.SetWindows(documents);
        }

        public RadDock DockManager { get; }
        public QuickNavigatorElement NavigatorElement { get; private set; }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.NavigatorElement = this.AddPart(new QuickNavigatorElement());
            this.AddPart(new Primitives.BorderPrimitive());
        }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>
    /// A split container laid out with tab strips of dock windows around a main document container.
    /// Docking beside a window splits that window's strip, in a new nested container when the
    /// direction differs from its container's.
    /// </summary>
    public partial class RadDock : RadSplitContainer
    {
        private readonly DockWindowCollection dockWindows = new DockWindowCollection();
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private DocumentContainer mainDocumentContainer;
        private DockWindow activeWindow;

        public RadDock()
        {
            // Panels of a dock sit side by side unless docking on top or bottom says otherwise.
            this.Orientation = Orientation.Vertical;
            this.SizeInfo = this.SizeInfo ?? new SplitPanelSizeInfo();
            this.DocumentManager = new DocumentManager(this);
            this.AutoHidePopup = new AutoHidePopup();
            // Only the drag-drop service is registered, so GetService gives null for every other
            // type in this stub, while the library's dock also serves others, such as its context
            // menu and redock services.
            this.services[typeof(DragDropService)] = new DragDropService();
            this.MainDocumentContainer = new DocumentContainer();
        }

        public event EventHandler<DockWindowCancelEventArgs> ActiveWindowChanging;
        public event RadDockTransactionCancelEventHandler TransactionCommitting;

        public DockWindowCollection DockWindows
        {
            get
            {
                this.DiscoverWindows(this);
                return this.dockWindows;
            }
        }

        public DocumentManager DocumentManager { get; }
        public AutoHidePopup AutoHidePopup { get; }

        /// <summary>The tabs of auto-hidden windows, one strip per side: left, top, right, bottom.</summary>
        public LightVisualElement TabStripsLayout { get; private set; }

        /// <summary>
        /// DragDropMode, SingleScreen, ShowDocumentCloseButton and ShowDocumentPinButton are only
        /// stored in this stub and nothing reads them; in the library they change how window drags
        /// behave and which buttons document tabs show.
        /// </summary>
        public DragDropMode DragDropMode { get; set; }
        public bool SingleScreen { get; set; }
        public bool ShowDocumentCloseButton { get; set; }
        public bool ShowDocumentPinButton { get; set; }

        /// <summary>True once the dock has a handle, that is it is shown and its layout can change.</summary>
        public bool IsLoaded => this.IsHandleCreated;

        public DocumentContainer MainDocumentContainer
        {
            get { return this.mainDocumentContainer; }
            set
            {
                if (this.mainDocumentContainer == value)
                {
                    return;
                }
                if (this.mainDocumentContainer != null && this.mainDocumentContainer.Parent != null && this.mainDocumentContainer.Controls.Count == 0)
                {
                    this.mainDocumentContainer.Parent.Controls.Remove(this.mainDocumentContainer);
                }
                this.mainDocumentContainer = value;
                if (value != null && value.Parent == null)
                {
                    this.Controls.Add(value);
                }
            }
        }

        public DockWindow ActiveWindow
        {
            get { return this.activeWindow; }
            set
            {
                if (this.activeWindow == value)
                {
                    return;
                }
                DockWindowCancelEventArgs args = new DockWindowCancelEventArgs(this.activeWindow, value);
                this.ActiveWindowChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    return;
                }
                this.activeWindow = value;
                if (value != null && value.DockState == DockState.TabbedDocument)
                {
                    this.DocumentManager.ActiveDocument = value;
                }
                if (value?.DockTabStrip != null)
                {
                    value.DockTabStrip.SelectedIndex = value.DockTabStrip.Windows.ToList().IndexOf(value);
                }
            }
        }

        public T GetService<T>() where T : class
        {
            object service;
            return this.services.TryGetValue(typeof(T), out service) ? (T)service : null;
        }

        protected override void CreateChildItems(RadElement parent)
        {
            base.CreateChildItems(parent);
            this.TabStripsLayout = this.AddPart(new LightVisualElement());
            foreach (DockPosition side in new[] { DockPosition.Left, DockPosition.Top, DockPosition.Right, DockPosition.Bottom })
            {
                this.TabStripsLayout.Children.Add(new AutoHideTabStripElement(side));
            }
        }

        internal void Register(DockWindow window)
        {
            window.DockManager = this;
            if (!this.dockWindows.Contains(window))
            {
                this.dockWindows.Add(window);
            }
        }

        /// <summary>Registers windows placed in strips directly (as a designer does), in control order.</summary>
        private void DiscoverWindows(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is DockWindow window)
                {
                    this.Register(window);
                }
                else
                {
                    this.DiscoverWindows(child);
                }
            }
        }

        /// <summary>Docks the window on a side of the dock, or with Fill among the documents.</summary>
        public void DockWindow(DockWindow window, DockPosition position)
        {
            if (!this.Commit(window, position == DockPosition.Fill ? DockState.TabbedDocument : DockState.Docked))
            {
                return;
            }
            this.Detach(window);
            if (position == DockPosition.Fill || window is DocumentWindow)
            {
                DocumentTabStrip strip = this.FindFirstStrip<DocumentTabStrip>(this.MainDocumentContainer);
                if (strip == null)
                {
                    strip = new DocumentTabStrip();
                    this.MainDocumentContainer.Controls.Add(strip);
                }
                this.AddToStrip(strip, window);
                this.PerformLayout();
                return;
            }

            ToolTabStrip toolStrip = new ToolTabStrip();
            this.Place(toolStrip, this, position);
            this.AddToStrip(toolStrip, window);
            this.PerformLayout();
        }

        /// <summary>Docks the window into the target's strip (Fill) or beside it on a side.</summary>
        public void DockWindow(DockWindow window, DockWindow target, DockPosition position)
        {
            DockTabStrip targetStrip = target?.DockTabStrip;
            if (targetStrip == null)
            {
                this.DockWindow(window, position);
                return;
            }
            DockState state = targetStrip is DocumentTabStrip ? DockState.TabbedDocument : DockState.Docked;
            if (!this.Commit(window, state))
            {
                return;
            }
            this.Detach(window);
            if (position == DockPosition.Fill)
            {
                this.AddToStrip(targetStrip, window);
                return;
            }

            DockTabStrip strip = targetStrip is DocumentTabStrip ? (DockTabStrip)new DocumentTabStrip() : new ToolTabStrip();
            this.Place(strip, targetStrip, position);
            this.AddToStrip(strip, window);
            this.PerformLayout();
        }

        public void AutoHideWindow(DockWindow window)
        {
            if (!this.Commit(window, DockState.AutoHide))
            {
                return;
            }
            DockPosition side = this.SideOf(window);
            this.Detach(window);
            this.Register(window);
            this.AutoHideStrip(side).Add(window);
            // While hidden, the window stays in the strip its popup shows.
            this.AutoHidePopup.ToolStrip.Controls.Add(window);
            window.SetStateCore(DockState.AutoHide);
            this.PerformLayout();
        }

        /// <summary>
        /// In this stub closing always hides the window and keeps it registered, so DisplayWindow
        /// can bring it back; the library follows the window's CloseAction, which for document
        /// windows by default closes and disposes them.
        /// </summary>
        public void CloseWindow(DockWindow window)
        {
            if (!this.Commit(window, DockState.Hidden))
            {
                return;
            }
            this.Detach(window);
            window.SetStateCore(DockState.Hidden);
            if (this.activeWindow == window)
            {
                this.activeWindow = null;
            }
            this.PerformLayout();
        }

        /// <summary>Shows a hidden or auto-hidden window again where it was before, and activates it.</summary>
        public void DisplayWindow(DockWindow window)
        {
            if (window.DockState == DockState.Hidden || window.DockState == DockState.AutoHide)
            {
                // A hidden tool window is docked here in a new strip on the left of the whole
                // dock, whatever its place was before; the library puts a redocked window back
                // where it was docked before. Setting DockState to Docked takes the same path
                // through SetWindowState below.
                DockPosition position = window is DocumentWindow || window.PreviousDockState == DockState.TabbedDocument ? DockPosition.Fill : DockPosition.Left;
                this.DockWindow(window, position);
            }
            this.ActiveWindow = window;
        }

        internal void SetWindowState(DockWindow window, DockState state)
        {
            switch (state)
            {
                case DockState.Hidden: this.CloseWindow(window); break;
                case DockState.AutoHide: this.AutoHideWindow(window); break;
                case DockState.TabbedDocument: this.DockWindow(window, DockPosition.Fill); break;
                case DockState.Docked: this.DockWindow(window, DockPosition.Left); break;
                case DockState.Floating:
                    if (this.Commit(window, state))
                    {
                        this.Detach(window);
                        // Floating only detaches the window and records the state here, so the
                        // window is left with no parent and is not shown; the library moves it
                        // into a floating form of its own.
                        window.SetStateCore(DockState.Floating);
                    }
                    break;
            }
        }

        private bool Commit(DockWindow window, DockState state)
        {
            this.Register(window);
            RadDockTransactionCancelEventArgs args = new RadDockTransactionCancelEventArgs(window, state);
            this.TransactionCommitting?.Invoke(this, args);
            return !args.Cancel;
        }

        private void AddToStrip(DockTabStrip strip, DockWindow window, bool inLayoutOrder = false)
        {
            bool inFront = !inLayoutOrder && strip is DocumentTabStrip && this.DocumentManager.DocumentInsertOrder == DockWindowInsertOrder.InFront;
            strip.Controls.Add(window);
            if (inFront)
            {
                strip.Controls.SetChildIndex(window, 0);
                strip.SelectedIndex = 0;
            }
            if (strip is ToolTabStrip tools)
            {
                tools.UpdateCaption();
            }
        }

        /// <summary>Puts a new strip beside a panel, nesting a container when the side's direction differs from the panel's container.</summary>
        private void Place(DockTabStrip strip, SplitPanel beside, DockPosition position)
        {
            Orientation orientation = position == DockPosition.Left || position == DockPosition.Right ? Orientation.Vertical : Orientation.Horizontal;
            bool before = position == DockPosition.Left || position == DockPosition.Top;
            if (beside == this)
            {
                if (this.Orientation != orientation)
                {
                    this.WrapChildren(this, orientation);
                }
                this.Controls.Add(strip);
                this.Controls.SetChildIndex(strip, before ? 0 : this.Controls.Count - 1);
                return;
            }

            RadSplitContainer container = (RadSplitContainer)beside.Parent;
            int index = container.Controls.GetChildIndex(beside);
            if (container.Orientation != orientation && container.Controls.OfType<SplitPanel>().Count() == 1)
            {
                // A container holding only this panel just turns to the new direction.
                container.Orientation = orientation;
            }
            else if (container.Orientation != orientation)
            {
                RadSplitContainer nested = new RadSplitContainer { Orientation = orientation };
                container.Controls.Add(nested);
                container.Controls.SetChildIndex(nested, index);
                container.Controls.Remove(beside);
                nested.Controls.Add(beside);
                container = nested;
                index = 0;
            }
            container.Controls.Add(strip);
            container.Controls.SetChildIndex(strip, before ? index : index + 1);
        }

        /// <summary>Moves all panels of a container into a new nested one of the container's present direction.</summary>
        private void WrapChildren(RadSplitContainer container, Orientation newOrientation)
        {
            SplitPanel[] panels = container.Controls.OfType<SplitPanel>().ToArray();
            if (panels.Length > 1)
            {
                RadSplitContainer nested = new RadSplitContainer { Orientation = container.Orientation };
                foreach (SplitPanel panel in panels)
                {
                    container.Controls.Remove(panel);
                    nested.Controls.Add(panel);
                }
                container.Controls.Add(nested);
            }
            container.Orientation = newOrientation;
        }

        /// <summary>Takes a window out of its strip or auto-hide tabs; strips and containers left empty go too.</summary>
        private void Detach(DockWindow window)
        {
            foreach (AutoHideTabStripElement side in this.TabStripsLayout.Children.OfType<AutoHideTabStripElement>())
            {
                side.Remove(window);
            }
            DockTabStrip strip = window.DockTabStrip;
            if (strip == null)
            {
                return;
            }
            strip.Controls.Remove(window);
            Control empty = strip;
            while (empty != null && empty != this && empty != this.MainDocumentContainer && empty != this.AutoHidePopup.ToolStrip && empty.Controls.OfType<SplitPanel>().Count() == 0 && !(empty is DockTabStrip && ((DockTabStrip)empty).Windows.Any()))
            {
                Control parent = empty.Parent;
                parent?.Controls.Remove(empty);
                empty = parent is RadSplitContainer && parent.Controls.Count == 0 ? parent : null;
            }
        }

        private DockPosition SideOf(DockWindow window)
        {
            DockTabStrip strip = window.DockTabStrip;
            if (strip == null || !(strip.Parent is RadSplitContainer container))
            {
                return DockPosition.Right;
            }
            int index = container.Controls.GetChildIndex(strip);
            bool first = index <= container.Controls.Count / 2;
            return container.Orientation == Orientation.Vertical ? (first ? DockPosition.Left : DockPosition.Right) : (first ? DockPosition.Top : DockPosition.Bottom);
        }

        private AutoHideTabStripElement AutoHideStrip(DockPosition side)
        {
            return this.TabStripsLayout.Children.OfType<AutoHideTabStripElement>().First(s => s.Position == side);
        }

        internal T FindFirstStrip<T>(Control parent) where T : DockTabStrip
        {
            foreach (Control child in parent.Controls)
            {
                T strip = child as T ?? this.FindFirstStrip<T>(child);
                if (strip != null)
                {
                    return strip;
                }
            }
            return null;
        }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>
    /// The dock's layout as XML: nested containers with their direction, strips with their windows
    /// (by name) and the selected tab, and the windows out of the layout with their state.
    /// </summary>
    public partial class RadDock
    {
        public void SaveToXml(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                this.SaveToXml(stream);
            }
        }

        public void SaveToXml(Stream stream)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("DockLayout");
                this.WriteContainer(writer, this);
                writer.WriteStartElement("Detached");
                foreach (DockWindow window in this.DockWindows.Where(w => w.DockTabStrip == null))
                {
                    WriteWindow(writer, window);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        public void LoadFromXml(string fileName, bool throwOnUnknownWindow)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                this.LoadFromXml(stream, throwOnUnknownWindow);
            }
        }

        /// <summary>
        /// Rebuilds the layout from XML saved by SaveToXml, placing the dock's windows by name;
        /// a window the XML does not name is hidden, a name with no window is skipped unless
        /// throwOnUnknownWindow.
        /// </summary>
        public void LoadFromXml(Stream stream, bool throwOnUnknownWindow)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            XmlElement root = document.DocumentElement;
            XmlElement layout = root?["Container"];
            if (root == null || root.Name != "DockLayout" || layout == null)
            {
                throw new InvalidDataException("Not a dock layout.");
            }

            // Panels are laid out once the whole layout is read, from the lengths it gives them.
            this.SuspendLayout();
            try
            {
                this.ReadLayout(root, layout, throwOnUnknownWindow);
            }
            finally
            {
                this.ResumeLayout(false);
            }
            LayoutContainers(this);
        }

        /// <summary>Lays out a container, then the containers in it, so each uses its panels' loaded lengths.</summary>
        private static void LayoutContainers(RadSplitContainer container)
        {
            container.PerformLayout();
            foreach (RadSplitContainer nested in container.Controls.OfType<RadSplitContainer>())
            {
                LayoutContainers(nested);
            }
        }

        private void ReadLayout(XmlElement root, XmlElement layout, bool throwOnUnknownWindow)
        {
            List<DockWindow> windows = this.DockWindows.ToList();
            foreach (DockWindow window in windows)
            {
                window.DockTabStrip?.Controls.Remove(window);
                window.SetStateCore(DockState.Hidden);
            }
            foreach (AutoHideTabStripElement side in this.TabStripsLayout.Children.OfType<AutoHideTabStripElement>())
            {
                side.Items.Clear();
                side.Children.Clear();
            }
            this.MainDocumentContainer.Controls.Clear();
            this.Controls.Clear();

            this.ReadContainer(layout, this, throwOnUnknownWindow);
            if (this.MainDocumentContainer.Parent == null)
            {
                this.Controls.Add(this.MainDocumentContainer);
            }

            XmlElement detached = root["Detached"];
            if (detached != null)
            {
                foreach (XmlElement node in detached.ChildNodes.OfType<XmlElement>())
                {
                    DockWindow window = this.FindWindow(node, throwOnUnknownWindow);
                    DockState state;
                    if (window == null || !Enum.TryParse(node.GetAttribute("State"), out state))
                    {
                        continue;
                    }
                    if (state == DockState.AutoHide)
                    {
                        DockPosition side;
                        Enum.TryParse(node.GetAttribute("Side"), out side);
                        this.AutoHideStrip(side == DockPosition.Fill ? DockPosition.Right : side).Add(window);
                    }
                    window.SetStateCore(state);
                }
            }
        }

        private void WriteContainer(XmlWriter writer, RadSplitContainer container)
        {
            writer.WriteStartElement("Container");
            writer.WriteAttributeString("Orientation", container.Orientation.ToString());
            writer.WriteAttributeString("Main", XmlConvert.ToString(container == this.MainDocumentContainer));
            WriteSize(writer, container);
            foreach (Control child in container.Controls)
            {
                if (child is DockTabStrip strip)
                {
                    writer.WriteStartElement(strip is DocumentTabStrip ? "DocumentStrip" : "ToolStrip");
                    writer.WriteAttributeString("SelectedIndex", XmlConvert.ToString(strip.SelectedIndex));
                    WriteSize(writer, strip);
                    foreach (DockWindow window in strip.Windows)
                    {
                        WriteWindow(writer, window);
                    }
                    writer.WriteEndElement();
                }
                else if (child is RadSplitContainer nested)
                {
                    this.WriteContainer(writer, nested);
                }
            }
            writer.WriteEndElement();
        }

        private void WriteWindow(XmlWriter writer, DockWindow window)
        {
            writer.WriteStartElement("Window");
            writer.WriteAttributeString("Name", window.Name);
            writer.WriteAttributeString("Text", window.Text);
            writer.WriteAttributeString("State", window.DockState.ToString());
            if (window.DockState == DockState.AutoHide)
            {
                AutoHideTabStripElement side = this.TabStripsLayout.Children.OfType<AutoHideTabStripElement>().FirstOrDefault(s => s.Items.Any(i => i.Window == window));
                writer.WriteAttributeString("Side", (side?.Position ?? DockPosition.Right).ToString());
            }
            writer.WriteEndElement();
        }

        private static void WriteSize(XmlWriter writer, Control control)
        {
            writer.WriteAttributeString("Width", XmlConvert.ToString(control.Width));
            writer.WriteAttributeString("Height", XmlConvert.ToString(control.Height));
        }

        private static void ReadSize(XmlElement node, Control control)
        {
            int width, height;
            if (int.TryParse(node.GetAttribute("Width"), out width) && int.TryParse(node.GetAttribute("Height"), out height))
            {
                control.Size = new Size(width, height);
            }
        }

        private void ReadContainer(XmlElement node, RadSplitContainer container, bool throwOnUnknownWindow)
        {
            Orientation orientation;
            if (Enum.TryParse(node.GetAttribute("Orientation"), out orientation))
            {
                container.Orientation = orientation;
            }
            if (container != this)
            {
                ReadSize(node, container);
            }
            container.SuspendLayout();
            foreach (XmlElement child in node.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "Container")
                {
                    RadSplitContainer nested = child.GetAttribute("Main") == "true" ? this.MainDocumentContainer : new RadSplitContainer();
                    container.Controls.Add(nested);
                    this.ReadContainer(child, nested, throwOnUnknownWindow);
                }
                else if (child.Name == "ToolStrip" || child.Name == "DocumentStrip")
                {
                    DockTabStrip strip = child.Name == "ToolStrip" ? (DockTabStrip)new ToolTabStrip() : new DocumentTabStrip();
                    container.Controls.Add(strip);
                    ReadSize(child, strip);
                    foreach (XmlElement windowNode in child.ChildNodes.OfType<XmlElement>())
                    {
                        DockWindow window = this.FindWindow(windowNode, throwOnUnknownWindow);
                        if (window != null)
                        {
                            this.AddToStrip(strip, window, true);
                        }
                    }
                    int selected;
                    if (int.TryParse(child.GetAttribute("SelectedIndex"), out selected) && selected < strip.Windows.Count())
                    {
                        strip.SelectedIndex = selected;
                    }
                }
            }
            container.ResumeLayout(false);
        }

        private DockWindow FindWindow(XmlElement node, bool throwOnUnknownWindow)
        {
            string name = node.GetAttribute("Name");
            DockWindow window = this.dockWindows.Find(name);
            if (window == null && throwOnUnknownWindow)
            {
                throw new InvalidDataException("The layout names a window the dock does not have: " + name);
            }
            return window;
        }
    }
}
