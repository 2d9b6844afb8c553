/*
 * Gives the designer's many message names int values, each taken from a VsbMessageId member and
 * grouped in small static classes. Several names share one value: ThemeLoaded, LoadCompleted,
 * UpdateWindowTitle and EnumCommandParameters.Edit all equal VsbMessageId.ThemeLoaded, so a
 * listener testing any one of them reacts to the same message. Because these are const fields,
 * their values are compiled into every caller, and changing a mapping only takes effect in code
 * that is compiled again.
 */
namespace VisualStyleBuilder.Design
{
    // The designer's files name the message ids in several ways; each name below is one of the
    // VsbMessageId values, so every spelling sends and receives the same message.

    public static class MessageType
    {
        /// <summary>
        /// The enum member is spelled "Trew"; the constant names spell it "Tree", and the two refer
        /// to the same id.
        /// </summary>
        public const int MetadataTreeViewSelectionChanging = (int)VsbMessageId.MetadataTrewViewSelectionChanging;
        public const int MetadataTreeViewSelectionChanged = (int)VsbMessageId.MetadataTrewViewSelectionChanged;
        public const int RepositoryItemSelectionChanged = (int)VsbMessageId.RepositoryUISelectionChanged;
        public const int ElementGridSelectionChanged = (int)VsbMessageId.ElementGridSelectionChanged;
        public const int ItemStateGridSelectionChanged = (int)VsbMessageId.ItemStateGridSelectionChanged;
        public const int ElementGridDataBound = (int)VsbMessageId.ElementGridDataBound;
        public const int AssociateRepositoryItem = (int)VsbMessageId.RepositoryItemAssociated;
        public const int ResetRepositoryItemAssociation = (int)VsbMessageId.RepositoryItemAssociationRemoved;
        public const int RepositoryItemAdded = (int)VsbMessageId.RepositoryItemAdded;
        public const int ElementEdited = (int)VsbMessageId.ElementEdited;
        public const int StylesReset = (int)VsbMessageId.AllControlsStylesReset;
        public const int RepositoryCleared = (int)VsbMessageId.RepositoryCleared;
        public const int ThemeLoaded = (int)VsbMessageId.ThemeLoaded;
        /// <summary>
        /// LoadCompleted has the same value as ThemeLoaded, so the two cannot both be case labels
        /// in one switch; C# rejects duplicate case constants.
        /// </summary>
        public const int LoadCompleted = (int)VsbMessageId.ThemeLoaded;
        public const int ThemeUnloaded = (int)VsbMessageId.ThemeUnloaded;
        public const int SettingChanged = (int)VsbMessageId.SettingChanged;
        public const int MainFormCreated = (int)VsbMessageId.MainFormCreated;
        public const int ApplicationClosed = (int)VsbMessageId.ApplicationClosed;
        public const int StateAdded = (int)VsbMessageId.VisualStateAdded;
        /// <summary>
        /// AddState and StateAdded are one id, just as RemoveState and StateRemoved below are.
        /// </summary>
        public const int AddState = (int)VsbMessageId.VisualStateAdded;
        public const int StateRemoved = (int)VsbMessageId.VisualStateRemoved;
        public const int RemoveState = (int)VsbMessageId.VisualStateRemoved;
        public const int ItemStylesPasted = (int)VsbMessageId.ItemStylesPasted;
        public const int BeforeLoadTheme = (int)VsbMessageId.BeforeLoadTheme;
        public const int ItemReset = (int)VsbMessageId.ItemSettingsReset;
        /// <summary>
        /// RepositoryReset is the same message as RepositoryCleared.
        /// </summary>
        public const int RepositoryReset = (int)VsbMessageId.RepositoryCleared;
        public const int RefreshItemState = (int)VsbMessageId.RefreshItemState;
        public const int StateSelectedChanged = (int)VsbMessageId.StateSelectedChanged;
        public const int ClearRepositoryItem = (int)VsbMessageId.ClearRepositoryItem;
        public const int ItemRenamed = (int)VsbMessageId.ItemRenamed;
        public const int ItemChanged = (int)VsbMessageId.ItemChanged;
        /// <summary>
        /// StateSelectionChanged is a different id from StateSelectedChanged, so a listener must
        /// test the right one.
        /// </summary>
        public const int StateSelectionChanged = (int)VsbMessageId.StateSelectionChanged;
        /// <summary>
        /// CommandExecuted carries the ItemStylesPasted value, so a check for either name matches
        /// the same message.
        /// </summary>
        public const int CommandExecuted = (int)VsbMessageId.ItemStylesPasted;
        public const int ThemeReload = (int)VsbMessageId.ThemeReload;
    }

    public static class VsbMessageType
    {
        public const int ThemedControlLoaded = (int)VsbMessageId.ThemedControlLoaded;
        /// <summary>
        /// This equals MessageType.StateSelectedChanged, not MessageType.StateSelectionChanged.
        /// </summary>
        public const int SelectedStateChanged = (int)VsbMessageId.StateSelectedChanged;
        public const int ViewCreated = (int)VsbMessageId.MainFormCreated;
        public const int SettingsPropertyChanged = (int)VsbMessageId.SettingChanged;
        /// <summary>
        /// Shares ItemSettingsReset with MessageType.ItemReset.
        /// </summary>
        public const int StyleSettingsChanged = (int)VsbMessageId.ItemSettingsReset;
        /// <summary>
        /// ControlSettingsReset is a separate id from AllControlsStylesReset, which
        /// MessageType.StylesReset uses.
        /// </summary>
        public const int ControlStylesReset = (int)VsbMessageId.ControlSettingsReset;
    }

    public static class LocalMessageDictionary
    {
        public const int ThemeLoaded = (int)VsbMessageId.ThemeLoaded;
        public const int ThemeReload = (int)VsbMessageId.ThemeReload;
        /// <summary>
        /// ThemeSaved is the only name here for ThemeCreatedSaved.
        /// </summary>
        public const int ThemeSaved = (int)VsbMessageId.ThemeCreatedSaved;
    }

    public static class MessageIds
    {
        /// <summary>
        /// These all-caps names are the same ids as MessageType.AssociateRepositoryItem,
        /// ResetRepositoryItemAssociation and RepositoryItemAdded; the removed-item id appears only
        /// here.
        /// </summary>
        public const int ADD_REPOSITORY_ASSOCIATION_MESSAGE_ID = (int)VsbMessageId.RepositoryItemAssociated;
        public const int REMOVE_REPOSITORY_ASSOCIATION_MESSAGE_ID = (int)VsbMessageId.RepositoryItemAssociationRemoved;
        public const int ADD_REPOSITORY_ITEM_MESSAGE_ID = (int)VsbMessageId.RepositoryItemAdded;
        public const int REMOVE_REPOSITORY_ITEM_MESSAGE_ID = (int)VsbMessageId.RepositoryItemRemoved;
    }

    public static class DesignerMessages
    {
        public const int SelectedItemChanged = (int)VsbMessageId.MetadataTrewViewSelectionChanged;
        public const int RepositoryItemEdited = (int)VsbMessageId.RepositoryItemPropertyEdited;
    }

    public static class VsbMessageKind
    {
        /// <summary>
        /// ObjectStateChanged is the only name for MetadataControlActionExecuted.
        /// </summary>
        public const int ObjectStateChanged = (int)VsbMessageId.MetadataControlActionExecuted;
    }

    public static class VsbMessageKeys
    {
        /// <summary>
        /// Shares RepositoryItemAdded, so a batch add cannot be told apart from a single add by its
        /// id.
        /// </summary>
        public const int BatchRepositoryItemAdded = (int)VsbMessageId.RepositoryItemAdded;
    }

    public static class MessageId
    {
        /// <summary>
        /// One more name for the ThemeLoaded id.
        /// </summary>
        public const int UpdateWindowTitle = (int)VsbMessageId.ThemeLoaded;
    }

    public static class EnumCommandParameters
    {
        /// <summary>
        /// Also the ThemeLoaded id.
        /// </summary>
        public const int Edit = (int)VsbMessageId.ThemeLoaded;
    }

    public partial class VsbMessage
    {
        /// <summary>
        /// These constants sit on the message class itself. MSG_REFRESH and
        /// MSG_ELEMENT_STATE_CHANGED are the only names for PreviewRefresh and ElementStateChanged.
        /// </summary>
        public const int MSG_SELECTED_ITEM_CHANGED = (int)VsbMessageId.MetadataTrewViewSelectionChanged;
        public const int MSG_SETTINGS_CHANGED = (int)VsbMessageId.SettingChanged;
        public const int MSG_REFRESH = (int)VsbMessageId.PreviewRefresh;
        public const int MSG_ELEMENT_STATE_CHANGED = (int)VsbMessageId.ElementStateChanged;
    }
}
