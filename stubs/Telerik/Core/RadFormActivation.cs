// Stand-in part of RadForm (Telerik.WinControls.UI): under X with no window manager (a bare Xvfb)
// nobody marks a shown window active, so Form.ActiveForm stays null and whatever asks for the
// active form refuses to run. With no window manager, a RadForm that shows names itself the active
// window on the root window (as a window manager does) and, when it closes, names again the window
// that was active before it. Forms hosted as children are left out.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadForm
    {
        private IntPtr activeBeforeShown;

        protected override void OnShown(EventArgs e)
        {
            // A form hosted as a child (TopLevel false, as the designer's form previews) is no window of its own.
            if (this.TopLevel)
            {
                this.activeBeforeShown = X11ActiveWindow.Set(this.Handle);
            }

            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.TopLevel)
            {
                X11ActiveWindow.Restore(this.Handle, this.activeBeforeShown);
            }

            base.OnFormClosed(e);
        }
    }

    /// <summary>The root window's _NET_ACTIVE_WINDOW, kept by the stand-in only when no window manager runs.</summary>
    internal static class X11ActiveWindow
    {
        private const int PropModeReplace = 0;
        private static readonly IntPtr XaWindow = (IntPtr)33;

        /// <summary>Names the window active; returns the window named before (zero if none or a window manager runs).</summary>
        public static IntPtr Set(IntPtr window)
        {
            IntPtr previous = IntPtr.Zero;
            Use((display, root, atom) =>
            {
                previous = Read(display, root, atom);
                Write(display, root, atom, window);
            });
            return previous;
        }

        /// <summary>Names the previous window active again, if the closing window is still the active one.</summary>
        public static void Restore(IntPtr window, IntPtr previous)
        {
            Use((display, root, atom) =>
            {
                if (Read(display, root, atom) == window)
                {
                    Write(display, root, atom, previous);
                }
            });
        }

        private static void Use(Action<IntPtr, IntPtr, IntPtr> action)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix || string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
            {
                return;
            }

            try
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                {
                    return;
                }

                try
                {
                    // A window manager owns the selection WM_S0 and keeps the active window itself.
                    if (XGetSelectionOwner(display, XInternAtom(display, "WM_S0", false)) == IntPtr.Zero)
                    {
                        action(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false));
                    }
                }
                finally
                {
                    XCloseDisplay(display);
                }
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
        }

        private static IntPtr Read(IntPtr display, IntPtr root, IntPtr atom)
        {
            IntPtr type, count, after, data;
            int format;
            if (XGetWindowProperty(display, root, atom, IntPtr.Zero, (IntPtr)1, false, XaWindow, out type, out format, out count, out after, out data) != 0 || data == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }

            IntPtr window = count != IntPtr.Zero ? Marshal.ReadIntPtr(data) : IntPtr.Zero;
            XFree(data);
            return window;
        }

        private static void Write(IntPtr display, IntPtr root, IntPtr atom, IntPtr window)
        {
            XChangeProperty(display, root, atom, XaWindow, 32, PropModeReplace, new[] { window }, 1);
        }

        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11")]
        private static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11")]
        private static extern IntPtr XGetSelectionOwner(IntPtr display, IntPtr selection);

        [DllImport("libX11")]
        private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr requestedType,
            out IntPtr actualType, out int actualFormat, out IntPtr itemCount, out IntPtr bytesAfter, out IntPtr data);

        [DllImport("libX11")]
        private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);

        [DllImport("libX11")]
        private static extern int XFree(IntPtr data);
    }
}
