/*
 * Lists command identifiers as an enum with implicit values counted from zero in declaration
 * order, so inserting or reordering members shifts the number behind every later name.
 */
namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Identifies the commands that can be executed in the application.
    /// </summary>
    public enum CommandID
    {
        /// <summary>
        /// As the first member, PreviewInThemeViewer has the value zero, which is also the default
        /// of an unassigned CommandID.
        /// </summary>
        PreviewInThemeViewer,
        Save,
        SaveAs,
        SaveAutoRecoveryData,
        ClearAutoRecoveryData,
        RecoverAutoRecoveryData,
        Unload,
        Open,
        OpenDirectory,
        OpenDirectoryFromCommandLine,
        OpenPackage,
        Exit,
        CenterControl,
        Undo,
        Redo,
        AddState,
        RemoveState,
        OpenRepositoryItemGenerator,
        DisplayContextMenuForItem,
        SelectElement,
        ShowSpy,
        SaveLayout,
        LoadLayout,
        ResetLayout,
        EditSettings,
        ClearRepository,
        ClearControlsStyles,
        PromptSave,
        RemoveRepositoryItem,
        AddRepositoryItem,
        FindRepositoryItemUsages,
        ChangeTheme,
        ExportPackages,
        ExportPackagesToXml,
        ExportXmlToPackages,
        CopyStyles,
        PasteStyles,
        OpenPackageFromFile,
        OpenXmlFromFile,
        OnlineDocumentation,
        About,
        /// <summary>
        /// BlendColor is followed by thirteen theme-named Blend members, and adding one inside this
        /// run renumbers every member after it.
        /// </summary>
        BlendColor,
        BlendMaterialTheme,
        BlendFluentTheme,
        BlendFluentDarkTheme,
        BlendCrystalTheme,
        BlendCrystalDarkTheme,
        BlendOffice2019LightTheme,
        BlendOffice2019GrayTheme,
        BlendOffice2019DarkTheme,
        BlendVisualStudio2022LightTheme,
        BlendWindows11Theme,
        BlendWindows11DarkTheme,
        BlendWindows11CompactTheme,
        BlendWindows11CompactDarkTheme,
        RecentFiles,
        RecentDirectories,
        /// <summary>
        /// RecentPackages is the last member, so appending new commands after it leaves all
        /// existing values unchanged.
        /// </summary>
        RecentPackages,
    }
}
