// Stand-in for helper types of the control library's Telerik.WinControls namespace: control walks
// and update batching, message boxes, keyboard shortcuts, editor and color event arguments, and the
// native window calls the splash screen makes (its layered window drawn with System.Drawing).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public static partial class ControlHelper
    {
        /// <summary>The child controls of a control, and with recursive their children, depth first.</summary>
        public static IEnumerable<Control> EnumChildControls(Control parent, bool recursive)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                if (recursive)
                {
                    foreach (Control grandChild in EnumChildControls(child, true))
                    {
                        yield return grandChild;
                    }
                }
            }
        }

        /// <summary>The nearest parent control of type T, or null.</summary>
        public static T FindAncestor<T>(Control control) where T : Control
        {
            for (Control parent = control?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static void BeginUpdate(Control control)
        {
            control.SuspendLayout();
        }

        public static void EndUpdate(Control control, bool invalidate)
        {
            control.ResumeLayout(invalidate);
            if (invalidate)
            {
                control.Invalidate(true);
            }
        }
    }

    public static partial class RadMessageBox
    {
        public static string ThemeName { get; private set; }

        public static void SetThemeName(string themeName)
        {
            ThemeName = themeName;
        }

        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, RadMessageIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            MessageBoxIcon boxIcon = icon == RadMessageIcon.Info ? MessageBoxIcon.Information
                : icon == RadMessageIcon.Question ? MessageBoxIcon.Question
                : icon == RadMessageIcon.Exclamation ? MessageBoxIcon.Exclamation
                : icon == RadMessageIcon.Error ? MessageBoxIcon.Error
                : MessageBoxIcon.None;
            // Shows the plain Windows Forms message box, so the stored ThemeName is never applied,
            // unlike the library's RadMessageBox, which shows its own themed dialog.
            return MessageBox.Show(text, caption, buttons, boxIcon);
        }
    }

    /// <summary>A key combination: modifier keys held while the mapped keys are pressed in turn.</summary>
    public partial class RadShortcut
    {
        public RadShortcut(Keys modifiers, params Keys[] keyMappings)
        {
            this.Modifiers = modifiers;
            this.KeyMappings = keyMappings;
        }

        public Keys Modifiers { get; }
        public Keys[] KeyMappings { get; }
    }

    public partial class ShortcutEventArgs : EventArgs
    {
        public ShortcutEventArgs(Control focusedControl, RadShortcut shortcut)
        {
            this.FocusedControl = focusedControl;
            this.Shortcut = shortcut;
        }

        public Control FocusedControl { get; }
        public RadShortcut Shortcut { get; }
    }

    public partial class EditorValueChangedEventArgs : EventArgs
    {
        public EditorValueChangedEventArgs(string propertyName, object propertyValue)
        {
            this.PropertyName = propertyName;
            this.PropertyValue = propertyValue;
        }

        public string PropertyName { get; }
        public object PropertyValue { get; }
    }

    /// <summary>A vector image an element property can hold.</summary>
    public partial class RadSvgImage { }

    public static partial class NativeMethods
    {
        public const int WS_EX_LAYERED = 0x80000;
        public const byte AC_SRC_OVER = 0;
        public const byte AC_SRC_ALPHA = 1;
        public const int ULW_ALPHA = 2;

        [StructLayout(LayoutKind.Sequential)]
        public struct SIZESTRUCT
        {
            public int cx;
            public int cy;
            public SIZESTRUCT(int cx, int cy) { this.cx = cx; this.cy = cy; }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct POINTSTRUCT
        {
            public int x;
            public int y;
            public POINTSTRUCT(int x, int y) { this.x = x; this.y = y; }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }
    }

    /// <summary>
    /// The GDI calls a layered window is drawn with, done with System.Drawing: a memory device
    /// context is a token that remembers the bitmap selected into it, and UpdateLayeredWindow draws
    /// that bitmap onto the window at the blend's constant alpha, over the window's background
    /// (no per-pixel transparency to the desktop).
    /// </summary>
    public static partial class SafeNativeMethods
    {
        private static readonly Dictionary<IntPtr, IntPtr> Selected = new Dictionary<IntPtr, IntPtr>();

        public static IntPtr SelectObject(HandleRef hdc, HandleRef obj)
        {
            lock (Selected)
            {
                // With nothing selected yet this returns IntPtr.Zero, unlike Win32, where the
                // first SelectObject on a new memory DC returns its default one-pixel monochrome
                // bitmap.
                Selected.TryGetValue(hdc.Handle, out IntPtr old);
                Selected[hdc.Handle] = obj.Handle;
                return old;
            }
        }

        /// <summary>Frees a bitmap handle made by Bitmap.GetHbitmap (a GDI+ image under Mono).</summary>
        public static bool DeleteObject(HandleRef obj) => GdipDisposeImage(obj.Handle) == 0;

        internal static IntPtr SelectedIn(IntPtr hdc)
        {
            lock (Selected)
            {
                return Selected.TryGetValue(hdc, out IntPtr bitmap) ? bitmap : IntPtr.Zero;
            }
        }

        internal static void Forget(IntPtr hdc)
        {
            lock (Selected)
            {
                Selected.Remove(hdc);
            }
        }

        [DllImport("gdiplus.dll")]
        private static extern int GdipDisposeImage(IntPtr image);
    }

    public static partial class UnsafeNativeMethods
    {
        private static long lastDC;

        /// <summary>
        /// Gives the window handle itself as the device context, unlike Win32 GetDC, which returns
        /// a distinct DC handle; ReleaseDC here frees nothing.
        /// </summary>
        public static IntPtr GetDC(HandleRef hWnd) { return hWnd.Handle; }
        public static int ReleaseDC(HandleRef hWnd, HandleRef hDC) { return 1; }
        /// <summary>
        /// Hands out a counter value as a token rather than a real memory device context.
        /// </summary>
        public static IntPtr CreateCompatibleDC(HandleRef hDC) { return new IntPtr(System.Threading.Interlocked.Increment(ref lastDC)); }

        public static bool DeleteDC(HandleRef hDC)
        {
            SafeNativeMethods.Forget(hDC.Handle);
            return true;
        }

        public static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref NativeMethods.POINTSTRUCT pptDst,
            ref NativeMethods.SIZESTRUCT psize, IntPtr hdcSrc, ref NativeMethods.POINTSTRUCT pprSrc, int crKey,
            ref NativeMethods.BLENDFUNCTION pblend, int dwFlags)
        {
            // Only draws the bitmap: hdcDst, pptDst, crKey and dwFlags are ignored, so unlike
            // Win32 UpdateLayeredWindow the window is neither moved nor resized.
            Control window = Control.FromHandle(hwnd);
            IntPtr hBitmap = SafeNativeMethods.SelectedIn(hdcSrc);
            if (window == null || window.IsDisposed || hBitmap == IntPtr.Zero)
            {
                return false;
            }

            using (Bitmap bitmap = Image.FromHbitmap(hBitmap))
            using (Graphics graphics = window.CreateGraphics())
            using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
            {
                attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix { Matrix33 = pblend.SourceConstantAlpha / 255f });
                graphics.DrawImage(bitmap, new Rectangle(0, 0, psize.cx, psize.cy), pprSrc.x, pprSrc.y, psize.cx, psize.cy, GraphicsUnit.Pixel, attributes);
            }

            return true;
        }
    }
}
