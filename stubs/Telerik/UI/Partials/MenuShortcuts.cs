// Stand-in part of the menus of Telerik.WinControls.UI: the shortcuts of a menu bar's items. While
// the modifier keys of an item's shortcut are held and its keys are pressed in turn (a chord such as
// Ctrl+L, R waits for its next key), the item is clicked, if it can handle the shortcut then.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadMenuItem
    {
        internal bool HandlesShortcut(ShortcutEventArgs e) => this.CanHandleShortcut(e);
    }

    public partial class RadMenu
    {
        static RadMenu()
        {
            Application.AddMessageFilter(new ShortcutFilter());
        }

        /// <summary>The items of the menu bar and their sub-items, depth first.</summary>
        private static IEnumerable<RadMenuItem> AllItems(IEnumerable<RadItem> items)
        {
            foreach (RadMenuItem item in items.OfType<RadMenuItem>())
            {
                yield return item;
                if (item.HasChildren)
                {
                    foreach (RadMenuItem child in AllItems(item.Items.Cast<RadItem>()))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>Watches the keys pressed in the application's windows for the shortcuts of their forms' menu bars.</summary>
        private sealed class ShortcutFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x100;
            private const int WM_SYSKEYDOWN = 0x104;
            private readonly List<Keys> pressed = new List<Keys>();
            private Keys pressedModifiers;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                {
                    return false;
                }

                Keys key = (Keys)(int)(long)m.WParam & Keys.KeyCode;
                if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu || key == Keys.LControlKey || key == Keys.RControlKey
                    || key == Keys.LShiftKey || key == Keys.RShiftKey || key == Keys.LMenu || key == Keys.RMenu)
                {
                    return false;
                }

                Control focused = Control.FromChildHandle(m.HWnd);
                Form form = focused?.FindForm();
                if (form == null)
                {
                    this.pressed.Clear();
                    return false;
                }

                Keys modifiers = Control.ModifierKeys;
                if (modifiers != this.pressedModifiers)
                {
                    this.pressed.Clear();
                    this.pressedModifiers = modifiers;
                }

                this.pressed.Add(key);
                List<KeyValuePair<RadMenuItem, RadShortcut>> shortcuts = ControlHelper.EnumChildControls(form, true).OfType<RadMenu>()
                    .SelectMany(menu => AllItems(menu.Items.Cast<RadItem>()))
                    .SelectMany(item => item.Shortcuts.Select(s => new KeyValuePair<RadMenuItem, RadShortcut>(item, s)))
                    .Where(p => p.Value.Modifiers == modifiers)
                    .ToList();

                // The keys pressed so far, else the last key as a chord's start.
                foreach (List<Keys> keys in new[] { this.pressed.ToList(), new List<Keys> { key } })
                {
                    List<KeyValuePair<RadMenuItem, RadShortcut>> started = shortcuts
                        .Where(p => p.Value.KeyMappings.Length >= keys.Count && p.Value.KeyMappings.Take(keys.Count).SequenceEqual(keys)
                            && p.Key.HandlesShortcut(new ShortcutEventArgs(focused, p.Value)))
                        .ToList();
                    if (started.Count == 0)
                    {
                        continue;
                    }

                    RadMenuItem done = started.FirstOrDefault(p => p.Value.KeyMappings.Length == keys.Count).Key;
                    this.pressed.Clear();
                    if (done != null)
                    {
                        done.PerformClick();
                    }
                    else
                    {
                        this.pressed.AddRange(keys);
                    }

                    return true;
                }

                this.pressed.Clear();
                return false;
            }
        }
    }
}
