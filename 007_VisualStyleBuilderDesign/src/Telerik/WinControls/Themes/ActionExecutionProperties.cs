using System;

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// Represents a specifications that identify to which parts of the application a particular action has impact.
    /// </summary>
    [Flags()]
    public enum ActionExecutionProperties
    {
        /// <summary>
        /// Specifies that the action leads to changes in the metadata tree hierarchy.
        /// </summary>
        RebuildMetadataTree = 1,
        /// <summary>
        /// Specifies that the action changes the appearance of the control which it is associated with, displayed in the theme preview.
        /// </summary>
        ReapplyThemeToPreviewControl = 2,
        /// <summary>
        /// Specifies that the actions leads to changes in the action items of the menu it is associated with.
        /// </summary>
        RebuildActionsMenu = 4,
    }
}
