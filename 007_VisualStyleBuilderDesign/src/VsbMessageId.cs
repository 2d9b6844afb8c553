namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Identifies messages handled and broadcast through the system.
    /// </summary>
    public enum VsbMessageId
    {
        /// <summary>
        /// Used internally between MetadataControl and MetadataTreeView.
        /// </summary>
        MetadataControlActionExecuted,
        /// <summary>
        /// Used internally between MetadataControl and MetadataTreeView. This selection can still be cancelled before it is finished.
        /// </summary>
        MetadataTrewViewSelectionChanging,
        /// <summary>
        /// Used internally between MetadataControl and MetadataTreeView. This is the final selection.
        /// </summary>
        MetadataTrewViewSelectionChanged,
        /// <summary>
        /// Mediated between RepositoryUI and associated MetadataControl
        /// </summary>
        RepositoryUISelectionChanged,
        /// <summary>
        /// Mediated between MetadataControl and its GridElement
        /// </summary>
        ElementGridSelectionChanged,
        /// <summary>
        /// Mediated between MetadataControl and its GridItemState
        /// </summary>
        ItemStateGridSelectionChanged,
        /// <summary>
        /// Mediated between MetadataControl and its GridElement
        /// </summary>
        ElementGridDataBound,
        /// <summary>
        /// Mediated between MetadataControl and its GridItemState
        /// </summary>
        ItemStateGridDataBound,
        /// <summary>
        /// Mediated between MetadataControl and its GridRepository
        /// </summary>
        RepositoryGridDataBound,
        /// <summary>
        /// Dispatched when Repository Item is associated with style element or item state.
        /// </summary>
        RepositoryItemAssociated,
        /// <summary>
        /// Dispatched when Repository Item is disassociated with style element or item state.
        /// </summary>
        RepositoryItemAssociationRemoved,
        /// <summary>
        /// Dispatched when Repository Item is disassociated with style elements or item states as a bulk operation.
        /// </summary>
        RepositoryItemAssociationBatchRemoved,
        /// <summary>
        /// Dispatched when Repository Item is removed from repository.
        /// </summary>
        RepositoryItemRemoveRequest,
        /// <summary>
        /// Dispatched when a remove request completes successfully.
        /// </summary>
        RepositoryItemRemoved,
        /// <summary>
        /// Dispatched when Repository Item is added.
        /// </summary>
        RepositoryItemAdded,
        /// <summary>
        /// Dispatched when repository item needs to be edited.
        /// </summary>
        RepositoryItemEditRequest,
        /// <summary>
        /// Dispatched when a repository item property is edited.
        /// </summary>
        RepositoryItemPropertyEdited,
        /// <summary>
        /// Dispatched when repository item editing ends.
        /// </summary>
        RepositoryItemEditedSaved,
        /// <summary>
        /// Dispatched when an element styles are edited
        /// </summary>
        ElementEdited,
        /// <summary>
        /// Dispatched when a control's styles are resetted
        /// </summary>
        ControlSettingsReset,
        /// <summary>
        /// Dispatched when an item's styles are resetted
        /// </summary>
        ItemSettingsReset,
        /// <summary>
        /// Dispatched when an element's styles are resetted
        /// </summary>
        ElementSettingsReset,
        /// <summary>
        /// Dispatched when all controls styles are resetted.
        /// </summary>
        AllControlsStylesReset,
        /// <summary>
        /// Dispatched when repository is cleared.
        /// </summary>
        RepositoryCleared,
        /// <summary>
        /// Dispatched when a theme is loaded.
        /// </summary>
        ThemeLoaded,
        /// <summary>
        /// Dispatched when a theme is unloaded.
        /// </summary>
        ThemeUnloaded,
        /// <summary>
        /// Dispatched when a theme was created as new or saved.
        /// </summary>
        ThemeCreatedSaved,
        /// <summary>
        /// Dispatched when one theme is merged into another.
        /// </summary>
        RepositoryMerged,
        /// <summary>
        /// Dispatched when a setting was changed.
        /// </summary>
        SettingChanged,
        /// <summary>
        /// Dispatched when the main form was created.
        /// </summary>
        MainFormCreated,
        /// <summary>
        /// Dispatched when the application is closed.
        /// </summary>
        ApplicationClosed,
        /// <summary>
        /// Dispatched when the application is loaded.
        /// </summary>
        ApplicationLoaded,
        /// <summary>
        /// Dispatched when a new visual state is added to item state repository
        /// </summary>
        VisualStateAdded,
        /// <summary>
        /// Dispatched when a  new visual state is removed from item state repository
        /// </summary>
        VisualStateRemoved,
	/// <summary>
        /// Dispatched when the theme item styles are copied to the clipboard.
        /// </summary>
        ItemStylesCopied,
        /// <summary>
        /// Dispatched when the theme style items are pasted from the clipboard.
        /// </summary>
        ItemStylesPasted,
        // Ids named only by other spellings of the message set (MessageIds.cs).
        BeforeLoadTheme,
        RefreshItemState,
        StateSelectedChanged,
        ClearRepositoryItem,
        ItemRenamed,
        ItemChanged,
        StateSelectionChanged,
        CommandExecuted,
        ThemeReload,
        ThemedControlLoaded,
        PreviewRefresh,
        ElementStateChanged
    }
}
