/*
 * Wraps a Rendezvous listener and pumps its queue in one of two modes: a Rendezvous Dispatcher, or
 * a background thread that loops over the queue's own dispatch calls. The two modes exclude each
 * other, and both need Listener and its Queue to be set first. ReceivedMessage has the shape of a
 * Rendezvous message callback and, by default, passes the raw arguments to OnReceivedMessage.
 * Subclasses can instead build a TibRendezvousEventArgs and raise OnReceivedEvent. Dispose tears
 * down the dispatcher, the thread and the listener, in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using TIBCO.Rendezvous;

namespace FENVATEC.TIB
{
    public class ListenerInfo : IDisposable
    {        

        public delegate void OnReceivedHandler(ListenerInfo sender, MessageReceivedEventArgs args);

        public event OnReceivedHandler OnReceivedMessage;

        public delegate void OnEventHandler(ListenerInfo sender, TibRendezvousEventArgs args);

        public event OnEventHandler OnReceivedEvent;

        /// <summary>
        /// Shared by every instance. Each constructor takes the current value and then increments
        /// it, so the first instance gets ID 1 and the second gets ID 2.
        /// </summary>
        public static int NextID = 1;

        public int ID { get; protected set; } = 0;

        public XLogger Logger { get; set; } = XLogger.Instance;

        /// <summary>
        /// Returns null when no Listener is assigned, so callers must check it before dispatching.
        /// </summary>
        public TIBCO.Rendezvous.Queue Queue { get { return this?.Listener?.Queue; } }        

        public string Name { get; set; } = string.Empty;

        public string Subject { get; set; } = string.Empty;

        public Listener Listener { get; set; } = null;

        protected Dispatcher Dispatcher { get; set; } = null;

        protected Thread QueueDispatchThread { get; set; } = null;

        /// <summary>
        /// Loop condition for QueueDispatch_Threading. It is set when the thread starts and cleared
        /// by Dispose, so the loop ends once the current dispatch call returns.
        /// </summary>
        protected bool QueueDispatchFlag { get; set; } = false;

        /// <summary>
        /// A value above zero selects TimedDispatch with this value as the timeout. The default of
        /// -1, or zero, selects the blocking Dispatch.
        /// </summary>
        protected double DispatchInterval { get; set; } = -1;

        public ListenerInfo() {
            ID = NextID++;
        }

        /// <summary>
        /// Dispose logs and rethrows its own failures, so they are swallowed here to keep the
        /// finalizer from throwing.
        /// </summary>
        ~ListenerInfo()
        {
            try { Dispose(); } catch (Exception) { }
        }

        /// <summary>
        /// Each resource reference is set to null after it is released, so a second call, such as
        /// the one from the finalizer, finds nothing left to do.
        /// </summary>
        public void Dispose() {
            try {                
                if (this.Dispatcher != null) {
                    this.Dispatcher.Destroy();
                    this.Dispatcher = null;
                }

                if (this.QueueDispatchThread != null) {
                    QueueDispatchFlag = false;
                    // Clearing the flag alone cannot wake a thread blocked inside Queue.Dispatch,
                    // so a thread that has not stopped is also aborted.
                    if (!(this.QueueDispatchThread.ThreadState == ThreadState.Stopped)) this.QueueDispatchThread.Abort();

                    this.QueueDispatchThread = null;
                }

                if (this.Listener != null) {
                    this.Listener.Destroy();
                    this.Listener = null;
                }
            } catch (Exception e) { this.Logger.Fatal(e); throw e; }
        }

        protected void Raise_ReceivedData(MessageReceivedEventArgs args) {
            this.OnReceivedMessage?.Invoke(this, args);   
        }

        protected void Raise_ReceivedEvent(TibRendezvousEventArgs args) {
            this.OnReceivedEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Dispatcher를 이용한 Dispatch 처리
        /// </summary>
        public bool Dispatch() {
            // Returns false without creating anything when there is no listener or queue, or when
            // thread mode is already running. Otherwise it attaches a Rendezvous Dispatcher to the
            // listener's queue.
            try {                
                if (this.Listener == null) return false;
                if (this.Listener.Queue == null) return false;
                if (this.QueueDispatchThread != null) return false;

                this.Dispatcher = new Dispatcher(this.Listener.Queue);

                return true;
            } catch (Exception e) { throw e; }            
        }

        /// <summary>
        /// Queue Thread 이용한 Dispatch 처리
        /// </summary>
        public bool QueueDispatch(double interval = -1) {
            // Refused when Dispatcher mode is active. The interval is stored before the thread
            // starts so that the loop reads the new value.
            try {                
                if (this.Listener == null) return false;
                if (this.Listener.Queue == null) return false;
                if (this.Dispatcher != null) return false;

                this.DispatchInterval = interval;

                // A running loop is aborted and replaced, so repeated calls restart dispatching
                // with the latest interval.
                if (this.QueueDispatchThread != null) this.QueueDispatchThread.Abort();
                this.QueueDispatchThread = new Thread(this.QueueDispatch_Threading);
                // A background thread does not keep the process alive at exit.
                this.QueueDispatchThread.IsBackground = true;
                this.QueueDispatchThread.Start();                

                return true;
            } catch (Exception e) { throw e; }
            
        }

        protected void QueueDispatch_Threading() {
            try {
                Logger.Debug("Start " + this.Subject);
                QueueDispatchFlag = true;                

                while (QueueDispatchFlag) {
                    try {
                        // Each pass blocks until one event is dispatched or the timeout runs out.
                        // Any exception is logged and the loop carries on.
                        if (this.DispatchInterval > 0) Queue.TimedDispatch(this.DispatchInterval);
                        else Queue.Dispatch();                        
                    } catch (RendezvousException e) {
                        Logger.Fatal(e);
                    } catch (Exception e) { Logger.Fatal(e); }
                }

                // Clearing the thread reference lets Dispatch or QueueDispatch start a mode again
                // once the loop has ended.
                QueueDispatchFlag = false;
                QueueDispatchThread = null;

                Logger.Debug("Finish");
            } catch (Exception e) { throw e; }
        }

        /// <summary>
        /// The default passes the Rendezvous arguments on unchanged to OnReceivedMessage.
        /// ListenerSystem overrides this to raise OnReceivedEvent instead.
        /// </summary>
        virtual public void ReceivedMessage(object sender, MessageReceivedEventArgs eventArgs) {
            Raise_ReceivedData(eventArgs);            
        }

    }

    /// <summary>
    /// Splits a Rendezvous message into the three ADV_ fields and a dictionary of every other
    /// field.
    /// </summary>
    public class TibRendezvousEventArgs : System.EventArgs {
        /// <summary>
        /// 원본 메시지
        /// </summary>
        public Message Message { get; private set; } = null;

        /// <summary>
        /// 전송 Subject
        /// </summary>
        public string SendSubject { get; private set; } = string.Empty;

        /// <summary>
        /// Reply Subject
        /// </summary>
        public string ReplySubject { get; private set; } = string.Empty;

        /// <summary>
        /// 시스템 메시지 Class (ADV_CLASS)
        /// </summary>
        public string Class { get; private set; } = string.Empty;

        /// <summary>
        /// 출력 대상 Source (ADV_SOURCE) 
        /// </summary>
        public string Source { get; private set; } = string.Empty;

        /// <summary>
        /// 시스템 메시지 적용 Value (ADV_NAME)
        /// </summary>
        public string Name { get; private set; } = string.Empty;

        /// <summary>
        /// 시스템 메시지 Class, Source, Name 제외 모든 항목 Dictionary (대소문자 구분함)
        /// </summary>
        public Dictionary<string, object> Properties { get; private set; } = new Dictionary<string, object>();

        public TibRendezvousEventArgs() { }

        public TibRendezvousEventArgs(Message message) {
            this.Message = message;

            this.SendSubject = message.SendSubject;
            this.ReplySubject = message.ReplySubject;

            // Fields are read by index, and names are compared ignoring case, so "adv_class" also
            // fills Class. If a name repeats, the last field wins, both here and in Properties.
            for (uint i = 0; i < message.FieldCount; i++) {
                var field = message.GetFieldByIndex(i);

                if (string.Compare(field.Name, "ADV_CLASS", true) == 0) {
                    this.Class = field.Value.ToString();
                } else if (string.Compare(field.Name, "ADV_SOURCE", true) == 0) {
                    this.Source = field.Value.ToString();
                } else if (string.Compare(field.Name, "ADV_NAME", true) == 0) {
                    this.Name = field.Value.ToString();                    
                } else {
                    // DateTime values of any kind other than Local are treated as UTC and
                    // converted. A 03:00 value becomes 12:00 on a machine at UTC+9.
                    if (field.Value?.GetType() == typeof(DateTime)) {
                        var time = (DateTime)field.Value;

                        if (time.Kind != DateTimeKind.Local) {
                            var zone = TimeZoneInfo.Local;
                            var localTime = TimeZoneInfo.ConvertTimeFromUtc(time, TimeZoneInfo.Local);

                            Properties[field.Name] = localTime;

                            // Skips the generic store below so that the converted time is not
                            // overwritten by the raw value.
                            continue;
                        }
                    }

                    Properties[field.Name] = field.Value;
                }
            }
        }

        /// <summary>
        /// Produces ADV_CLASS='c' ADV_SOURCE='s' ADV_NAME='n', followed by (TypeName)key='value'
        /// for each property. A null value prints as ()key=''.
        /// </summary>
        public override string ToString() {
            StringBuilder builder = new StringBuilder();

            builder.Append("ADV_CLASS='" + this.Class + "' ");
            builder.Append("ADV_SOURCE='" + this.Source + "' ");
            builder.Append("ADV_NAME='" + this.Name + "' ");

            foreach (var p in this.Properties) builder.Append("(" + p.Value?.GetType().Name + ")" + p.Key + "='" + p.Value?.ToString() + "' ");

            return builder.ToString();
        }
    }
}
