/*
 * Builds and reads an XML message whose root holds a header and a body, which XmlMessage sends as
 * its xmlData text. The default constructor creates an outgoing skeleton with a fresh transaction
 * id and a timestamp, while the string constructor and FromString replace the document with parsed
 * input and locate Message, Header and Body in it. The named properties all go through GetValue
 * and SetValue, which look nodes up by name across the whole document, and SetValue never creates
 * a missing node. Insertion helpers add new elements relative to an existing node.
 */
using System;
using System.Xml;

namespace FENVATEC.TIB
{
    public class XmlData
    {
        ///////////////////////////////////////////////////////////////////////
        #region Interface

        public string MessageName
        {
            get => GetValue("MessageName");
            set => SetValue("MessageName", value);
        }

        public string TransactionID
        {
            get => GetValue("TransactionID");
            set => SetValue("TransactionID", value);
        }

        public string SendSubjectName
        {
            get => GetValue("SendSubjectName");
            set => SetValue("SendSubjectName", value);
        }

        public string ReplySubjectName
        {
            get => GetValue("ReplySubjectName");
            set => SetValue("ReplySubjectName", value);
        }

        public string SITEID
        {
            get => GetValue("SITEID");
            set => SetValue("SITEID", value);
        }

        public string EquipmentID
        {
            get => GetValue("EquipmentID");
            set => SetValue("EquipmentID", value);
        }

        public string DateTime
        {
            get => GetValue("DateTime");
            set => SetValue("DateTime", value);
        }

        public string ControlMode
        {
            get => GetValue("ControlMode");
            set => SetValue("ControlMode", value);
        }
        
        public string ReturnCode
        {
            get => GetValue("ReturnCode");
            set => SetValue("ReturnCode", value);
        }
        
        public string ReturnMessage
        {
            get => GetValue("ReturnMessage");
            set => SetValue("ReturnMessage", value);
        }
               
        private XmlDocument Document
        {
            get;
            set;
        } = null;

        private XmlNode Message
        {
            get;
            set;
        } = null;

        public bool SendRequestFlag
        {
            get;
            set;
        } = false;
        #endregion

        public XmlNode Header
        {
            get;
            set;
        } = null;

        public XmlNode Body
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Creates the header and body elements empty, filling only the transaction id and the
        /// date.
        /// </summary>
        public XmlData()
        {
            if (Document == null) Document = new XmlDocument();

            XmlDocument doc = Document;
            XmlNode node = null;

            Message = doc.CreateNode(XmlNodeType.Element, "message", "");
            doc.AppendChild(Message);

            Header = doc.CreateNode(XmlNodeType.Element, "header", "");
            Message.AppendChild(Header);

            node = doc.CreateNode(XmlNodeType.Element, "messagename", "");
            Header.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "transactionid", "");
            Header.AppendChild(node);
            // Each new message gets its own GUID; XmlMessage.SetRequstMessage overwrites it with
            // the request's id for replies.
            node.InnerXml = System.Guid.NewGuid().ToString();

            node = doc.CreateNode(XmlNodeType.Element, "sendSubjectName", "");
            Header.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "replySubjectName", "");
            Header.AppendChild(node);



            Body = doc.CreateNode(XmlNodeType.Element, "body", "");
            Message.AppendChild(Body);

            node = doc.CreateNode(XmlNodeType.Element, "SITEID", "");
            Body.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "EQUIPMENTID", "");
            Body.AppendChild(node);

            node = doc.CreateNode(XmlNodeType.Element, "DATETIME", "");
            Body.AppendChild(node);
            // Local time as 14 digits, year down to seconds, with no time zone.
            node.InnerXml = System.DateTime.Now.ToString("yyyyMMddHHmmss");

            node = doc.CreateNode(XmlNodeType.Element, "CONTROLMODE", "");
            Body.AppendChild(node);
        }

        public XmlData(string xmlData)
        {
            FromString(xmlData);            
        }

        public override string ToString()
        {
            return $"{MessageName} - {TransactionID}";
        }

        /// <summary>
        /// Always starts a new document; a null or empty string leaves it empty and returns before
        /// Message, Header and Body are looked up, so they keep their earlier values, which are
        /// null when called from the constructor.
        /// </summary>
        public void FromString(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            Document = doc;

            if (string.IsNullOrEmpty(xmlData)) return;

            // An escaped payload taken from a bus field is unescaped before parsing; plain XML
            // loads as it is.
            doc.LoadXml(xmlData.TrimStart().StartsWith("<") ? xmlData : xmlData.XMLUnescape());

            Message = doc.GetSingleNodeByName("Message", true);
            Header = doc.GetSingleNodeByName("Header", true);
            Body = doc.GetSingleNodeByName("Body", true);

            // A message name ending in REQUEST in any letter case marks a request:
            // "EquipmentStatusRequest" uppercases to EQUIPMENTSTATUSREQUEST and sets the flag.
            XmlNode tmp = Header.GetSingleNodeByName("MessageName", true);
            if (tmp.GetText().ToUpper().EndsWith("REQUEST")) SendRequestFlag = true;
            else SendRequestFlag = false;

            //xml data string에 SendRequestFlag가 존재할 경우
            XmlNode nodeMessage = Document.GetSingleNodeByName("Message", true);
            // The attribute overrides the name rule only when bool.TryParse accepts it: "False"
            // clears a flag set by the name, while "no" leaves it. It is removed either way, so
            // GetText output no longer carries it.
            XmlAttribute attrSendRequestFlag = nodeMessage.GetAttribute("SendRequestFlag", true);
            if(attrSendRequestFlag != null)
            {
                bool bResult = SendRequestFlag;
                if(bool.TryParse(attrSendRequestFlag.Value, out bResult))
                    SendRequestFlag = bResult;
                nodeMessage.Attributes.Remove(attrSendRequestFlag);
            }
        }

        /// <summary>
        /// The ?. yields null only when no document is set.
        /// </summary>
        public string GetText()
        {
            return Document?.GetBeautify(4);
        }

        /// <summary>
        /// Returns string.Empty without a document but null when the name is not found, so callers
        /// can meet either empty result.
        /// </summary>
        public string GetValue(string name)
        {
            if (Document == null) return string.Empty;

            XmlNode node = Document.GetSingleNodeByName(name, true);

            return node?.InnerText;
        }

        /// <summary>
        /// Returns null and changes nothing when the node is missing.
        /// </summary>
        public XmlNode SetValue(string name, string value)
        {
            XmlNode node = GetNode(name);
            if (node == null) return null;

            // The value is assigned as text, so markup characters in it are escaped.
            node.InnerText = value;
            return node;
        }

        public XmlNode GetNode(string name)
        {
            if (Document == null) return null;

            XmlNode node = Document.GetSingleNodeByName(name, true);  
            return node;
        }

        /// <summary>
        /// Returns every match across the document; null without a document.
        /// </summary>
        public XmlNode[] GetNodes(string name)
        {
            if (Document == null) return null;

            XmlNode[] nodes = Document.GetNodesByName(name, true);
            return nodes;
        }

        /// <summary>
        /// A null or empty value leaves the element empty. The element is created in this document,
        /// so node must belong to it as well.
        /// </summary>
        public XmlNode AddChildNode(XmlNode node, string name, string value = "")
        {
            XmlNode childNode = Document.CreateNode(XmlNodeType.Element, name, "");
            if (!string.IsNullOrEmpty(value)) childNode.InnerText = value;

            node.AppendChild(childNode);

            return childNode;
        }

        /// <summary>
        /// node must have a parent, or the ParentNode access throws NullReferenceException; a null
        /// or empty value leaves the element empty.
        /// </summary>
        public XmlNode InsertBefore(XmlNode node, string name, string value = "")
        {
            XmlNode childNode = Document.CreateNode(XmlNodeType.Element, name, "");
            if (!string.IsNullOrEmpty(value)) childNode.InnerText = value;

            // The insert is made as a sibling of node, under node's parent.
            node.ParentNode.InsertBefore(childNode, node);

            return childNode;
        }

        public XmlNode InsertAfter(XmlNode node, string name, string value = "")
        {
            XmlNode childNode = Document.CreateNode(XmlNodeType.Element, name, "");
            if (!string.IsNullOrEmpty(value)) childNode.InnerText = value;

            // Same as InsertBefore, except the element lands directly after node.
            node.ParentNode.InsertAfter(childNode, node);

            return childNode;
        }
    }
}
