/*
 * Carries one framework message: a name, a transaction id, sender and receiver, a BRILELINData
 * body, a return code and message, and a free Tag object. The default constructor sets only Name
 * and TransactionId to empty strings and leaves the other strings and Body null. The copy
 * constructor builds a new message from an existing one. As a MarshalByRefObject that is also
 * serializable, it can be passed across remoting boundaries by reference or copied by
 * serialization.
 */
using System;

namespace BRILELIN.Framework.Data
{
    [Serializable]
    [System.Security.SecurityCritical]
    public class BRILELINMessage : MarshalByRefObject, IDisposable
    {
        public BRILELINMessage()
        {
            Name = "";
            TransactionId = "";
        }

        /// <summary>
        /// Copies the fields one level deep: Tag is shared with the source, while Body is rebuilt
        /// through the BRILELINData copy constructor.
        /// </summary>
        public BRILELINMessage(BRILELINMessage brilelinMessage)
        {
            // All of these placeholders are overwritten below, so the copy ends up with the
            // source's values, including any nulls.
            Name = new string(new char[0]);
            TransactionId = new string(new char[0]);
            Sender = new string(new char[0]);
            Receiver = new string(new char[0]);
            ReturnCode = new string(new char[0]);
            ReturnMessage = new string(new char[0]);
            Tag = new object();
            Body = new BRILELINData();

            Name = brilelinMessage.Name;
            TransactionId = brilelinMessage.TransactionId;
            Sender = brilelinMessage.Sender;
            Receiver = brilelinMessage.Receiver;
            ReturnCode = brilelinMessage.ReturnCode;
            ReturnMessage = brilelinMessage.ReturnMessage;
            Tag = brilelinMessage.Tag;
            Body = new BRILELINData(brilelinMessage.Body);

        }

        public string Name { get; set; }
        public string TransactionId { get; set; }
        public string Sender { get; set; }
        public string Receiver { get; set; }
        public BRILELINData Body { get; set; }
        public string ReturnCode { get; set; }
        public string ReturnMessage { get; set; }
        public object Tag { get; set; } 

        public void Dispose()
        {
        }

        public string ToString()
        {
            return Name;
        }
    }

}
