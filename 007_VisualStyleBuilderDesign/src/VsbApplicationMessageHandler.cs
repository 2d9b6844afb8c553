/*
 * Routes application messages by id to handlers that update the shared view selection, the
 * stylesheet through StylesheetHelper, the storage manager's modified flag, the undo history and
 * the main view. Everything it touches is reached through the facade, which has to be assigned via
 * Facade before any routed message arrives. Handlers that change styles mark the theme modified
 * and mostly resynchronize styles with the theme resolution service. Resets and theme switches
 * also clear cached groups and, except for a plain theme load, the undo history. PrePocessMessage
 * returns true only for ApplicationClosed.
 */
namespace VisualStyleBuilder.Design
{
    using System;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.Data;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI.Docking;

    public class VsbApplicationMessageHandler
    {
        /// <summary>
        /// Application object shared by all handlers. It is set through the internal Facade setter.
        /// </summary>
        private VSBApplication facade;

        public VsbApplicationMessageHandler()
        {
        }

        /// <summary>
        /// Every id other than ApplicationClosed, whether routed or not, yields false. Ids without
        /// a case are ignored.
        /// </summary>
        public virtual bool PrePocessMessage(VsbMessage message)
        {
            switch (message.Id)
            {
                case (int)MessageType.MainFormCreated:
                    this.OnMainFormCreated(message);
                    break;
                case (int)MessageType.ApplicationClosed:
                    this.OnApplicationClosed(message);
                    return true;
                case (int)MessageType.ThemeLoaded:
                    this.OnThemeLoaded(message);
                    break;
                // This id comes from LocalMessageDictionary rather than MessageType. A save only
                // refreshes the window title.
                case (int)LocalMessageDictionary.ThemeSaved:
                    this.OnThemeChanged(message);
                    break;
                case (int)MessageType.ThemeUnloaded:
                // BeforeLoadTheme is handled like an unload, so history and cached groups are
                // cleared before the new theme arrives.
                case (int)MessageType.BeforeLoadTheme:
                    this.OnThemeUnloaded(message);
                    break;
                case (int)MessageType.ItemReset:
                case (int)MessageType.RepositoryReset:
                case (int)VsbMessageType.ControlStylesReset:
                case (int)MessageType.StylesReset:
                    this.OnRepositoryReset(message);
                    break;
                case (int)MessageType.StateAdded:
                case (int)MessageType.StateRemoved:
                case (int)MessageType.RefreshItemState:
                case (int)MessageType.StateSelectedChanged:
                    this.OnStyleSettingsReset(message);
                    break;
                case (int)MessageType.RepositoryItemAdded:
                    this.OnRepositoryItemAdded(message);
                    break;
                case (int)MessageType.AssociateRepositoryItem:
                case (int)MessageType.ResetRepositoryItemAssociation:
                case (int)MessageType.ClearRepositoryItem:
                case (int)MessageType.ItemRenamed:
                    this.OnRepositoryChanged(message);
                    break;
                case (int)MessageType.MetadataTreeViewSelectionChanged:
                    this.OnMetadataTreeViewSelectionChanged(message);
                    break;
                case (int)MessageType.ElementGridSelectionChanged:
                    this.OnElementGridSelectionChanged(message);
                    break;
                case (int)MessageType.ItemStateGridSelectionChanged:
                    this.OnItemStateGridSelectionChanged(message);
                    break;
                case (int)MessageType.RepositoryItemSelectionChanged:
                    // Stored directly on the selection. It becomes null when the data is not a
                    // repository item view model.
                    this.facade.ViewSelection.SelectedRepositoryItem = message.Data as RepositoryItemViewModelBase;
                    break;
                case (int)MessageType.ElementEdited:
                    this.OnElementEdited(message);
                    break;
                case (int)MessageType.MetadataTreeViewSelectionChanging:
                    this.OnMetadataTreeViewSelectionChanging(message);
                    break;
                case (int)MessageType.ElementGridDataBound:
                    this.OnElementGridDataBound(message);
                    break;
                case (int)MessageType.SettingChanged:
                    this.OnSettingsChanged(message);
                    break;
                case (int)MessageType.ItemStylesPasted:
                    this.OnItemStylesPasted(message);
                    break;
            }
            return false;
        }

        protected virtual void OnItemStylesPasted(VsbMessage message)
        {
            // Pasted styles are synchronized with the theme resolution service before the theme is
            // flagged as modified.
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            this.facade.StorageManager.ThemeModified = true;
        }

        protected virtual void OnMainFormCreated(VsbMessage message)
        {
            // The saved layout is loaded into the main dock before the configured theme is applied
            // to the view.
            this.facade.CommandManager.ExecuteCommand(CommandID.LoadLayout, this.facade.View.MainDock);
            ApplyTheme(this.facade.Settings.ThemeName);
        }

        protected virtual void OnElementGridDataBound(VsbMessage message)
        {
            if (this.facade.ViewSelection.SelectedElementMetadata != null)
            {
                // Pairs with OnMetadataTreeViewSelectionChanging. The element grid selection saved
                // before the tree selection changed is restored once the grid is rebound. Both
                // steps are skipped when no element metadata is selected.
                this.facade.ViewSelection.RestoreElementGridSelection(this.facade.View.ElementMetadataGrid);
            }
        }

        protected virtual void OnMetadataTreeViewSelectionChanging(VsbMessage message)
        {
            if (this.facade.ViewSelection.SelectedElementMetadata != null)
            {
                this.facade.ViewSelection.SaveElementGridSelection(this.facade.View.ElementMetadataGrid);
            }
        }

        protected virtual void OnElementEdited(VsbMessage message)
        {
            VsbViewSelection selection = message.Selection;
            ElementEditedMessageData data = message.Data as ElementEditedMessageData;
            string stateName = string.Empty;
            // Without a selected state there is no style group to edit.
            if (selection.SelectedState == null)
            {
                return;
            }
            stateName = selection.SelectedState.StateName;

            // Only a modify may create a missing style group. A removal on a state that has no
            // group finds null and changes nothing, not even the modified flag.
            bool createGroup = data.Action == ElementEditAction.ModifyPropertySetting;
            PropertySettingGroup group = StylesheetHelper.Instance.GetSelectionStyles(selection, stateName, createGroup);
            if (group != null)
            {
                PropertySetting setting = group.FindSetting(data.Property);
                switch (data.Action)
                {
                    case ElementEditAction.ModifyPropertySetting:
                        {
                            PropertySetting newSetting = setting;
                            // An existing setting is updated in place; otherwise a new setting is
                            // appended to the group.
                            if (newSetting != null)
                            {
                                newSetting.Value = data.NewValue;
                            }
                            else
                            {
                                newSetting = new PropertySetting(data.Property, data.NewValue);
                                group.PropertySettings.Add(newSetting);
                            }
                            break;
                        }
                    case ElementEditAction.RemovePropertySetting:
                        {
                            // A removal clears the setting from the group and also resets the
                            // property's style setting on the selected control metadata.
                            StylesheetHelper.Instance.ResetPropertySettingForGroup(group, setting);
                            this.facade.ResetStyleSettingForControlMetadata(selection.SelectedElementMetadata.ControlMetadata, data.Property);
                            break;
                        }
                }
                // Reached only when a group was found, so every applied edit marks the theme
                // modified and resynchronizes styles.
                this.facade.StorageManager.ThemeModified = true;
                StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            }
        }

        protected virtual void OnItemStateGridSelectionChanged(VsbMessage message)
        {
            // Each selection change first resets the selection and then sets the single new part.
            // The repository UI is refreshed only when the data really is an item state view
            // model.
            this.facade.ViewSelection.Reset();
            this.facade.ViewSelection.SelectedState = message.Data as ItemStateViewModel;
            if (message.Data is ItemStateViewModel)
            {
                this.facade.RefreshRepositoryUIForState(VSBApplication.Instance.ViewSelection);
            }
        }

        protected virtual void OnElementGridSelectionChanged(VsbMessage message)
        {
            this.facade.ViewSelection.Reset();
            this.facade.ViewSelection.SelectedElementMetadata = message.Data as VsbElementMetadata;
        }

        protected virtual void OnMetadataTreeViewSelectionChanged(VsbMessage message)
        {
            VsbViewSelection selection = this.facade.ViewSelection;
            selection.Reset();
            selection.SelectedItemMetadata = message.Data as VsbItemMetadata;

            // The previous control metadata is notified of deselection only when the newly
            // selected item belongs to a different control.
            if (selection.SelectedControlMetadata != null &&
                selection.SelectedControlMetadata != selection.SelectedItemMetadata.ControlMetadata)
            {
                selection.SelectedControlMetadata.OnMetadataDeselected();
            }
            selection.SelectedControlMetadata = selection.SelectedItemMetadata.ControlMetadata;
            if (selection.SelectedControlMetadata != null)
            {
                selection.SelectedControlMetadata.OnMetadataSelected();
            }
            // The element selection defaults to the item's first child element metadata.
            selection.SelectedElementMetadata = selection.SelectedItemMetadata.GetChildMetadata<VsbElementMetadata>(0);
        }

        protected virtual void OnRepositoryChanged(VsbMessage message)
        {
            // Cached groups are dropped before any change. For associate and reset, a null item
            // means the selection's current repository item is used, while an explicit item is
            // applied to the current group only.
            this.facade.ViewSelection.ResetCachedGroups();
            Telerik.WinControls.StyleRepository item = message.Data as Telerik.WinControls.StyleRepository;
            switch (message.Id)
            {
                case (int)MessageType.AssociateRepositoryItem:
                    {
                        if (item == null)
                        {
                            StylesheetHelper.Instance.AssociateCurrentRepositoryItemWithCurrentState(message.Selection);
                        }
                        else
                        {
                            StylesheetHelper.Instance.AssociateRepositoryItemWithCurrentGroup(message.Selection, item);
                        }
                        this.facade.RefreshRepositoryUIForState(message.Selection);
                        break;
                    }
                case (int)MessageType.ResetRepositoryItemAssociation:
                    {
                        if (item == null)
                        {
                            StylesheetHelper.Instance.ResetRepositoryItemAssociation(message.Selection);
                        }
                        else
                        {
                            StylesheetHelper.Instance.ResetCurrentGroupItemAssociation(message.Selection, item);
                        }
                        this.facade.RefreshRepositoryUIForState(message.Selection);
                        break;
                    }
                case (int)MessageType.ItemRenamed:
                    {
                        StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
                        break;
                    }
                case (int)MessageType.ClearRepositoryItem:
                    {
                        StylesheetHelper.Instance.ResetRepositoryItemAssociation(message.Selection);
                        StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
                        break;
                    }
                case (int)MessageType.ItemChanged:
                    {
                        break;
                    }
                case (int)MessageType.StateSelectionChanged:
                    {
                        break;
                    }
            }
            // Every routed message marks the theme modified, whichever case ran.
            this.facade.StorageManager.ThemeModified = true;
        }

        protected virtual void OnRepositoryItemAdded(VsbMessage message)
        {
            Telerik.WinControls.StyleRepository repo = message.Data as Telerik.WinControls.StyleRepository;
            // Styles are resynchronized only when the new repository item is already used by the
            // stylesheet.
            if (repo != null && StylesheetHelper.Instance.IsRepositoryItemUsed(repo))
            {
                StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            }
            this.facade.StorageManager.ThemeModified = true;
        }

        protected virtual void OnStyleSettingsReset(VsbMessage message)
        {
            this.facade.StorageManager.ThemeModified = true;
            this.facade.ViewSelection.ResetCachedGroups();
            this.facade.HistoryService.Clear();
            // A state selection change only marks the theme modified and clears caches and
            // history. Added, removed or refreshed states also refresh the repository UI and
            // resynchronize styles.
            if (message.Id != (int)MessageType.StateSelectedChanged)
            {
                this.facade.RefreshRepositoryUIForState(this.facade.ViewSelection);
                StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            }
        }

        protected virtual void OnRepositoryReset(VsbMessage message)
        {
            this.facade.StorageManager.ThemeModified = true;
            this.facade.ViewSelection.ResetCachedGroups();
            // Order: history and caches are cleared, styles are synchronized, the view model is
            // rebuilt, and finally the repository UI is refreshed for the current selection.
            this.facade.HistoryService.Clear();
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            this.facade.ViewModel.Refresh();
            this.facade.RefreshRepositoryUIForState(this.facade.ViewSelection);
        }

        protected virtual void OnApplicationClosed(VsbMessage message)
        {
            // Settings and dock layout are saved while the facade is still usable, and it is
            // disposed only afterwards.
            this.facade.Settings.Save();
            this.facade.CommandManager.ExecuteCommand(CommandID.SaveLayout, this.facade.View.MainDock);
            this.facade.Dispose();
        }

        protected virtual void OnThemeUnloaded(VsbMessage message)
        {
            // History and cached groups are cleared, then the window title is updated.
            this.facade.HistoryService.Clear();
            this.facade.ViewSelection.ResetCachedGroups();
            this.OnThemeChanged(message);
        }

        protected virtual void OnThemeLoaded(VsbMessage message)
        {
            this.facade.ViewSelection.ResetCachedGroups();
            // Styles are synchronized and the view model is refreshed before the title shows the
            // newly loaded theme.
            StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            this.facade.ViewModel.Refresh();
            this.OnThemeChanged(message);
        }

        protected virtual void OnThemeChanged(VsbMessage message)
        {
            // The title includes the theme's save name only while a theme is loaded.
            string title = this.facade.StorageManager.ThemeSaveName;
            if (this.facade.StorageManager.ThemeLoaded)
            {
                this.facade.View.Text = "Visual Style Builder - " + title;
            }
            else
            {
                this.facade.View.Text = "Visual Style Builder";
            }
        }

        protected virtual void OnSettingsChanged(VsbMessage message)
        {
            string setting = message.Data as string;
            // Only a change to ThemeName reapplies the UI theme; other settings are ignored here.
            if (setting == "ThemeName")
            {
                this.ApplyTheme(this.facade.Settings.ThemeName);
            }
        }

        private void ApplyTheme(string themeName)
        {
            // The theme is made available first. The main view is then themed without an update
            // lock, and each child control that is a component tree handler is themed inside
            // BeginUpdate and EndUpdate.
            this.EnsureThemeRegistered(themeName);
            this.ApplyThemeToControl(this.facade.View, this.facade.View, themeName, false);
            foreach (Control child in ControlHelper.EnumChildControls(this.facade.View, true))
            {
                IComponentTreeHandler handler = child as IComponentTreeHandler;
                if (handler != null)
                {
                    this.ApplyThemeToControl(child, handler, themeName, true);
                }
            }
            foreach (DockWindow window in this.facade.View.MainDock.DockWindows)
            {
                // Dock windows that are floating, auto-hidden or hidden are themed as whole
                // control trees through ThemeResolutionService.
                if (window.DockState == DockState.Floating ||
                    window.DockState == DockState.AutoHide ||
                    window.DockState == DockState.Hidden)
                {                   
                    ThemeResolutionService.ApplyThemeToControlTree(window, themeName);
                }
            }
        }

        private void ApplyThemeToControl(Control child, IComponentTreeHandler handler, string themeName, bool lockUpdate)
        {
            // Controls currently showing the preview theme are skipped, so they keep that theme
            // when the application theme changes.
            if (handler.ThemeName != this.facade.PreviewThemeName)
            {
                if (lockUpdate)
                {
                    ControlHelper.BeginUpdate(child);
                }
                handler.ThemeName = themeName;
                if (lockUpdate)
                {
                    ControlHelper.EndUpdate(child, true);
                }
            }
        }

        private void EnsureThemeRegistered(string themeName)
        {
            // Constructing a Telerik theme class registers that theme with the library, and the
            // instance is then discarded. A name not listed creates nothing.
            switch (themeName)
            {
                case "Aqua": new Telerik.WinControls.Themes.AquaTheme(); break;
                case "Windows7": new Telerik.WinControls.Themes.Windows7Theme(); break;
                case "Office2010Silver": new Telerik.WinControls.Themes.Office2010SilverTheme(); break;
                case "Office2010Black": new Telerik.WinControls.Themes.Office2010BlackTheme(); break;
                case "Office2010Blue": new Telerik.WinControls.Themes.Office2010BlueTheme(); break;
                case "Office2013Light": new Telerik.WinControls.Themes.Office2013LightTheme(); break;
                case "Office2013Dark": new Telerik.WinControls.Themes.Office2013DarkTheme(); break;
                case "Breeze": new Telerik.WinControls.Themes.BreezeTheme(); break;
                case "Desert": new Telerik.WinControls.Themes.DesertTheme(); break;
                case "HighContrastBlack": new Telerik.WinControls.Themes.HighContrastBlackTheme(); break;
                case "TelerikMetro": new Telerik.WinControls.Themes.TelerikMetroTheme(); break;
                case "TelerikMetroBlue": new Telerik.WinControls.Themes.TelerikMetroBlueTheme(); break;
                case "TelerikMetroTouch": new Telerik.WinControls.Themes.TelerikMetroTouchTheme(); break;
                case "VisualStudio2012Light": new Telerik.WinControls.Themes.VisualStudio2012LightTheme(); break;
                case "VisualStudio2012Dark": new Telerik.WinControls.Themes.VisualStudio2012DarkTheme(); break;
                case "Windows8": new Telerik.WinControls.Themes.Windows8Theme(); break;
                case "Material": new Telerik.WinControls.Themes.MaterialTheme(); break;
                case "MaterialPink": new Telerik.WinControls.Themes.MaterialPinkTheme(); break;
                case "MaterialTeal": new Telerik.WinControls.Themes.MaterialTealTheme(); break;
                case "MaterialBlueGrey": new Telerik.WinControls.Themes.MaterialBlueGreyTheme(); break;
                case "Fluent": new Telerik.WinControls.Themes.FluentTheme(); break;
                case "FluentDark": new Telerik.WinControls.Themes.FluentDarkTheme(); break;
                case "Crystal": new Telerik.WinControls.Themes.CrystalTheme(); break;
                case "CrystalDark": new Telerik.WinControls.Themes.CrystalDarkTheme(); break;
                case "Office2019Light": new Telerik.WinControls.Themes.Office2019LightTheme(); break;
                case "Office2019Gray": new Telerik.WinControls.Themes.Office2019GrayTheme(); break;
                case "Office2019Dark": new Telerik.WinControls.Themes.Office2019DarkTheme(); break;
                case "VisualStudio2022Light": new Telerik.WinControls.Themes.VisualStudio2022LightTheme(); break;
                case "VisualStudio2022Dark": new Telerik.WinControls.Themes.VisualStudio2022DarkTheme(); break;
                case "Windows11": new Telerik.WinControls.Themes.Windows11Theme(); break;
                case "Windows11Dark": new Telerik.WinControls.Themes.Windows11DarkTheme(); break;
                case "Windows11HighContrast": new Telerik.WinControls.Themes.Windows11HighContrastTheme(); break;
                case "Windows11Compact": new Telerik.WinControls.Themes.Windows11CompactTheme(); break;
                case "Windows11CompactDark": new Telerik.WinControls.Themes.Windows11CompactDarkTheme(); break;
            }
        }

        /// <summary>
        /// Has to be assigned before routed messages are handled, because every handler reads the
        /// facade.
        /// </summary>
        public VSBApplication Facade
        {
            get { return this.facade; }
            internal set { this.facade = value; }
        }
    }
}
