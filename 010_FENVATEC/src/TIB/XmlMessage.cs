/*
 * Pairs an XmlData payload with a TIBCO Rendezvous message, either received or to be sent. A
 * received message is unpacked field by field into XmlData, the request flag and a Fields map,
 * while an outgoing message is built on demand from XmlData when Message is read. SetRequstMessage
 * links a reply to its request, and a one-shot timer raises OnTimeOver once after a set number of
 * seconds unless stopped first. Dispose releases the timer, the linked request and the held
 * Rendezvous message.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace FENVATEC.TIB
{
    //////////////////////////////////////////////////////////////////////////////
    public class XmlMessage : IDisposable
    {
        public event EventHandler OnTimeOver;

        /// <summary>
        /// For a received message this returns the original, so edits to XmlData are not in it;
        /// otherwise every read builds a new message from the current XmlData.
        /// </summary>
        public TIBCO.Rendezvous.Message Message
        {
            get
            {
                return GetMessage();
            }
        }

        public Timer SendReplyTimer
        {
            get;
            protected set;
        } = null;

        private TIBCO.Rendezvous.Message m_Message = null;

        public XmlMessage RequestMessage
        { get; set; } = null;

        public bool SendRequestFlag
        {
            get;
            set;
        } = false;

        public bool IsReply
        {
            get;
            set;
        } = false;

        public XmlData XmlData
        {
            get;
            set;
        } = null;

        public string SendSubject
        {
            get;
            set;
        } = string.Empty;

        public string ReplySubject
        {
            get;
            set;
        } = string.Empty;

        public Dictionary<string, object> Fields
        {
            get;
            set;
        } = new Dictionary<string, object>() ;

        public XmlMessage()
        {
            XmlData = new XmlData();
        }

        public XmlMessage(string xmlData)
        {
            XmlData = new XmlData(xmlData);
            // The flag comes from the parsed XML: a name ending in REQUEST, or the SendRequestFlag
            // attribute.
            SendRequestFlag = XmlData.SendRequestFlag;
        }

        /// <summary>
        /// The two known field names match in any letter case. xmlData is parsed only when it is a
        /// string and SendRequestFlag used only when it is a bool, so XmlData can stay null. Every
        /// other field goes into Fields, where a repeated name makes Add throw out of the
        /// constructor.
        /// </summary>
        public XmlMessage(TIBCO.Rendezvous.Message message)
        {
            m_Message = message;

            for(uint i = 0; i < message.FieldCount; i++)
            {
                TIBCO.Rendezvous.MessageField item = message.GetFieldByIndex(i);

                switch (item.Name.ToUpper())
                {
                    case "XMLDATA":
                        if(item.Value?.GetType() == typeof(string))
                            XmlData = new XmlData((string)item.Value);
                        break;

                    case "SENDREQUESTFLAG":
                        if (item.Value?.GetType() == typeof(bool))
                            SendRequestFlag = (bool)Convert.ChangeType(item.Value, typeof(bool));
                        break;
                    default:
                        Fields.Add(item.Name, item.Value);
                        break;
                }
            }

            SendSubject = message.SendSubject;
            ReplySubject = message.ReplySubject;            
        }

        /// <summary>
        /// Logs the message name and id, then runs the same Dispose.
        /// </summary>
        ~XmlMessage()
        {
            XLogger.Instance.Debug($"{XmlData?.MessageName} {XmlData?.TransactionID}");
            Dispose();
        }

        public void Dispose()
        {
            try
            {
                if(SendReplyTimer != null)
                {
                    SendReplyTimer.Dispose();
                    SendReplyTimer = null;
                }

                if(RequestMessage != null)
                {
                    RequestMessage.Dispose();
                    RequestMessage = null;
                }

                if (m_Message != null)
                {
                    XLogger.Instance.Debug($"{m_Message}");
                    m_Message.Dispose();
                    m_Message = null;
                }
            }
            catch(Exception ex)
            {
                XLogger.Instance.Fatal(ex);
            }
        }

        public override string ToString()
        {
            return XmlData?.ToString() ?? "";
        }

        private void Raise_OnTimeOut()
        {
            OnTimeOver?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Turns this message into the reply to xmlRequest: it is sent to the request's
        /// replySubjectName, takes the request's transaction id, and swaps the header subject
        /// names, so a request with send A and reply B yields a reply with send B and reply A. The
        /// request is kept and disposed along with this message.
        /// </summary>
        public void SetRequstMessage(XmlMessage xmlRequest)
        {
            RequestMessage = xmlRequest;
            IsReply = true;
            SendSubject = xmlRequest.XmlData.ReplySubjectName;
            ReplySubject = xmlRequest.ReplySubject;

            XmlData.TransactionID = xmlRequest.XmlData.TransactionID;
            XmlData.SendSubjectName = xmlRequest.XmlData.ReplySubjectName;
            XmlData.ReplySubjectName = xmlRequest.XmlData.SendSubjectName;
        }

        public void TimerStart(int interval = 30)
        {
            // interval is in seconds: the default 30 becomes 30000 ms, and a period of -1 makes
            // the timer fire only once, on a thread-pool thread.
            interval *= 1000;
            SendReplyTimer = new Timer(SendReplyTimer_TimeOut, null, interval, -1);
        }

        public void TimerStop()
        {
            if (SendReplyTimer != null)
            {
                SendReplyTimer.Dispose();
                SendReplyTimer = null;
            }
        }

        /// <summary>
        /// Clears the timer before raising OnTimeOver, so TimerStop or Dispose called from a
        /// handler finds nothing left to dispose.
        /// </summary>
        private void SendReplyTimer_TimeOut(object state)
        {
            SendReplyTimer?.Dispose();
            SendReplyTimer = null;
            Raise_OnTimeOut();
        }

        /// <summary>
        /// A received message is returned as is. Otherwise a new one gets the subjects that are set
        /// and two fields, xmlData with the document text and SendRequestFlag, the names the
        /// receiving constructor looks for.
        /// </summary>
        private TIBCO.Rendezvous.Message GetMessage()
        {
            try
            {
                if (m_Message != null) return m_Message;

                TIBCO.Rendezvous.Message message = new TIBCO.Rendezvous.Message();
                if (!string.IsNullOrEmpty(SendSubject)) message.SendSubject = SendSubject;
                if (!string.IsNullOrEmpty(ReplySubject)) message.ReplySubject = ReplySubject;

                message.AddField("xmlData", XmlData.GetText());
                message.AddField("SendRequestFlag", SendRequestFlag);

                return message;
            }
            catch(Exception e)
            {
                throw e;
            }
        }
    }
}
