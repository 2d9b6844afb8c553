namespace Telerik.WinControls
{
    /// <summary>
    /// Describes possible types for style metadata nodes.
    /// </summary>
    public enum VsbMetadataType
    {
        /// <summary>
        /// No explicit values are set, so Element is 0 and is the default.
        /// </summary>
        Element, Item, Control
    }
}
