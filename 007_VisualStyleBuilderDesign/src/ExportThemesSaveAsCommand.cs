namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// SaveAsCommand subclass that never shows a dialog — used internally by
    /// ExportPackagesToXmlCommand to avoid prompting the user for each export.
    /// </summary>
    internal class ExportThemesSaveAsCommand : SaveAsCommand
    {
        /// <summary>
        /// Shares CommandID.SaveAs with the regular Save As command.
        /// </summary>
        public ExportThemesSaveAsCommand() : base(CommandID.SaveAs) { }

        protected override bool ShouldShowDialog() { return false; }
    }
}
