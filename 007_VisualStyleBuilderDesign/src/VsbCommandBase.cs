/*
 * Base for the builder's commands: it stores an id, menu text and a shortcut list, builds a menu
 * item from them, and gates execution. Execute calls the overridable CanExecute and runs
 * ExecuteCore only when it returns true, so subclasses override those two methods rather than
 * Execute.
 */
using System.Collections.Generic;
using VisualStyleBuilder.Core;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public abstract class VsbCommandBase : IVsbCommand
    {
        private List<RadShortcut> shortcuts;
        private CommandID id;
        private string text;

        public VsbCommandBase(CommandID id)
        {
            this.id = id;
            this.shortcuts = new List<RadShortcut>();
        }

        /// <summary>
        /// Shortcuts are copied into the new item's collection when it is created, so shortcuts
        /// added afterwards do not reach menu items already built.
        /// </summary>
        protected virtual RadMenuItem CreateMenuItem()
        {
            RadMenuCommandItem menuItem = new RadMenuCommandItem(this.text, this.id);
            foreach (RadShortcut shortcut in this.shortcuts)
            {
                menuItem.Shortcuts.Add(shortcut);
            }
            return menuItem;
        }

        protected virtual bool ExecuteCore(object context)
        {
            return true;
        }

        /// <summary>
        /// A shortcut is handled only while the application's main view is the active form. When a
        /// TextBox has focus, any shortcut whose keys include C, V, Z or Y is declined and left to
        /// the text box.
        /// </summary>
        protected virtual bool CanHandleShortcutCore(Telerik.WinControls.ShortcutEventArgs e)
        {
            if (Form.ActiveForm != VSBApplication.Instance.View)
            {
                return false;
            }

            if ((e.FocusedControl as TextBox) != null)
            {
                foreach (Keys key in e.Shortcut.KeyMappings)
                {

                    switch (key)
                    {
                        case Keys.C:
                        case Keys.V:
                        case Keys.Z:
                        case Keys.Y:
                            return false;
                        default:
                            break;
                    }
                }


            }

            return true;
        }

        bool IVsbCommand.CanHandleShortcut(ShortcutEventArgs e)
        {
            return this.CanHandleShortcutCore(e);
        }

        public bool Execute(object context)
        {
            if (!this.CanExecute(context))
            {
                return false;
            }
            return this.ExecuteCore(context);
        }

        public virtual bool CanExecute(object context)
        {
            return true;
        }

        /// <summary>
        /// Returns a menu item when T is RadMenuItem or one of its base types. Any other T,
        /// including subclasses of RadMenuItem, gets null.
        /// </summary>
        public T CreateUI<T>() where T : class, new()
        {
            if (typeof(T).IsAssignableFrom(typeof(RadMenuItem)))
            {
                return this.CreateMenuItem() as T;
            }
            return default(T);
        }

        public List<RadShortcut> Shortcuts
        {
            get
            {
                return this.shortcuts;
            }
        }

        public CommandID Id
        {
            get
            {
                return this.id;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            protected set
            {
                this.text = value;
            }
        }

    }
}
