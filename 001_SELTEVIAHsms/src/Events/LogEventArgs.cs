/*
 * Carries one log entry as a kind, a type and text, all set by the constructor. The private
 * setters keep an instance unchanged after it is created.
 */
using System;

using SELTEVIA.Hsms.Logs;

namespace SELTEVIA.Hsms.Events
{
    [Serializable]
    public class LogEventArgs : EventArgs
    {
        public LogKind LogKind { get; private set; }

        public LogType LogType { get; private set; }

        public string Text { get; private set; }

        public LogEventArgs(LogKind kind, LogType type, string text)
        {
            this.LogKind = kind;
            this.LogType = type;
            this.Text = text;
        }
    }
}
