using System;

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// A context action of a metadata node: its caption, the callback run on click and an optional
    /// initializer that sets the menu item's checked/enabled state before it is shown.
    /// </summary>
    public class VsbMetadataAction
    {
        public ActionExecutionProperties ExecutionProperties;

        public VsbMetadataAction(string displayName, EventHandler<MetadataActionEventArgs> actionCallback, EventHandler<MetadataActionEventArgs> uiInitializer)
            : this(displayName, null, actionCallback, uiInitializer)
        {
        }

        /// <param name="actionDescription">Groups actions, e.g. those of one view of a control that
        /// are removed together when the view changes.</param>
        public VsbMetadataAction(string displayName, string actionDescription, EventHandler<MetadataActionEventArgs> actionCallback, EventHandler<MetadataActionEventArgs> uiInitializer)
        {
            this.DisplayName = displayName;
            this.ActionDescription = actionDescription;
            this.ActionCallback = actionCallback;
            this.UIInitializer = uiInitializer;
        }

        public string DisplayName { get; set; }

        public string ActionDescription { get; set; }

        public EventHandler<MetadataActionEventArgs> ActionCallback { get; set; }

        public EventHandler<MetadataActionEventArgs> UIInitializer { get; set; }

        public object Tag { get; set; }
    }

    /// <summary>
    /// Arguments of a metadata action: the menu item's UI state and the metadata acted on.
    /// </summary>
    public class MetadataActionEventArgs : EventArgs
    {
        public MetadataActionEventArgs(UIProperties uiProperties, VsbElementMetadata elementMetadata)
        {
            this.UIProperties = uiProperties;
            this.ElementMetadata = elementMetadata;
        }

        public UIProperties UIProperties { get; private set; }

        public VsbElementMetadata ElementMetadata { get; private set; }
    }
}
