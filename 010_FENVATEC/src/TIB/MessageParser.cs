/*
 * Fills XML message templates with values and builds replies to received requests.
 * CreateSendMessage and CreateSendReplyMessages both pass template nodes to SetMessageValue, which
 * walks the tree and fills each empty node from the request message or from the MessageValues
 * list. Entries with Format FUNCTION call a public method of this class by reflection, and MACRO
 * entries expand %name% placeholders. MessageValues is shared state that some functions write back
 * to, so counters and IDs advance from one message to the next. Errors are logged and turned into
 * null or empty results rather than thrown.
 */
using log4net.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using TIBCO.Rendezvous;

namespace FENVATEC.TIB
{
    public class MessageParser
    {
        public string Subject { get; set; } = string.Empty;

        public string SendSubject { get; set; } = string.Empty;

        public string XmlData { get; set; } = string.Empty;

        public bool SendRequest { get; set; } = false;

        /// <summary>
        /// Folder searched by CreateSendReplyMessages for reply templates named after the request
        /// message.
        /// </summary>
        public string PathMessageReply { get; set; } = string.Empty;

        /// <summary>
        /// Lookup table for SetMessageValue, CallMacro and GetMethodParameters, matched by name
        /// ignoring case, where the first match wins; functions such as GetIncrement and
        /// ChangeLotID rewrite its entries in place.
        /// </summary>
        public List<MessageValue> MessageValues { get; set; } = new List<MessageValue>();

        public MessageParser() { }

        public MessageParser(string xmlData, bool sendRequest = false)
        {
            this.XmlData = xmlData;
            this.SendRequest = sendRequest;
        }

        public MessageParser(string subject, string xmlData, bool sendRequest = false)
        {
            this.Subject = subject;
            this.XmlData = xmlData;
            this.SendRequest = sendRequest;
        }

        /// <summary>
        /// Returns null for a null or empty template, or on any error, which is logged; with
        /// isValueSetting false the parsed message is returned unfilled.
        /// </summary>
        public XmlMessage CreateSendMessage(string xmlData, bool isValueSetting = true)
        {
            try
            {
                if (string.IsNullOrEmpty(xmlData)) return null;

                XmlMessage xmlMessage = new XmlMessage(xmlData);
                if (isValueSetting)
                {
                    // Header is filled before Body, so a counter advanced by a FUNCTION in the
                    // header already shows its next value in the body, e.g. GetIncrement(5) gives
                    // 5 in the header and 6 in the body.
                    SetMessageValue(xmlMessage.XmlData.Header);
                    SetMessageValue(xmlMessage.XmlData.Body);
                }
                return xmlMessage;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return null;
            }
        }

        /// <summary>
        /// Each file in PathMessageReply that matches the request's message name becomes one reply,
        /// e.g. a request named LotInfoRequest picks up LotInfoRequest_1.xml and
        /// LotInfoRequest_2.xml; only when no file matches is a single default reply built. Returns
        /// null on any error, such as a missing folder.
        /// </summary>
        public XmlMessage[] CreateSendReplyMessages(XmlMessage xmlRequest)
        {
            try
            {
                List<XmlMessage> xmlMessages = new List<XmlMessage>();
                XmlMessage xmlMessage = null;

                string data = string.Empty;

                DirectoryInfo directory = new DirectoryInfo(PathMessageReply);
                foreach (FileInfo file in directory.GetFiles($"{xmlRequest.XmlData.MessageName}_*.xml"))
                {
                    // UTF-8 is the fallback; the true flag lets a byte order mark choose the
                    // encoding instead.
                    using (StreamReader reader = new StreamReader(file.FullName, Encoding.UTF8, true))
                    {
                        data = reader.ReadToEnd();
                    }

                    xmlMessage = new XmlMessage(data);
                    xmlMessage.SetRequstMessage(xmlRequest);
                    // Only the body is filled here, with the request as source, so a reply field
                    // named like a request field takes the request's value.
                    SetMessageValue(xmlMessage.XmlData.Body, xmlRequest);

                    xmlMessages.Add(xmlMessage);
                }

                if (xmlMessages.Count > 0)
                    return xmlMessages.ToArray();

                // The name is compared ignoring case; AreYouThereRequest gets a bare echo, and
                // every other name also gets a return block.
                if (String.Compare(xmlRequest.XmlData.MessageName, "AreYouThereRequest", true) == 0)
                    xmlMessage = CreateReply_AreYouThereRequest(xmlRequest);
                else
                    xmlMessage = CreateReply_Common(xmlRequest);

                xmlMessages.Add(xmlMessage);
                return xmlMessages.ToArray();
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return null;
            }
        }

        private XmlMessage CreateReply_AreYouThereRequest(XmlMessage xmlRequest)
        {
            if (xmlRequest == null) return null;

            // The reply starts as a copy of the request text with a Reply suffix, e.g.
            // AreYouThereRequest becomes AreYouThereRequestReply. Its send and reply subjects are
            // swapped, so the reply goes to the subject the request named for replies.
            XmlMessage xmlReply = new XmlMessage(xmlRequest.XmlData.GetText());
            xmlReply.XmlData.MessageName += "Reply";
            xmlReply.XmlData.ReplySubjectName = xmlRequest.XmlData.SendSubjectName;
            xmlReply.XmlData.SendSubjectName = xmlRequest.XmlData.ReplySubjectName;
            xmlReply.RequestMessage = xmlRequest;
            if (xmlRequest.SendRequestFlag) xmlReply.IsReply = true;

            return xmlReply;
        }

        private XmlMessage CreateReply_Common(XmlMessage xmlRequest)
        {
            if (xmlRequest == null) return null;

            XmlMessage xmlReply = new XmlMessage(xmlRequest.XmlData.GetText());
            xmlReply.XmlData.MessageName += "Reply";
            xmlReply.XmlData.ReplySubjectName = xmlRequest.XmlData.SendSubjectName;
            xmlReply.XmlData.SendSubjectName = xmlRequest.XmlData.ReplySubjectName;

            // The return block is appended to the copied body, so the reply carries every request
            // field plus returncode 0.
            XmlNode returnNode = xmlReply.XmlData.Body.CreateChildNode("return");
            returnNode.CreateChildNode("returncode", "0");
            returnNode.CreateChildNode("returnmessage", "TibSimulator");
            xmlReply.RequestMessage = xmlRequest;
            if (xmlRequest.SendRequestFlag) xmlReply.IsReply = true;

            return xmlReply;
        }

        /// <summary>
        /// Only nodes with empty text are filled, so template text is kept as written. The lookup
        /// name is the node's Name attribute if present, otherwise the element name; the attribute
        /// is removed so it does not appear in the sent XML. A value found in srcMessage wins over
        /// MessageValues.
        /// </summary>
        private void SetMessageValue(XmlNode node, XmlMessage srcMessage = null)
        {
            if (node.GetText() == string.Empty)
            {
                string name = node.Name;
                XmlAttribute attributeName = node.GetAttribute("Name");
                if (attributeName != null)
                {
                    name = attributeName.Value;
                    node.Attributes.Remove(attributeName);
                }

                // srcMessage is null for plain send messages, so the lookup falls straight through
                // to MessageValues.
                string srcValue = srcMessage?.XmlData.GetValue(name);
                if (string.IsNullOrEmpty(srcValue))
                {
                    MessageValue messageValue = GetMessageValue(name);
                    if (messageValue != null)
                    {
                        object value = string.Empty;
                        if (messageValue.Format.ToUpper() == "FUNCTION")
                            value = CallFunction(node, messageValue, srcMessage);
                        else if (messageValue.Format.ToUpper() == "MACRO")
                            value = CallMacro(node, messageValue, srcMessage);
                        else
                            value = messageValue.Value;

                        if (value != null)
                        {
                            // A FUNCTION may return a string or number (set as text), an array of
                            // nodes (appended as children) or null (the function edited the node
                            // itself, as GetChilds does). Other return types are dropped.
                            if (value is string || value.GetType().IsPrimitive)
                                node.SetText(value.ToString());
                            else if (value is object[] nodes)
                            {
                                foreach (XmlNode childNode in nodes)
                                    node.AppendChild(childNode);
                            }
                        }
                    }
                }
                else
                {
                    node.SetText(srcValue);
                }
            }


            // Children are visited after the node is filled, so nodes just appended by a FUNCTION
            // are filled too; text nodes are skipped because they have no name to look up.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.GetType() == typeof(XmlText))
                    continue;

                SetMessageValue(childNode, srcMessage);
            }

        }

        /// <summary>
        /// Parses a value such as GetIncrement(5): begin is 12 and end is 14, giving the function
        /// name GetIncrement and the argument text 5. The name is looked up among the public
        /// methods of this class, so a name that matches none yields an empty string, as does any
        /// error, which is logged.
        /// </summary>
        private object CallFunction(XmlNode node, MessageValue srcValue, XmlMessage srcMessage = null)
        {
            try
            {
                string data = srcValue.Value;
                string functionName = string.Empty;
                string arguments = string.Empty;
                List<object> parameters = new List<object>();

                int sPos = data.Length - 1;
                int begin = data.IndexOf('(');
                int end = data.IndexOf(')');
                if (begin >= 0) sPos = begin;

                functionName = data.Substring(0, sPos);
                arguments = data.Substring(begin + 1, end - begin - 1);

                MethodInfo method = this.GetType().GetMethod(functionName);
                if (method == null) return string.Empty;

                parameters.AddRange(GetMethodParameters(method, node, arguments, srcMessage));

                var value = method.Invoke(this, parameters.ToArray());

                // GetIncrement keeps its counter in the entry itself: after returning 5 the entry
                // becomes GetIncrement(6), so the next node that uses it gets 6.
                if (method.Name == "GetIncrement" && srcValue != null)
                    srcValue.Value = $"{functionName}({(int)value + 1})";

                return value;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Replaces each %name% with a value from srcMessage, else from MessageValues, else with
        /// nothing. For %A%-%B% with A=x and B=y, the first pass gives x-%B% and the second gives
        /// x-y. On error the raw value is returned.
        /// </summary>
        private object CallMacro(XmlNode node, MessageValue srcValue, XmlMessage srcMessage = null)
        {
            string data = srcValue.Value;

            try
            {
                string value = data;
                string macroName = string.Empty;
                string macroValue = string.Empty;
                int begin = -1;
                int end = -1;

                begin = value.IndexOf('%', 0);
                while (begin >= 0)
                {
                    begin = value.IndexOf('%', begin);
                    end = value.IndexOf('%', begin + 1);
                    if ((begin < 0))
                    {
                        break;
                    }

                    macroName = value.Substring(begin + 1, end - begin - 1);
                    macroValue = string.Empty;
                    if (srcMessage != null)
                        macroValue = srcMessage.XmlData.GetValue(macroName);
                    if (string.IsNullOrEmpty(macroValue))
                    {
                        MessageValue messageValue = GetMessageValue(macroName);

                        if (messageValue != null)
                            macroValue = messageValue.Value;
                    }
                    
                    value = value.Substring(0, begin) + macroValue + value.Substring(end + 1);

                    // The search restarts at the beginning because the replacement shifted the
                    // positions of later percent signs.
                    begin = 0;
                }

                return value;
            }
            catch (Exception e)
            {
                XLogger.Instance.Fatal(e);
                return data;
            }
        }

        /// <summary>
        /// Matches the comma-separated argument text to the method's parameters by position.
        /// XMLNODE and XMLMESSAGE, ignoring case and percent signs, pass the node being filled and
        /// the source message. Any other name is resolved like a node value, falls back to the
        /// argument text itself, and is converted to the parameter type. E.g.
        /// GetPanelList(%XmlNode%,%LotID%,%Qty%) with Qty=25 passes the node, the LotID value and
        /// the int 25.
        /// </summary>
        private object[] GetMethodParameters(MethodInfo method, XmlNode node, string arguments, XmlMessage srcMessage = null)
        {
            string[] values = arguments.Split(',');
            List<object> parameters = new List<object>();

            string argument = string.Empty;
            object value = string.Empty;
            for (int i = 0; i < method.GetParameters().Length; i++)
            {
                // Each argument starts afresh: its name without the % signs, and no value yet.
                argument = values[i].Replace("%", "");
                value = null;

                if (argument.ToUpper() == "XMLNODE")
                {
                    parameters.Add(node);
                }
                else if (argument.ToUpper() == "XMLMESSAGE")
                {
                    parameters.Add(srcMessage);
                }
                else
                {
                    if (srcMessage != null)
                        value = srcMessage.XmlData.GetValue(argument);

                    // True when value is null or an empty string, that is, when srcMessage had
                    // nothing under this name.
                    if (!(value != null && !(value.GetType() == typeof(string))) && string.IsNullOrEmpty((string)value))
                    {
                        MessageValue messageValue = GetMessageValue(argument);
                        if (messageValue != null)
                        {
                            if (messageValue.Format.ToUpper() == "FUNCTION")
                                value = CallFunction(node, messageValue, srcMessage);
                            else if (messageValue.Format.ToUpper() == "MACRO")
                                value = CallMacro(node, messageValue, srcMessage);
                            else
                                value = messageValue.Value;
                        }
                    }

                    // Unresolved names pass through as literal text, so GetIncrement(5) receives
                    // 5.
                    if (value == null) value = values[i];

                    // A value that cannot be converted throws, and CallFunction logs it and
                    // returns an empty string.
                    var parameter = Convert.ChangeType(value, method.GetParameters()[i].ParameterType);
                    parameters.Add(parameter);
                }
            }

            return parameters.ToArray();
        }

        private MessageValue GetMessageValue(string name)
        {
            return MessageValues.Where(item => item.Name.ToUpper() == name.ToUpper()).FirstOrDefault();
        }

        /// <summary>
        /// The public methods from here on are the ones a FUNCTION entry can name; the reflection
        /// lookup in CallFunction finds only public methods.
        /// </summary>
        public string GetDateTime()
        {
            // Local time as year, month, day, hour in 24-hour form, minute and second, with no
            // separators.
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        public string GetTransactionID()
        {
            return Guid.NewGuid().ToString();
        }

        public string GetIPAddress()
        {
            return "127.0.0.1";
        }

        /// <summary>
        /// Builds qty PANELINFO elements counting down, e.g. lotID L1 and qty 3 give L1_03/3,
        /// L1_02/2 and L1_01/1 in that order; a qty of zero or less gives an empty array. Nodes are
        /// created in the target node's document so SetMessageValue can append them.
        /// </summary>
        public object[] GetPanelList(XmlNode node, string lotID, int qty)
        {
            List<XmlNode> panelNodes = new List<XmlNode>();

            for (int i = qty; i > 0; i--)
            {
                XmlNode panelInfo = node.OwnerDocument.CreateNode("element", "PANELINFO", "");

                XmlNode panelID = node.OwnerDocument.CreateNode("element", "PANELID", "");
                panelID.SetText(lotID + "_" + i.ToString("00"));

                XmlNode panelSeq = node.OwnerDocument.CreateNode("element", "PANELSEQ", "");
                panelSeq.SetText($"{i}");

                panelInfo.AppendChild(panelID);
                panelInfo.AppendChild(panelSeq);
                panelNodes.Add(panelInfo);
            }

            object[] panels = panelNodes.ToArray();

            return panels;
        }

        /// <summary>
        /// Copies the children of the same-named node in srcMessage straight into node and returns
        /// null, so SetMessageValue appends nothing more. Without a source message nothing is
        /// copied.
        /// </summary>
        public object[] GetChilds(XmlNode node, XmlMessage srcMessage)
        {
            if (srcMessage == null) return null;

            List<XmlNode> panelNodes = new List<XmlNode>();

            XmlNode srcNode = srcMessage.XmlData.GetNode(node.Name);
            foreach (XmlNode srcChildNode in srcNode.ChildNodes)
            {
                // A deep ImportNode is needed because the source node belongs to another document.
                XmlNode childNode = node.OwnerDocument.ImportNode(srcChildNode, true);

                node.AppendChild(childNode);
            }

            return null;
        }

        /// <summary>
        /// Returns its argument unchanged; the counting is done in CallFunction, which rewrites the
        /// calling entry.
        /// </summary>
        public int GetIncrement(int value)
        {
            return value;
        }

        /// <summary>
        /// Builds the next lot ID from the LotText and LotSeq entries and stores it in LotID, e.g.
        /// LotText AB and LotSeq 7 give AB07, and LotSeq becomes 8. An unparsable LotSeq counts as
        /// 0; if any of the three entries is missing, nothing changes and the result is empty.
        /// </summary>
        public string ChangeLotID()
        {
            MessageValue lotText = GetMessageValue("LotText");
            MessageValue lotSeq = GetMessageValue("LotSeq");
            MessageValue lotID = GetMessageValue("LotID");

            if (!(lotText != null && lotSeq != null) || lotID == null)
                return string.Empty;

            int seq = 0;
            int.TryParse(lotSeq.Value, out seq);

            string lotID_Value = lotText.Value + seq.ToString("00");
            lotID.Value = lotID_Value;

            lotSeq.Value = (seq + 1).ToString();

            return lotID_Value;
        }

        /// <summary>
        /// Same scheme as ChangeLotID, applied to the CarrierText, CarrierSeq and CarrierID
        /// entries.
        /// </summary>
        public string ChangeCarrierID()
        {
            MessageValue CarrierText = GetMessageValue("CarrierText");
            MessageValue CarrierSeq = GetMessageValue("CarrierSeq");
            MessageValue CarrierID = GetMessageValue("CarrierID");

            if (!(CarrierText != null && CarrierSeq != null) || CarrierID == null)
                return string.Empty;

            int seq = 0;
            int.TryParse(CarrierSeq.Value, out seq);

            string lotID_Value = CarrierText.Value + seq.ToString("00");
            CarrierID.Value = lotID_Value;

            CarrierSeq.Value = (seq + 1).ToString();

            return lotID_Value;
        }
    }
}
