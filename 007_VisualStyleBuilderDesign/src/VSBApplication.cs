/*
 * Acts as the single shared entry point of the style builder. It owns the builder's settings, undo
 * history, drag-drop service, theme view model, storage and command managers and the current view
 * selection. Components talk to each other through integer-keyed messages held in weakly
 * referenced listener lists. A message is either delivered at once or queued and delivered later
 * through a hidden control's BeginInvoke, and the message handler can consume it first in both
 * cases. The class also hooks theme resolution and window messages so that builder forms get the
 * configured UI theme, builds the context actions for control, item and element metadata, and
 * manages the splash form and the recreation of the instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using VisualStyleBuilder.Design.Properties;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// The main facade of the builder application.
    /// </summary>
    public class VSBApplication : DisposableObject, IMessageListener
    {
        /// <summary>
        /// Win32 message that a window receives when it is about to be shown or hidden;
        /// PreviewWndProc reacts to it by theming the window's form.
        /// </summary>
        private const int WM_SHOWWINDOW = 0x0018;

        /// <summary>
        /// Created on the first read of Instance and cleared by RecreateInstance, so the next read
        /// builds a fresh facade.
        /// </summary>
        private static VSBApplication instance;
        private HistoryService historyService;
        private VsbDragDropService dragDropService;
        private ThemeViewModel themeViewModel;
        private VsbCommandManager commandManager;
        private VsbThemeStorageManager storageManager;

        private VsbMainForm vsbMainForm;
        private string previewThemeName;

        private VsbViewSelection viewSelection;

        private VsbSettings settings;
        /// <summary>
        /// Maps a message id to the listeners registered for it. A list is added on the first
        /// AddMessageListener for an id and removed once RemoveMessageListener leaves it empty.
        /// </summary>
        private Dictionary<int, WeakReferenceList<IVsbMessageListener>> messageListeners;
        /// <summary>
        /// Posted messages waiting for delivery. Each Post enqueues one message and schedules one
        /// OnPostMessage call, and that call dequeues exactly one message, so delivery keeps
        /// posting order.
        /// </summary>
        private Queue<VsbMessage> messageQueue;
        /// <summary>
        /// Hidden control used only to marshal posted messages back onto the thread that created
        /// it.
        /// </summary>
        private Control messageInvoker;
        private string layoutPersistencyFile;
        private VsbApplicationMessageHandler messageHandler;

        /// <summary>
        /// Default actions for element, item and control metadata, filled by
        /// InitializeMetadataActions and cleared on dispose.
        /// </summary>
        internal List<VsbMetadataAction> defaultElementMetadataActions;
        internal List<VsbMetadataAction> defaultItemMetadataActions;
        internal List<VsbMetadataAction> defaultControlMetadataActions;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VSBApplication"/> class. 
        /// Private constructor that ensures singleton.
        /// </summary>
        private VSBApplication()
        {
            // The resolver hook and the message filter registration let this instance see every
            // style builder resolution and every window message; DisposeManagedResources undoes
            // both.
            ThemeResolutionService.ResolveStyleBuilder += new ResolveStyleBuilderEventHandler(ThemeResolutionService_ResolveStyleBuilder);
            RadMessageFilter.Instance.AddListener(this);

            this.settings = new VsbSettings();
            // Load runs before the PropertyChanged subscription, so changes raised while loading
            // never reach OnSettings_PropertyChanged, which could not dispatch yet anyway because
            // no message handler exists at this point.
            this.settings.Load();
            this.settings.PropertyChanged += this.OnSettings_PropertyChanged;

            this.viewSelection = new VsbViewSelection();
            this.dragDropService = new VsbDragDropService();
            this.historyService = new HistoryService();
            // Must be set before anything dispatches, because DispatchMessage calls the handler
            // without a null check.
            this.MessageHandler = new VsbApplicationMessageHandler();
            this.messageInvoker = new Control();
            // Forces creation of the window handle, which BeginInvoke requires in order to post
            // OnPostMessage.
            this.messageInvoker.CreateControl();

            this.messageQueue = new Queue<VsbMessage>();
            this.messageListeners = new Dictionary<int, WeakReferenceList<IVsbMessageListener>>();

            this.themeViewModel = new ThemeViewModel();
            // The listener dictionary must already exist here. The view model is registered for
            // the two messages it tracks: themed controls being loaded and the selected state
            // changing.
            this.AddMessageListener((int)VsbMessageType.ThemedControlLoaded, this.themeViewModel);
            this.AddMessageListener((int)VsbMessageType.SelectedStateChanged, this.themeViewModel);
            this.previewThemeName = "VSB_Preview_Theme";
            this.storageManager = new VsbThemeStorageManager();
            this.commandManager = new VsbCommandManager();
            this.layoutPersistencyFile = VsbSettings.LayoutFile;
            // Makes sure the preview theme exists so that RegisterStyleBuilder calls against
            // PreviewThemeName have a target.
            ThemeResolutionService.EnsureThemeRegistered(this.previewThemeName);
            // Runs last because the action delegates use storageManager and commandManager, which
            // are created above.
            this.InitializeMetadataActions();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the single application instance.
        /// </summary>
        public static VSBApplication Instance
        {
            get
            {
                // Lazy creation with no locking. The first access runs the constructor, which
                // hooks global services and registers the preview theme.
                if (VSBApplication.instance == null)
                {
                    VSBApplication.instance = new VSBApplication();
                }
                return VSBApplication.instance;
            }
        }

        /// <summary>
        /// Gets the settings of the builder.
        /// </summary>
        public VsbSettings Settings
        {
            get
            {
                return this.settings;
            }
        }

        /// <summary>
        /// Gets or sets the layout persistency file used by the layout service.
        /// </summary>
        public string LayoutPersistencyFile
        {
            get
            {
                return this.layoutPersistencyFile;
            }
            set
            {
                this.layoutPersistencyFile = value;
            }
        }

        /// <summary>
        /// Gets the undo/redo history service of the builder.
        /// </summary>
        public HistoryService HistoryService
        {
            get
            {
                return this.historyService;
            }
        }

        /// <summary>
        /// Gets the drag and drop service of the builder.
        /// </summary>
        public VsbDragDropService DragDropService
        {
            get
            {
                return this.dragDropService;
            }
        }

        /// <summary>
        /// Gets the name used for a theme instance that controls the current preview state.
        /// </summary>
        public string PreviewThemeName
        {
            get
            {
                return this.previewThemeName;
            }
        }

        /// <summary>
        /// Gets the name of the known theme that is always registered by VSB.
        /// </summary>
        public string DummyThemeName
        {
            get
            {
                // Returns the same value as PreviewThemeName; both properties name the same
                // registered theme.
                return previewThemeName;
            }
        }

        /// <summary>
        /// The current selection shared by the views; ResetItemSettings clears its cached groups
        /// after changing styles.
        /// </summary>
        public VsbViewSelection ViewSelection
        {
            get
            {
                return this.viewSelection;
            }
        }

        /// <summary>
        /// Gets the main-application form of VSB.
        /// </summary>
        public VsbMainForm View
        {
            get
            {
                // The form is created on first access, and ViewCreated is sent synchronously
                // afterwards. The field is already set by then, so listeners that read View during
                // that message get the same form and do not recurse.
                if (this.vsbMainForm == null)
                {
                    this.vsbMainForm = new VsbMainForm();
                    this.DispatchMessage(new VsbMessage((int)VsbMessageType.ViewCreated, this.vsbMainForm, this));
                }

                return this.vsbMainForm;
            }
        }

        /// <summary>
        /// Gets the data <see cref="ThemeViewModel"/> that serves the various views of the builder.
        /// </summary>
        public ThemeViewModel ViewModel
        {
            get
            {
                return this.themeViewModel;
            }
        }

        /// <summary>
        /// Gets the manager used to save and load theme files.
        /// </summary>
        public VsbThemeStorageManager StorageManager
        {
            get
            {
                return this.storageManager;
            }
        }

        /// <summary>
        /// Gets the application's command manager.
        /// </summary>
        public VsbCommandManager CommandManager
        {
            get
            {
                return this.commandManager;
            }
        }

        /// <summary>
        /// The property grid editor that is editing now, if any (PropertyGridEditor sets it).
        /// </summary>
        public IInputEditor ActiveEditor { get; set; }

        /// <summary>
        /// Setting the same handler again does nothing and null throws. The previous handler is
        /// detached by clearing its Facade before the new one is attached, so only the current
        /// handler refers back to this facade.
        /// </summary>
        public VsbApplicationMessageHandler MessageHandler
        {
            get
            {
                return this.messageHandler;
            }
            set
            {
                if (this.messageHandler == value)
                {
                    return;
                }

                if (value == null)
                {
                    throw new ArgumentNullException("MessageHandler");
                }

                if (this.messageHandler != null)
                {
                    this.messageHandler.Facade = null;
                }

                this.messageHandler = value;
                this.messageHandler.Facade = this;
            }
        }

        #endregion

        #region Load \ Save

        /// <summary>
        /// Forwards every settings change as a SettingsPropertyChanged message whose payload is the
        /// property name, delivered synchronously.
        /// </summary>
        private void OnSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            VsbMessage message = new VsbMessage((int)VsbMessageType.SettingsPropertyChanged, e.PropertyName, this);
            this.DispatchMessage(message);
        }
        #endregion

        /// <summary>
        /// Keeps the resolved builder only for the preview theme or the theme named in settings,
        /// and clears e.Builder for every other theme name. For example, with settings.ThemeName
        /// "X", a request for "X" keeps its builder and a request for "Y" gets null.
        /// </summary>
        private void ThemeResolutionService_ResolveStyleBuilder(object sender, ResolveStyleBuilderEventArgs e)
        {
            if (e.ThemeName == this.previewThemeName || e.ThemeName == this.settings.ThemeName)
            {
                return;
            }

            e.Builder = null;
        }

        /// <summary>
        /// Registers a view component as a listener of a certain message.
        /// </summary>
        /// <remarks>
        /// The listeners are stored as weak references so if they are not removed before going our of scope, every is fine.
        /// </remarks>
        /// <param name="messageId"></param>
        /// <param name="listener"></param>
        public void AddMessageListener(int messageId, IVsbMessageListener listener)
        {
            // Passing true creates and stores an empty list the first time an id gets a listener.
            WeakReferenceList<IVsbMessageListener> listeners = GetListeners(messageId, true);
            listeners.Add(listener);
        }

        /// <summary>
        /// Removes a view component as a listener of a certain message.
        /// </summary>
        /// <remarks>
        /// The listeners are stored as weak references so if they are not removed before going our of scope, every is fine.
        /// </remarks>
        /// <param name="messageId"></param>
        /// <param name="listener"></param>
        public void RemoveMessageListener(int messageId, IVsbMessageListener listener)
        {
            // Passing false avoids creating a list only to remove from it. Once the list reports
            // zero entries its id is dropped, so later dispatches for that id find no list.
            WeakReferenceList<IVsbMessageListener> listeners = GetListeners(messageId, false);
            if (listeners != null)
            {
                listeners.Remove(listener);

                if (listeners.Count == 0)
                {
                    this.messageListeners.Remove(messageId);
                }
            }
        }

        /// <summary>
        /// Sends a message to all listeners immediately.
        /// </summary>
        /// <param name="message"></param>
        public void DispatchMessage(VsbMessage message)
        {
            this.DispatchMessage(message, MessageDispatchMode.Send);
        }

        /// <summary>
        /// Sends or posts a message to all listeners.
        /// </summary>
        /// <remarks>
        /// This method can be used by the view components to send messages to other components that need to be aware of changes
        /// in the state of the theme.
        /// </remarks>
        /// <param name="message">The specific message about to be sent.</param>
        /// <param name="mode">The dispatch mode in which to send the message.</param>
        public void DispatchMessage(VsbMessage message, MessageDispatchMode mode)
        {
            // If the handler reports the message as handled, delivery stops in both modes, so a
            // consumed posted message is never queued.
            if (this.messageHandler.PrePocessMessage(message))
            {
                return;
            }

            switch (mode)
            {
                case MessageDispatchMode.Send:
                    // Listeners run on the caller's thread before DispatchMessage returns.
                    NotifyMessageListeners(message);
                    break;
                case MessageDispatchMode.Post:
                    // Enqueueing comes before BeginInvoke so the queue already holds the message
                    // when OnPostMessage runs. A mode other than Send or Post does nothing.
                    messageQueue.Enqueue(message);
                    this.messageInvoker.BeginInvoke(new MethodInvoker(OnPostMessage));
                    break;
            }
        }

        private void NotifyMessageListeners(VsbMessage message)
        {
            // Only listeners registered for message.Id are called. An id with no list is a no-op.
            WeakReferenceList<IVsbMessageListener> listeners = this.GetListeners(message.Id, false);
            if (listeners != null)
            {
                foreach (IVsbMessageListener listener in listeners)
                {
                    listener.ProcessMessage(message);
                }
            }
        }

        /// <summary>
        /// TryGetValue leaves listeners null for an unknown id. A new list is created and stored
        /// only when createNew is true, otherwise null is returned.
        /// </summary>
        private WeakReferenceList<IVsbMessageListener> GetListeners(int messageId, bool createNew)
        {
            WeakReferenceList<IVsbMessageListener> listeners;
            this.messageListeners.TryGetValue(messageId, out listeners);

            if (listeners == null && createNew)
            {
                listeners = new WeakReferenceList<IVsbMessageListener>(true);
                this.messageListeners.Add(messageId, listeners);
            }

            return listeners;
        }

        private void OnPostMessage()
        {
            // Each BeginInvoke is paired with one Enqueue, so the queue holds at least one message
            // whenever this runs.
            VsbMessage message = messageQueue.Dequeue();

            this.NotifyMessageListeners(message);
        }

        /// <summary>
        /// Shows the reuse action as checked exactly when the owning control metadata already has a
        /// Reusable relation for this item; ToggleReuseStyleSupport reads this checked state.
        /// </summary>
        private void InitializeUISettingsForReuseStyleAction(object sender, MetadataActionEventArgs e)
        {
            VsbItemMetadata itemMetadata = e.ElementMetadata as VsbItemMetadata;
            StyleRegistration registration = e.ElementMetadata.ControlMetadata.FindRelation(itemMetadata, BuilderRegistrationType.Reusable);
            e.UIProperties.IsChecked = (registration != null);
        }

        /// <summary>
        /// Same as the reuse initializer, but for a Custom relation; ToggleCustomStyleSupport reads
        /// the result.
        /// </summary>
        private void InitializeUISettingsForProvideCustomStyleAction(object sender, MetadataActionEventArgs e)
        {
            VsbItemMetadata itemMetadata = e.ElementMetadata as VsbItemMetadata;
            StyleRegistration registration = e.ElementMetadata.ControlMetadata.FindRelation(itemMetadata, BuilderRegistrationType.Custom);
            e.UIProperties.IsChecked = (registration != null);
        }

        /// <summary>
        /// Copy is disabled only for control-level metadata and enabled for item and element
        /// metadata.
        /// </summary>
        private void InitializeCopyItemStylesAction(object sender, MetadataActionEventArgs e)
        {
            e.UIProperties.IsEnabled = !(e.ElementMetadata is VsbControlMetadata);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so CanPasteStyles is never called while nothing has been
        /// copied; paste is enabled only when the copied root is accepted for this target.
        /// </summary>
        private void InitializePasteItemStylesAction(object sender, MetadataActionEventArgs e)
        {
            bool storageHasCopiedItems = this.storageManager.CopiedStyleRootMetadata != null;
            e.UIProperties.IsEnabled = storageHasCopiedItems && this.storageManager.CanPasteStyles(this.storageManager.CopiedStyleRootMetadata, e.ElementMetadata);
        }

        /// <summary>
        /// Copying and pasting go through the command manager with the target metadata instead of
        /// touching the storage manager directly.
        /// </summary>
        private void CopyItemStyles(object sender, MetadataActionEventArgs e)
        {
            this.commandManager.ExecuteCommand(CommandID.CopyStyles, e.ElementMetadata);
        }

        private void PasteItemStyles(object sender, MetadataActionEventArgs e)
        {
            this.commandManager.ExecuteCommand(CommandID.PasteStyles, e.ElementMetadata);
        }

        private void ResetItemSettings(object sender, MetadataActionEventArgs e)
        {
            VsbItemMetadata itemMetadata = e.ElementMetadata as VsbItemMetadata;
            // The style group registered for this item. An item without one has nothing to reset.
            StyleGroup registration = itemMetadata.ControlMetadata.GetStyleBuilderRegistration(itemMetadata);

            if (registration == null)
            {
                return;
            }

            StyleGroup newRegistration = registration;
            string itemRole = itemMetadata.ItemThemeRole;

            // at runtime ChildElementInfos returns the root element of the element tree
            IEnumerable<string> stateNames = itemMetadata.StateManager == null ? new string[] { itemRole } : itemMetadata.StateManager.GetAvailableStates(itemRole).GetStatesEnumerator();
            // Without a state manager, the item role itself is the only state name; otherwise
            // every state available for that role is used. Every child element and state pair that
            // has a property setting group has that group removed from the item's registration.
            // For example, 3 child elements and 4 states give up to 12 removals.
            foreach (VsbElementMetadata elementInfo in itemMetadata.ChildElementInfos)
            {
                foreach (string stateName in stateNames)
                {
                    PropertySettingGroup settingGroup = StylesheetHelper.Instance.GetStyles(elementInfo, stateName);
                    if (settingGroup != null)
                    {
                        StylesheetHelper.Instance.RemovePropertySettingGroupFromStylesheet(newRegistration, settingGroup);
                    }
                }
            }

            // After the stylesheet changes, the preview control's style settings are reset and the
            // theme service is resynchronized so the preview drops the removed styles. The
            // selection's cached groups are then cleared and StyleSettingsChanged is sent
            // synchronously.
            itemMetadata.ControlMetadata.ResetPreviewControlStyleSettings();
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();

            Instance.viewSelection.ResetCachedGroups();
            VsbMessage message = new VsbMessage((int)VsbMessageType.StyleSettingsChanged, itemMetadata, this);
            Instance.DispatchMessage(message);
        }

        /// <summary>
        /// The checked state set by the reuse initializer reflects the current relation, so checked
        /// means remove and unchecked means add. The item's registration is then unregistered and
        /// registered again under the preview theme, control styles are detached, and the theme
        /// service is resynchronized to pick up the new relation.
        /// </summary>
        private void ToggleReuseStyleSupport(object sender, MetadataActionEventArgs e)
        {
            VsbItemMetadata itemMetadata = e.ElementMetadata as VsbItemMetadata;
            VsbControlMetadata controlMetadata = e.ElementMetadata.ControlMetadata;
            BuilderRegistrationType registrationType = BuilderRegistrationType.Reusable;

            if (e.UIProperties.IsChecked)
            {
                controlMetadata.RemoveRelationForItem(itemMetadata, registrationType);
            }
            else
            {
                controlMetadata.AddRelationForItem(itemMetadata, registrationType);
            }

            StyleGroup registration = controlMetadata.GetStyleBuilderRegistration(e.ElementMetadata);
            ThemeResolutionService.UnregisterStyleSheetBuilder(registration);
            ThemeResolutionService.RegisterStyleBuilder(registration, Instance.PreviewThemeName);
            VsbHelperMethods.DetachAllControlsStyles();
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
        }

        /// <summary>
        /// Mirrors ToggleReuseStyleSupport, but with the Custom relation type; the checked state
        /// comes from the custom-style initializer.
        /// </summary>
        private void ToggleCustomStyleSupport(object sender, MetadataActionEventArgs e)
        {
            VsbItemMetadata itemMetadata = e.ElementMetadata as VsbItemMetadata;
            VsbControlMetadata controlMetadata = e.ElementMetadata.ControlMetadata;
            BuilderRegistrationType registrationType = BuilderRegistrationType.Custom;

            if (e.UIProperties.IsChecked)
            {
                controlMetadata.RemoveRelationForItem(itemMetadata, registrationType);
            }
            else
            {
                controlMetadata.AddRelationForItem(itemMetadata, registrationType);
            }

            StyleGroup registration = controlMetadata.GetStyleBuilderRegistration(e.ElementMetadata);
            ThemeResolutionService.UnregisterStyleSheetBuilder(registration);
            ThemeResolutionService.RegisterStyleBuilder(registration, Instance.PreviewThemeName);
            VsbHelperMethods.DetachAllControlsStyles();
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
        }

        /// <summary>
        /// Resets with theme synchronization, then announces the reset with a synchronous
        /// ControlStylesReset message carrying the metadata.
        /// </summary>
        private void ResetMetadataControlSettings(object sender, MetadataActionEventArgs e)
        {
            this.ResetMetadataControlSettings(e.ElementMetadata, true);

            VsbMessage message = new VsbMessage((int)VsbMessageType.ControlStylesReset, e.ElementMetadata, this);
            Instance.DispatchMessage(message);
        }

        /// <summary>
        /// Control metadata resets all of its registrations; any other metadata resets only the
        /// style group its owning control registers for it. Each group loses all of its property
        /// setting groups, and the preview control's style settings are reset once for each
        /// registration with a non-empty ControlType. When synchronizeTheme is false,
        /// resynchronizing the theme service is left to the caller.
        /// </summary>
        internal void ResetMetadataControlSettings(VsbElementMetadata metadata, bool synchronizeTheme)
        {
            VsbControlMetadata controlMetadata = metadata as VsbControlMetadata;
            List<StyleGroup> groups = new List<StyleGroup>();

            if (controlMetadata == null)
            {
                controlMetadata = metadata.ControlMetadata;
                StyleGroup styleGroup = controlMetadata.GetStyleBuilderRegistration(metadata);
                groups.Add(styleGroup);
            }
            else
            {
                groups.AddRange((metadata as VsbControlMetadata).Registrations);
            }

            foreach (StyleGroup group in groups)
            {
                group.PropertySettingGroups.Clear();
                foreach (StyleRegistration registration in group.Registrations)
                {
                    if (!string.IsNullOrEmpty(registration.ControlType))
                    {
                        controlMetadata.ResetPreviewControlStyleSettings();
                    }
                }
            }

            if (synchronizeTheme)
            {
                StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            }
        }

        /// <summary>
        /// Control actions have no UI initializer. Item actions toggle reuse, toggle custom style
        /// and reset item styles, with the toggles reading their checked state from the matching
        /// initializers. Element actions copy and paste styles, with initializers that enable or
        /// disable them.
        /// </summary>
        private void InitializeMetadataActions()
        {
            this.defaultControlMetadataActions = new List<VsbMetadataAction>();
            this.defaultControlMetadataActions.Add(new VsbMetadataAction("Reset &Control Styles", this.ResetMetadataControlSettings, null));

            this.defaultItemMetadataActions = new List<VsbMetadataAction>();
            this.defaultItemMetadataActions.Add(new VsbMetadataAction("&Reuse Item Style on Other Controls", this.ToggleReuseStyleSupport, this.InitializeUISettingsForReuseStyleAction));
            this.defaultItemMetadataActions.Add(new VsbMetadataAction("&Define Custom Style for Item on This Control", this.ToggleCustomStyleSupport, this.InitializeUISettingsForProvideCustomStyleAction));
            this.defaultItemMetadataActions.Add(new VsbMetadataAction("R&eset Item Styles", this.ResetItemSettings, null));

            this.defaultElementMetadataActions = new List<VsbMetadataAction>();
            this.defaultElementMetadataActions.Add(new VsbMetadataAction("C&opy Element Styles", this.CopyItemStyles, this.InitializeCopyItemStylesAction));
            this.defaultElementMetadataActions.Add(new VsbMetadataAction("&Paste Element Styles", this.PasteItemStyles, this.InitializePasteItemStylesAction));
        }

        /// <summary>
        /// Show the RadForm.
        /// </summary>
        /// <param name="form"></param>
        public void ShowForm(RadForm form)
        {
            // Centers the form on the screen, gives it the main icon unless it already has that
            // icon object, and applies the configured UI theme to the whole control tree before
            // showing it.
            form.StartPosition = FormStartPosition.CenterScreen;
            if (form.Icon != Resources.VsbMainIcon)
            {
                form.Icon = Resources.VsbMainIcon;
            }

            ThemeResolutionService.ApplyThemeToControlTree(form, this.settings.ThemeName);
            form.Show();
        }

        /// <summary>
        /// ShowDialog for the RadForm.
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public DialogResult ShowDialog(RadForm form)
        {
            // Same preparation as ShowForm, but the form is centered on its parent and shown
            // modally; the dialog result is returned to the caller.
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.Icon != Resources.VsbMainIcon)
            {
                form.Icon = Resources.VsbMainIcon;
            }

            ThemeResolutionService.ApplyThemeToControlTree(form, this.settings.ThemeName);
            return form.ShowDialog();
        }

        /// <summary>
        /// Show a message box.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            // The theme name is set on RadMessageBox before showing, so the box matches the
            // builder's configured theme.
            RadMessageBox.SetThemeName(this.settings.ThemeName);
            return RadMessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Reset the style settings of a particular <see cref="RadProperty"/> for the given metadata.
        /// </summary>
        /// <param name="metadata"></param>
        /// <param name="property"></param>
        public void ResetStyleSettingForControlMetadata(VsbControlMetadata metadata, RadProperty property)
        {
            // Null metadata is ignored. The property's style settings are reset on the display
            // control's root element and on the root element of each direct child control that is
            // a component tree handler; deeper descendants are not visited.
            if (metadata == null)
                return;

            Control displayControl = metadata.GetDisplayControl();
            IComponentTreeHandler hander = displayControl as IComponentTreeHandler;
            if (hander != null)
            {
                ((RadElement)hander.RootElement).ResetStyleSettings(true, property);
            }
            foreach (Control ctrl in displayControl.Controls)
            {
                hander = ctrl as IComponentTreeHandler;
                if (hander != null)
                {
                    ((RadElement)hander.RootElement).ResetStyleSettings(true, property);
                }
            }
        }

        /// <summary>
        /// Does nothing without a selected state. The associated repository keys come back as one
        /// comma-separated string. For "A,B", both keys become current and the view scrolls to "A";
        /// an empty result clears the current keys. The view is filtered to applied repositories in
        /// every case, and reading View may create the main form.
        /// </summary>
        public void RefreshRepositoryUIForState(VsbViewSelection selection)
        {
            ItemStateViewModel itemStateModel = selection.SelectedState;
            if (itemStateModel == null)
            {
                return;
            }

            string appliedRepo = itemStateModel.GetAssociatedRepositoryItems(selection);
            if (!string.IsNullOrEmpty(appliedRepo))
            {
                this.View.RepositoryView.SetCurrentBasedOnString(appliedRepo);
                string[] repos = appliedRepo.Split(',');
                this.View.RepositoryView.ScrollToKey(repos[0]);
            }
            else
            {
                this.View.RepositoryView.SetCurrentBasedOnString(null);
            }

            this.View.RepositoryView.ShowOnlyAppliedRepositories();
        }

        /// <summary>
        /// Releases the current instance of the Visual Style Builder facade so that a new one is created on next access.
        /// </summary>
        public static void RecreateInstance()
        {
            // Does nothing when no instance exists. Otherwise the splash form is disposed, the
            // facade is disposed, which unhooks its global handlers, and the field is cleared. The
            // splash field is left set, but EnsureSplashCreated replaces a disposed form.
            if (instance == null)
            {
                return;
            }

            if (VSBApplication.splashForm != null)
            {
                VSBApplication.splashForm.Dispose();
            }

            VSBApplication.instance.Dispose();
            VSBApplication.instance = null;
        }

        /// <summary>
        /// Shared splash form. EnsureSplashCreated replaces it when it is null, disposing or
        /// already disposed.
        /// </summary>
        static SplashForm splashForm;
        static void EnsureSplashCreated()
        {
            if (VSBApplication.splashForm == null ||
                VSBApplication.splashForm.Disposing ||
                VSBApplication.splashForm.IsDisposed)
            {
                VSBApplication.splashForm = new SplashForm();
                VSBApplication.splashForm.Text = "Visual Style Builder";
                VSBApplication.splashForm.BackgroundImage = Resources.splash;
            }
        }

        public static void ShowSplash()
        {
            VSBApplication.EnsureSplashCreated();
            VSBApplication.splashForm.Show();
        }

        /// <summary>
        /// Does nothing when the splash is absent or already disposed. Otherwise it hides and
        /// disposes the splash and clears the field so the next show creates a new one.
        /// </summary>
        public static void HideSplash()
        {
            if (VSBApplication.splashForm == null ||
                VSBApplication.splashForm.Disposing ||
                VSBApplication.splashForm.IsDisposed)
            {
                return;
            }

            VSBApplication.splashForm.Hide();
            VSBApplication.splashForm.Dispose();
            VSBApplication.splashForm = null;
        }

        /// <summary>
        /// The splash stays visible while the View getter builds the main form, which on first use
        /// also constructs the facade. The splash is closed and disposed before the main form is
        /// shown without blocking.
        /// </summary>
        public static void ShowNonModalVSBWithSplashScreen()
        {
            VSBApplication.EnsureSplashCreated();
            VSBApplication.splashForm.Show();

            var vsb = VSBApplication.Instance.View;

            splashForm.Close();
            VSBApplication.splashForm.Dispose();
            vsb.Show();
        }

        /// <summary>
        /// Same sequence as the non-modal variant, except that ShowDialog blocks until the main
        /// form closes.
        /// </summary>
        public static void ShowModalVSBWithSplashScreen()
        {
            VSBApplication.EnsureSplashCreated();
            VSBApplication.splashForm.Show();

            var vsb = VSBApplication.Instance.View;

            splashForm.Close();
            VSBApplication.splashForm.Dispose();
            vsb.ShowDialog();
        }

        #region IMessageListener Members

        /// <summary>
        /// Requests the GetMessageNotifications hook so that PreviewWndProc receives window
        /// messages.
        /// </summary>
        InstalledHook IMessageListener.DesiredHook
        {
            get { return InstalledHook.GetMessageNotifications; }
        }

        MessagePreviewResult IMessageListener.PreviewMessage(ref Message msg)
        {
            // Never reports a message as processed, so this listener never alters message
            // delivery.
            return MessagePreviewResult.NotProcessed;
        }

        /// <summary>
        /// On WM_SHOWWINDOW, the form that owns the handle gets the configured UI theme if
        /// ShouldThemeForm accepts it. Handles that do not belong to a Form give null and are
        /// skipped.
        /// </summary>
        void IMessageListener.PreviewWndProc(Message msg)
        {
            if (msg.Msg == WM_SHOWWINDOW)
            {
                Form form = Control.FromHandle(msg.HWnd) as Form;
                if (ShouldThemeForm(form))
                {
                    ThemeResolutionService.ApplyThemeToControlTree(form, this.settings.ThemeName);
                }
            }
        }

        /// <summary>
        /// Rejects null, non-top-level forms and forms whose type is defined in the same assembly
        /// as RadDock; every other top-level form is themed.
        /// </summary>
        bool ShouldThemeForm(Form form)
        {
            if (form == null || !form.TopLevel)
            {
                return false;
            }

            if (form.GetType().Assembly == typeof(RadDock).Assembly)
            {
                return false;
            }

            return true;
        }

        void IMessageListener.PreviewSystemMessage(SystemMessage message, Message msg)
        {
        }

        /// <summary>
        /// Unregisters from the message filter without disposing anything; DisposeManagedResources
        /// also unregisters.
        /// </summary>
        public void RemoveListener()
        {
            RadMessageFilter.Instance.RemoveListener(this);
        }

        #endregion

        /// <summary>
        /// Both global hooks are removed first, so no theme resolution or window message reaches
        /// this instance while its members are torn down. The invoker, listener map, view model,
        /// selection, storage and command managers are then disposed or cleared and their fields
        /// nulled. The action lists are cleared and the drag-drop service is disposed.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            ThemeResolutionService.ResolveStyleBuilder -= ThemeResolutionService_ResolveStyleBuilder;
            RadMessageFilter.Instance.RemoveListener(this);
            this.messageInvoker.Dispose();
            this.messageInvoker = null;
            this.messageListeners.Clear();
            this.messageListeners = null;
            this.themeViewModel.Dispose();
            this.themeViewModel = null;
            this.viewSelection.Dispose();
            this.viewSelection = null;
            this.storageManager.Dispose();
            this.storageManager = null;
            this.commandManager.Dispose();
            this.commandManager = null;

            this.defaultControlMetadataActions.Clear();
            this.defaultItemMetadataActions.Clear();
            this.defaultElementMetadataActions.Clear();
            this.dragDropService.Dispose();

            base.DisposeManagedResources();
        }
    }
}
