// Stand-in for the control library's message hook (Telerik.WinControls): RadMessageFilter passes
// the application's window messages to registered IMessageListeners (Application.AddMessageFilter).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    [Flags]
    public enum InstalledHook
    {
        None = 0,
        GetMessage = 1,
        CallWndProc = 2,
        SystemMessages = 4,
        GetMessageNotifications = 8,
    }

    public enum MessagePreviewResult
    {
        NotProcessed = 0,
        Processed = 1,
        NoDispatch = 2,
        ProcessedNoDispatch = Processed | NoDispatch,
    }

    /// <summary>A message outside the normal window queue (e.g. a system-wide notification).</summary>
    public struct SystemMessage
    {
        public SystemMessage(int id)
        {
            this.Id = id;
        }

        public int Id { get; }
    }

    public interface IMessageListener
    {
        InstalledHook DesiredHook { get; }
        MessagePreviewResult PreviewMessage(ref Message msg);
        void PreviewWndProc(Message msg);
        void PreviewSystemMessage(SystemMessage message, Message msg);
    }

    public partial class RadMessageFilter : IMessageFilter
    {
        private static readonly RadMessageFilter instance = new RadMessageFilter();
        private readonly List<IMessageListener> listeners = new List<IMessageListener>();
        private bool installed;

        private RadMessageFilter()
        {
        }

        public static RadMessageFilter Instance => instance;

        public void AddListener(IMessageListener listener)
        {
            if (listener == null || this.listeners.Contains(listener))
            {
                return;
            }

            this.listeners.Add(listener);
            if (!this.installed)
            {
                Application.AddMessageFilter(this);
                this.installed = true;
            }
        }

        public void RemoveListener(IMessageListener listener)
        {
            this.listeners.Remove(listener);
            if (this.listeners.Count == 0)
            {
                this.Uninstall();
            }
        }

        public void RemoveAll()
        {
            this.listeners.Clear();
            this.Uninstall();
        }

        private void Uninstall()
        {
            if (this.installed)
            {
                Application.RemoveMessageFilter(this);
                this.installed = false;
            }
        }

        /// <summary>Each listener that asked for messages sees them in turn; a NoDispatch result stops dispatch.</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            bool noDispatch = false;
            foreach (IMessageListener listener in this.listeners.ToArray())
            {
                InstalledHook hook = listener.DesiredHook;
                // Listeners that ask only for CallWndProc or SystemMessages get nothing here, and
                // PreviewWndProc and PreviewSystemMessage are never called, because this stub only
                // sees the queue through Application.AddMessageFilter. The library installs
                // Windows hooks instead, and passes window-procedure and system messages to those
                // two methods.
                if ((hook & (InstalledHook.GetMessage | InstalledHook.GetMessageNotifications)) == 0)
                {
                    continue;
                }

                MessagePreviewResult result = listener.PreviewMessage(ref m);
                if ((result & MessagePreviewResult.NoDispatch) != 0)
                {
                    noDispatch = true;
                    break;
                }
            }

            return noDispatch;
        }
    }
}
