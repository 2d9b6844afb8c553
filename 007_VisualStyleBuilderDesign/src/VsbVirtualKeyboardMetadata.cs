/*
 * Describes a virtual keyboard for the style builder. It uses a docked preview keyboard and a
 * metadata tree holding the keyboard element plus one plain key and one toggle key. Each key is
 * found by searching the main layout panel and is added with its element subtree.
 */
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.VirtualKeyboard;

namespace VisualStyleBuilder.Design
{
    public class VsbVirtualKeyboardMetadata : VsbGenericControlMetadata<RadVirtualKeyboard>
    {
        public VsbVirtualKeyboardMetadata()
            : base(nameof(RadVirtualKeyboard))
        {
        }

        protected override RadVirtualKeyboard CreatePreviewControl()
        {
            return new RadVirtualKeyboard() { Dock = DockStyle.Fill };
        }

        protected override void RegisterChildInfos(RadVirtualKeyboard control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata virtualKeyboardInfo = new VsbItemMetadata(control.VirtualKeyboardElement);
            this.AddChildMetadata(virtualKeyboardInfo);

            // FindDescendant supplies one key of each kind as the sample for styling. The toggle
            // key is added only when a plain key was found.
            Key key = control.VirtualKeyboardElement.MainLayoutPanel.FindDescendant<Key>();
            ToggleKey toggleKey = control.VirtualKeyboardElement.MainLayoutPanel.FindDescendant<ToggleKey>();
            if (key != null)
            {
                virtualKeyboardInfo.AddItemInfoFromElementRecursive(key);
                virtualKeyboardInfo.AddItemInfoFromElementRecursive(toggleKey);
            }
        }
    }
}
