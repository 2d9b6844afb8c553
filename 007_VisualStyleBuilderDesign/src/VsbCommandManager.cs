/*
 * Registry that maps each CommandID to one command instance, all created when the manager is
 * constructed. Callers either fetch a command with GetCommand or run one through ExecuteCommand,
 * which passes an optional context to the command's Execute. Disposing the manager clears the map
 * and releases it.
 */
using System.Collections.Generic;
using VisualStyleBuilder.Core;
using System.Windows.Forms;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class VsbCommandManager : Telerik.WinControls.DisposableObject
    {
        /// <summary>
        /// One instance per ID, shared by every caller for the manager's lifetime; the same object
        /// is returned or executed each time.
        /// </summary>
        private Dictionary<CommandID, IVsbCommand> commands = new Dictionary<CommandID, IVsbCommand>();

        public VsbCommandManager()
            : base()
        {
            this.InitializeCommands();
        }

        /// <summary>
        /// Indexer assignment is used, so registering an ID twice would replace the earlier command
        /// instead of throwing as Add would.
        /// </summary>
        private void InitializeCommands()
        {
            this.commands[CommandID.Save] = new SaveCommand();
            this.commands[CommandID.SaveAs] = new SaveAsCommand();
            // The three auto-recovery IDs each get their own command, for saving, clearing and
            // recovering the data.
            this.commands[CommandID.SaveAutoRecoveryData] = new SaveAutoRecoveryDataCommand();
            this.commands[CommandID.ClearAutoRecoveryData] = new ClearAutoRecoveryDataCommand();
            this.commands[CommandID.RecoverAutoRecoveryData] = new RecoverAutoRecoveryDataCommand();
            // Several IDs map to commands whose class names differ from the ID, such as Open to
            // LoadCommand and OpenDirectory to LoadDirectoryCommand.
            this.commands[CommandID.Open] = new LoadCommand();
            this.commands[CommandID.Unload] = new UnloadCommand();
            this.commands[CommandID.Exit] = new ExitCommand();
            this.commands[CommandID.CenterControl] = new CenterControlCommand();
            this.commands[CommandID.Undo] = new UndoCommand();
            this.commands[CommandID.Redo] = new RedoCommand();
            this.commands[CommandID.AddState] = new AddStateCommand();
            this.commands[CommandID.RemoveState] = new RemoveStateCommand();
            this.commands[CommandID.DisplayContextMenuForItem] = new DisplayContextMenuForItemCommand();
            // The generator ID is bound to GenerateRepositoryItemsCommand, whose execution reports
            // false.
            this.commands[CommandID.OpenRepositoryItemGenerator] = new GenerateRepositoryItemsCommand();
            this.commands[CommandID.SelectElement] = new SelectElementCommand();
            this.commands[CommandID.ShowSpy] = new ShowSpyCommand();
            this.commands[CommandID.SaveLayout] = new SaveLayoutCommand();
            this.commands[CommandID.LoadLayout] = new LoadLayoutCommand();
            this.commands[CommandID.EditSettings] = new EditSettingsCommand();
            this.commands[CommandID.ClearRepository] = new ClearRepositoryCommand();
            this.commands[CommandID.ClearControlsStyles] = new ClearAllControlsStylesCommand();
            this.commands[CommandID.PromptSave] = new PromptSaveCommand();
            this.commands[CommandID.ResetLayout] = new ResetLayoutCommand();
            this.commands[CommandID.RemoveRepositoryItem] = new RemoveRepositoryItemCommand();
            this.commands[CommandID.AddRepositoryItem] = new AddRepositoryItemCommand();
            this.commands[CommandID.OpenDirectory] = new LoadDirectoryCommand();
            this.commands[CommandID.OpenPackage] = new LoadPackageCommand();
            this.commands[CommandID.OpenDirectoryFromCommandLine] = new LoadDirectoryFromCommandLine();
            this.commands[CommandID.OpenXmlFromFile] = new LoadXmlFromFileCommand();
            this.commands[CommandID.FindRepositoryItemUsages] = new FindRepositoryItemUsagesCommand();
            this.commands[CommandID.ChangeTheme] = new ChangeThemeCommand();
            this.commands[CommandID.ExportPackages] = new ExportPackagesCommand();
            this.commands[CommandID.ExportPackagesToXml] = new ExportPackagesToXmlCommand();
            this.commands[CommandID.ExportXmlToPackages] = new ExportXmlToPackagesCommand();
            this.commands[CommandID.CopyStyles] = new CopyStylesCommand();
            this.commands[CommandID.PasteStyles] = new PasteStylesCommand();
            this.commands[CommandID.OpenPackageFromFile] = new LoadPackageFromFileCommand();
            this.commands[CommandID.PreviewInThemeViewer] = new PreviewInThemeViewer();
            this.commands[CommandID.OnlineDocumentation]=new OnlineDocumentationCommand();
            this.commands[CommandID.About]=new AboutCommand();
            this.commands[CommandID.BlendColor] = new BlendColorCommand();
            this.commands[CommandID.BlendMaterialTheme] = new BlendMaterialThemeCommand();
            this.commands[CommandID.BlendFluentTheme] = new BlendFluentThemeCommand();
            this.commands[CommandID.BlendFluentDarkTheme] = new BlendFluentDarkThemeCommand();
            this.commands[CommandID.BlendCrystalTheme] = new BlendCrystalThemeCommand();
            this.commands[CommandID.BlendCrystalDarkTheme] = new BlendCrystalDarkThemeCommand();
            // The three Office 2019 variants share one class; the ID passed to each constructor
            // tells the instances apart.
            this.commands[CommandID.BlendOffice2019LightTheme] = new BlendOffice2019ThemeCommand(CommandID.BlendOffice2019LightTheme);
            this.commands[CommandID.BlendOffice2019GrayTheme] = new BlendOffice2019ThemeCommand(CommandID.BlendOffice2019GrayTheme);
            this.commands[CommandID.BlendOffice2019DarkTheme] = new BlendOffice2019ThemeCommand(CommandID.BlendOffice2019DarkTheme);
            // The Visual Studio 2022 light and Windows 11 blend commands also take their own ID as
            // a constructor argument.
            this.commands[CommandID.BlendVisualStudio2022LightTheme] = new BlendVisualStudio2022LightThemeCommand(CommandID.BlendVisualStudio2022LightTheme);
            // Four Windows 11 variants share BlendWindows11ThemeCommand, told apart by the ID each
            // receives.
            this.commands[CommandID.BlendWindows11Theme] = new BlendWindows11ThemeCommand(CommandID.BlendWindows11Theme);
            this.commands[CommandID.BlendWindows11DarkTheme] = new BlendWindows11ThemeCommand(CommandID.BlendWindows11DarkTheme);
            this.commands[CommandID.BlendWindows11CompactTheme] = new BlendWindows11ThemeCommand(CommandID.BlendWindows11CompactTheme);
            this.commands[CommandID.BlendWindows11CompactDarkTheme] = new BlendWindows11ThemeCommand(CommandID.BlendWindows11CompactDarkTheme);
            // Recent files, directories and packages each have a separate command.
            this.commands[CommandID.RecentFiles] = new RecentFilesCommand();
            this.commands[CommandID.RecentDirectories] = new RecentDirectoriesCommand();
            this.commands[CommandID.RecentPackages] = new RecentPackagesCommand();
        }

        /// <summary>
        /// Unlike ExecuteCommand, an ID with no registered command makes the dictionary indexer
        /// throw KeyNotFoundException.
        /// </summary>
        public IVsbCommand GetCommand(CommandID id)
        {
            return this.commands[id];
        }
        
        /// <summary>
        /// Returns false for an ID with no registered command; otherwise returns whatever the
        /// command's Execute returns, passing the context unchanged.
        /// </summary>
        public bool ExecuteCommand(CommandID id, object context)
        {
            IVsbCommand command;
            bool result = this.commands.TryGetValue(id, out command);
            if (result)
            {
                return command.Execute(context);
            }
            return false;
        }

        /// <summary>
        /// Runs the command with a null context, which suits commands that ignore it, such as Exit
        /// and CenterControl.
        /// </summary>
        public bool ExecuteCommand(CommandID id)
        {
            return this.ExecuteCommand(id, null);
        }

        /// <summary>
        /// The map is emptied and set to null before base disposal; the null check lets a second
        /// call pass straight through to the base.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (commands != null)
            {
                commands.Clear();
                commands = null;
            }
            base.DisposeManagedResources();
        }
    }
}
