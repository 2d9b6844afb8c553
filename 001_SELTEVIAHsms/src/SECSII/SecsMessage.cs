/*
 * Represents a SECS-II message both as a catalogue entry read from XML and as a message actually
 * sent or received. XML attributes and Item elements describe the definition. The XmlIgnore
 * properties carry per-transfer data such as device id, system bytes, the HSMS header and error
 * text. A received message is checked against its catalogue entry with CompareTo. It then takes
 * the entry's names and reply settings through CopyNameTo. SML renders the item tree as text.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// SECS-II message: the catalogue entry (XML) and the message sent or received.
    /// </summary>
    [XmlRoot("Message")]
    [Serializable]
    public class SecsMessage
    {
        public SecsMessage()
        {
            Name = string.Empty;
            ReplyMessage = string.Empty;
            Group = string.Empty;
            ErrorDescription = string.Empty;
            LogLevel = MessageLogLevel.Full;
            // Items and the string properties start non-null, so SML, Validate and CompareTo can
            // iterate without null checks. HsmsHeader stays null until the message is encoded or
            // decoded.
            Items = new SecsItemCollection();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int Stream { get; set; }

        [XmlAttribute]
        public int Function { get; set; }

        [XmlAttribute]
        public bool WaitBit { get; set; }

        [XmlAttribute]
        public bool AutoReply { get; set; }

        [XmlAttribute]
        public string ReplyMessage { get; set; }

        [XmlAttribute]
        public MessageLogLevel LogLevel { get; set; }

        [XmlAttribute]
        public string Group { get; set; }

        [XmlAttribute]
        public bool UndefinedMessage { get; set; }

        [XmlElement("Item")]
        public SecsItemCollection Items { get; set; }

        [XmlIgnore]
        public int DeviceID { get; set; }

        [XmlIgnore]
        public uint SystemBytes { get; set; }

        [XmlIgnore]
        public object MessageTag { get; set; }

        [XmlIgnore]
        public SecsMessage AutoReplyMessage { get; set; }

        /// <summary>
        /// The 10-byte HSMS header this message was last sent or received with.
        /// </summary>
        [XmlIgnore]
        public byte[] HsmsHeader { get; set; }

        [XmlIgnore]
        public string ErrorDescription { get; set; }

        [XmlIgnore]
        public bool IsPrimary
        {
            // Odd functions are primary and even ones secondary, so S1F1 is primary and S1F2 is
            // its reply; function 0 counts as secondary.
            get { return Function % 2 == 1; }
        }

        [XmlIgnore]
        public bool IsSecondary
        {
            get { return Function % 2 == 0; }
        }

        /// <summary>
        /// SML text: one line per item, children indented by tabs, e.g. &lt;U4 [1], CEID, '5'&gt;.
        /// </summary>
        [XmlIgnore]
        public string SML
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (SecsItem item in Items)
                {
                    appendSml(sb, item, 0);
                }
                // TrimEnd drops the line break after the last item.
                return sb.ToString().TrimEnd();
            }
        }

        private static void appendSml(StringBuilder sb, SecsItem item, int depth)
        {
            if (item == null) return;

            sb.Append('\t', depth);
            if (item.IsList)
            {
                // A list's count gets a V suffix when the count is not fixed, e.g. [3V] for three
                // children.
                string count = item.FixedCount ? item.Items.Count.ToString() : item.Items.Count + "V";
                sb.AppendFormat("<L [{0}], {1}>", count, item.Name).AppendLine();
                foreach (SecsItem child in item.Items)
                {
                    appendSml(sb, child, depth + 1);
                }
            }
            else
            {
                string count = item.FixedCount ? item.Count.ToString() : item.Count + "V";
                string value = ReferenceEquals(item.Value, null) ? string.Empty : item.Value.ToString();
                // The description is appended only when there is a value, giving e.g. '5:desc'; an
                // empty value shows as ''.
                string description = string.IsNullOrEmpty(value) ? string.Empty : item.Description;
                if (!string.IsNullOrEmpty(description)) value = value + ":" + description;
                sb.AppendFormat("<{0} [{1}], {2}, '{3}'>", item.FormatCode, count, item.Name, value).AppendLine();
            }
        }

        public SecsMessage Clone()
        {
            // Clone and DeepCopy make the same CopyUtil.DeepCopy call.
            return CopyUtil.DeepCopy<SecsMessage>(this);
        }

        public SecsMessage DeepCopy()
        {
            return CopyUtil.DeepCopy<SecsMessage>(this);
        }

        public void Clear()
        {
            Items.Clear();
        }

        public bool Validate()
        {
            // A message with no items validates as true, because All is true on an empty sequence.
            return Items.All(item => item != null && item.Validate());
        }

        /// <summary>
        /// Compares a received message against this catalogue entry.
        /// </summary>
        internal ErrorCode CompareTo(SecsMessage received)
        {
            // A count mismatch is recorded on the received message, e.g. "Item count mismatch.
            // Set=2, Actual=3.". Otherwise the item checks stop at the first result other than
            // None.
            if (Items.Count != received.Items.Count)
            {
                received.ErrorDescription = string.Format("Item count mismatch. Set={0}, Actual={1}.", Items.Count, received.Items.Count);
                return ErrorCode.InvalidMessageStrucutre;
            }

            for (int i = 0; i < Items.Count; i++)
            {
                ErrorCode result = Items[i].CompareTo(received.Items[i]);
                if (result != ErrorCode.None)
                {
                    return result;
                }
            }
            return ErrorCode.None;
        }

        /// <summary>
        /// Takes the names, log level and reply settings of the catalogue entry.
        /// </summary>
        internal void CopyNameTo(SecsMessage definition)
        {
            Name = definition.Name;
            LogLevel = definition.LogLevel;
            AutoReply = definition.AutoReply;
            ReplyMessage = definition.ReplyMessage;
            AutoReplyMessage = definition.AutoReplyMessage;
            // Only positions present in both lists are named, so extra received items keep their
            // own names.
            for (int i = 0; i < Items.Count && i < definition.Items.Count; i++)
            {
                Items[i].CopyNameTo(definition.Items[i]);
            }
        }

        public override string ToString()
        {
            // S1F1 with W and the name AreYouThere gives "S1F1 W AreYouThere"; TrimEnd removes the
            // trailing space when Name is empty.
            return string.Format("S{0}F{1}{2} {3}", Stream, Function, WaitBit ? " W" : "", Name).TrimEnd();
        }
    }
}
