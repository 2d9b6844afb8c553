// Stand-in for the TIBCO.Rendezvous managed API (message bus): the message, its fields and the environment.
// Written from 010's calls only; messages travel through Relay.cs on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Text;

namespace TIBCO.Rendezvous
{
    public static class Environment
    {
        public static bool IsOpen { get; private set; }
        /// <summary>
        /// Open only sets IsOpen in this stub, unlike TIBCO Rendezvous, where Open starts the
        /// library's internal machinery and must come before any transport is created.
        /// </summary>
        public static void Open() { IsOpen = true; }
        public static void Close() { IsOpen = false; }
    }

    public class RendezvousException : Exception
    {
        public RendezvousException(string message) : base(message) { }
    }

    public class MessageField
    {
        public MessageField(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
        public override string ToString() => Name + "=" + Value;
    }

    public class Message : IDisposable
    {
        private readonly List<MessageField> fields = new List<MessageField>();

        public string SendSubject { get; set; } = string.Empty;
        public string ReplySubject { get; set; } = string.Empty;
        public uint FieldCount => (uint)fields.Count;

        public MessageField GetFieldByIndex(uint index) => fields[(int)index];
        public void AddField(string name, string value) => fields.Add(new MessageField(name, value));
        public void AddField(string name, bool value) => fields.Add(new MessageField(name, value));
        public void AddField(string name, DateTime value) => fields.Add(new MessageField(name, value));
        public void AddField(string name, int value) => fields.Add(new MessageField(name, value));
        public void AddField(string name, double value) => fields.Add(new MessageField(name, value));
        /// <summary>
        /// Dispose does nothing in this stub, while the Rendezvous Message frees the native message
        /// it wraps.
        /// </summary>
        public void Dispose() { }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (MessageField f in fields) sb.Append(f.Name).Append("=").Append(f.Value).Append(' ');
            return sb.Append('}').ToString();
        }

        /// <summary>Wire form: subjects, then typed fields (string, bool, DateTime, int, double).</summary>
        internal void Write(System.IO.BinaryWriter w)
        {
            w.Write(SendSubject ?? ""); w.Write(ReplySubject ?? ""); w.Write(fields.Count);
            foreach (MessageField f in fields)
            {
                w.Write(f.Name);
                switch (f.Value)
                {
                    case bool b: w.Write('b'); w.Write(b); break;
                    case DateTime d: w.Write('d'); w.Write(d.ToBinary()); break;
                    case int i: w.Write('i'); w.Write(i); break;
                    case double x: w.Write('x'); w.Write(x); break;
                    default: w.Write('s'); w.Write(f.Value?.ToString() ?? ""); break;
                }
            }
        }

        internal static Message Read(System.IO.BinaryReader r)
        {
            Message m = new Message { SendSubject = r.ReadString(), ReplySubject = r.ReadString() };
            int n = r.ReadInt32();
            for (int k = 0; k < n; k++)
            {
                string name = r.ReadString();
                char t = r.ReadChar();
                object v = t == 'b' ? r.ReadBoolean() : t == 'd' ? DateTime.FromBinary(r.ReadInt64())
                    : t == 'i' ? r.ReadInt32() : t == 'x' ? (object)r.ReadDouble() : r.ReadString();
                m.fields.Add(new MessageField(name, v));
            }
            return m;
        }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(Message message, object closure) { Message = message; Closure = closure; }
        public Message Message { get; }
        public object Closure { get; }
    }

    public delegate void MessageReceivedEventHandler(object listener, MessageReceivedEventArgs messageReceivedEventArgs);
}
