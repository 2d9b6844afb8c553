using System.Collections.Generic;
using Telerik.WinControls;
using VisualStyleBuilder.Design;

namespace VisualStyleBuilder.Core
{
    /// <summary>
    /// A designer command: runs on a context, may refuse it, handles its shortcuts and creates its
    /// own UI (a menu item).
    /// </summary>
    public interface IVsbCommand
    {
        CommandID Id { get; }

        string Text { get; }

        List<RadShortcut> Shortcuts { get; }

        bool Execute(object context);

        bool CanExecute(object context);

        bool CanHandleShortcut(ShortcutEventArgs e);

        T CreateUI<T>() where T : class, new();
    }
}
