/*
 * Wraps Windows networking and edit-control calls through P/Invoke. ConnectRemoteServer and
 * CencelRemoteServer open and close a credentialed connection to a server's UNC root "\\server"
 * and return the raw Win32 result, where 0 means success. SetTabWidth is a TextBox extension that
 * converts per-column tab widths into cumulative tab stops.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace FENVATEC
{
    public static class ExtensionAPI
    {
        /// <summary>
        /// The access-name buffer and its size are passed by reference, so the call can write into
        /// the StringBuilder and update the size.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetUseConnection", CharSet = CharSet.Auto)]
        public static extern int WNetUseConnection(IntPtr hwndOwner, [MarshalAs(UnmanagedType.Struct)] ref NETRESOURCE lpNetResource, string lpPassword, string lpUserID, uint dwFlags, StringBuilder lpAccessName, ref int lpBufferSize, out uint lpResult);

        [DllImport("mpr.dll", EntryPoint = "WNetCancelConnection2", CharSet = CharSet.Auto)]
        public static extern int WNetCancelConnection2A(string lpName, int dwFlags, int fForce);

        [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr h, int msg, int wParam, int[] lParam);

        /// <summary>
        /// Sequential layout with Auto charset lets the string fields marshal as native string
        /// pointers in the order the native struct expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct NETRESOURCE
        {
            public uint dwScope;
            public uint dwType;
            public uint dwDisplayType;
            public uint dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        public static int ConnectRemoteServer(string server, string uid, string pwd)
        {
            int capacity = 64;
            uint resultFlags = 0;
            uint connFlags = 0;
            StringBuilder sb = new StringBuilder(capacity);

            NETRESOURCE nr = new NETRESOURCE();
            nr.dwType = 1;
            nr.lpLocalName = null;
            // A null local name makes the connection without mapping it to a local device.
            nr.lpRemoteName = "\\\\" + server;
            nr.lpProvider = null;

            int result = 0;
            result = WNetUseConnection(IntPtr.Zero, ref nr, pwd, uid, connFlags, sb, ref capacity, out resultFlags);

            return result;
        }

        public static int CencelRemoteServer(string server)
        {
            string netResource = "\\\\" + server;

            int result = 0;
            result = WNetCancelConnection2A(netResource, 1, 0);

            return result;
        }

        /// <summary>
        /// EM_SETTABSTOPS takes positions in dialog template units, where 4 units are one average
        /// character width, hence the multiplier of 4.
        /// </summary>
        private const int EM_SETTABSTOPS = 0x00CB;
        public static void SetTabWidth(this TextBox sender, params int[] tabWidths)
        {
            Graphics g = sender.CreateGraphics();
            int avergW = 4;

            int[] tabStops = new int[tabWidths.Length];
            // Each stop is measured from the left edge, so widths are summed: widths 2 and 3 give
            // stops 8 and 8 + 12 = 20.
            for (int i = 0; i < tabWidths.Length; i++)
            {
                tabStops[i] = tabWidths[i] * avergW;
                if (i > 0)
                    tabStops[i] += tabStops[i - 1];
            }

            IntPtr result = SendMessage(sender.Handle, EM_SETTABSTOPS, tabStops.Length, tabStops);
        }
    }
}
