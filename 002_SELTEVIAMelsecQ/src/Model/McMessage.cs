/*
 * Defines message objects that pair an optional owner tag with a dictionary of word tag groups,
 * plus a helper that sizes a device address range. McMessage holds the shared state.
 * ReSetComposeState builds composeState with one false entry per owner and group tag name. The
 * SetOwnerTagValue overloads and SetWordValue write a value and flip that name to true, and
 * IsComposeCompleted and NotComposedItemNames read the result. The four subclasses fix the type
 * reported by GetMessageType and decide what UpdateWordTagData does with raw group bytes.
 * AddressCollection turns a start and end address into a point count padded to a multiple of 16.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SELTEVIA.MelsecQ.Utils;
using SELTEVIA.IO.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Model
{
    [Serializable]
    public class McMessageList : List<McMessage>
    { 
    }

    [Serializable]
    public abstract class McMessage
    {
        /// <summary>
        /// Maps each tag name to whether a value has been set since the last ReSetComposeState; it
        /// is null until that method first runs, so the setters below need it called first.
        /// </summary>
        protected Dictionary<string, bool> composeState;
        private TagBase ownerTag = null;
        /// <summary>
        /// Item width passed to each tag's ToLogString when log text is built.
        /// </summary>
        internal int MaxItemLen;
        /// <summary>
        /// SetWordValue looks groups up by "messageName.groupName", so keys are expected in that
        /// form.
        /// </summary>
        protected Dictionary<string, TagGroup> wordTagGroup = new Dictionary<string, TagGroup>();
        private bool useLog = true;

        public abstract eMessageType GetMessageType();
        protected abstract void updateTagGroup(string tagGroupName, byte[] data);
       
        public McMessage() 
        {
        }

        public McMessage(TagBase ownerTag)
        {
            this.OwnerTag = ownerTag;
        }

        /// <summary>
        /// Rebuilds the state from scratch with every tag unset: first the owner tag's name if
        /// there is one, then each tag in every word group. Dictionary.Add throws if two of these
        /// tags share a name.
        /// </summary>
        public void ReSetComposeState()
        {
            composeState = new Dictionary<string, bool>();
            
            if (ownerTag != null)
            {
                composeState.Add(ownerTag.Name, false);   
            }
                
            foreach (TagGroup tg in wordTagGroup.Values)
            {
                foreach (TagBase t in tg)
                {
                    composeState.Add(t.Name, false);
                }
            }
        }

        public void UpdateWordTagData(string tagGroupName, byte[] data)
        {
            this.updateTagGroup(tagGroupName, data);
        }
        
        public byte[] GetWordTagBytes(string tagGroupName)
        {
            // A group name that is not present still throws KeyNotFoundException from the indexer
            // on the next line.
            Verify.IsNotNull(wordTagGroup,"Has not WordTagGroup");
            return wordTagGroup[tagGroupName].GetBytes();
        }

        public void SetWordValue(string tagGroupName, string wordTagName, object value)
        {
            // Qualifies the short group name with the message name, e.g. Name "M1" and group "G"
            // give "M1.G".
            tagGroupName = string.Format("{0}.{1}", this.Name, tagGroupName);

            Verify.IsTrue(wordTagGroup.ContainsKey(tagGroupName),
                String.Format("Can not set word values [ {0} ] not exist in this repayMessage",tagGroupName)); 

            // This check uses the tag name as passed in, before it is qualified below.
            Verify.IsTrue(wordTagGroup[tagGroupName].TagNames().Contains(wordTagName),
                String.Format("Can not set word values [ {0} ] not exist in this repayMessage({1})", wordTagName, tagGroupName));

           
            // The lookup and the compose-state key both use the fully qualified name, e.g.
            // "M1.G.T".
            wordTagName = string.Format("{0}.{1}", tagGroupName, wordTagName);
            WordTag t = wordTagGroup[tagGroupName][wordTagName] as WordTag;
            
            // Converts the object to the tag's format. ASCII is cast to string, and unsigned
            // formats go through ToString and Convert.ToUInt32. Signed, BIN and BCD formats go
            // through Convert.ToInt32, and BIT is cast to bool. A cast or parse that fails throws
            // before the tag is marked set.
            switch (t.Values.Format)
            {
                case eDataFormat.A:   t.UpdateValue((string)value); break;
                case eDataFormat.U2:
                case eDataFormat.U4:  t.UpdateValue(Convert.ToUInt32(value.ToString())); break;
                case eDataFormat.I2:
                case eDataFormat.I4:  t.UpdateValue(Convert.ToInt32(value.ToString())); break;
                case eDataFormat.BIT: t.UpdateValue((bool)value); break;
                case eDataFormat.BIN: t.UpdateValue(Convert.ToInt32(value.ToString())); break;
                case eDataFormat.BCD: t.UpdateValue(Convert.ToInt32(value.ToString())); break;    
            }
            // Indexer assignment adds the key if ReSetComposeState did not list it.
            composeState[wordTagName] = true;
        }
        
        /// <summary>
        /// Builds one log text whose layout depends on the message type.
        /// </summary>
        public string ToLogString(bool result)
        {
            StringBuilder callerRtn = new StringBuilder();
            switch (this.MessageType)
            {
                case eMessageType.Event:
                    if (this.OwnerTag != null)
                    {
                        callerRtn.Append(this.ownerTag.ToLogString(result, MaxItemLen, false));
                        // Group tags are logged only when the owner tag's integer value is
                        // non-zero.
                        if (!(this.ownerTag.Values.IntVal.Equals(0))) 
                        {
                            foreach (TagGroup tg in wordTagGroup.Values)
                            {
                                // Each group is headed by the text after its last dot, e.g. "M1.G"
                                // shows as "G", followed by one line per tag.
                                callerRtn.AppendFormat("\r\n\t{0}\r\n{1}",
                                    tg.Name.Split('.').Last(),
                                    string.Join("\r\n",
                                        (from t in wordTagGroup[tg.Name]
                                         select t.ToLogString(result, MaxItemLen, true))));
                            }
                        }
                    }
                    else
                    {
                        // Without an owner tag, only the outcome and the name of the first group
                        // in dictionary order are written, e.g. "Success,\tM1.G".
                        if (wordTagGroup.Count() > 0)
                        {
                            callerRtn.AppendFormat("{0},\t{1}", 
                                (result)?"Success":"Failure",
                                this.WordTagGroup.Values.ToList()[0].Name
                            );
                        }  
                    }
                    break;
                default:
                    // This path logs the owner tag when there is one; a WordGroupMessage has none.
                    if (this.ownerTag != null)
                        callerRtn.Append(this.ownerTag.ToLogString(result, MaxItemLen, false));
                    break;
            }
            return callerRtn.ToString();
        }

        /// <summary>
        /// Each overload marks the owner tag as set before passing the value to the tag;
        /// composeState must already exist and ownerTag must be non-null.
        /// </summary>
        public void SetOwnerTagValue(bool value)
        {
            composeState[this.ownerTag.Name] = true;
            ownerTag.UpdateValue(value);
        } 
        public void SetOwnerTagValue(byte[] value)
        {
            composeState[this.ownerTag.Name] = true;
            ownerTag.UpdateValue(value);
        } 
        public void SetOwnerTagValue(Int32 value)
        {
            composeState[this.ownerTag.Name] = true;
            ownerTag.UpdateValue(value);
        }
        public void SetOwnerTagValue(string value)
        {
            composeState[this.ownerTag.Name] = true;
            ownerTag.UpdateValue(value);
        }
        public void SetOwnerTagValue(UInt32 value)
        {
            composeState[this.ownerTag.Name] = true;
            ownerTag.UpdateValue(value);
        }

        public AddressCollection GetWordTagGroupAddress(string tagGroupName) 
        {
            return wordTagGroup[tagGroupName].Address;
        }

        /// <summary>
        /// Returns what the named group reports as its next address; a name that is not present
        /// throws KeyNotFoundException.
        /// </summary>
        public string NextAddress(string tagGroupName)
        {
            return this.wordTagGroup[tagGroupName].GetNextAddress();
        }

        public List<string> NotComposedItemNames
        {
            get 
            {
                // Names whose entry is still false; list order follows dictionary enumeration.
                return (from a in composeState.ToList() where a.Value.Equals(false) select a.Key).ToList();
            }
        }

        public bool IsComposeCompleted
        {
            // True when no entry is false, which includes an empty state.
            get { return (from a in composeState.Values.ToList() where !a select a).Count().Equals(0); }
        }

        public eMessageType MessageType
        {
            get { return GetMessageType(); }
        }

        public string Name { get; set; }

        public TagBase OwnerTag
        {
            get { return ownerTag; }
            set { ownerTag = value; }
        }

        public string Description{ get; set; }

        public Dictionary<string, TagGroup> WordTagGroup
        {
            get { return wordTagGroup;}
            set { wordTagGroup = value;}
        }

        public bool UseLog
        {
            get { return useLog; }
            set { useLog = value; }
        }

        public DateTime DetectedTime { get; internal set; }

        public DateTime CreatedTime { get; internal set; }
    }

    [Serializable]
    public class EventMessage : McMessage
    {
        /// <summary>
        /// Reply message carried with this event; the copy constructor shares it with the source.
        /// </summary>
        private EventMessage replyEventMessage;

        public EventMessage() 
        { 
        }

        /// <summary>
        /// Copies an existing event. The owner tag is deep-copied as a BitTag when its device is B
        /// and as a WordTag otherwise. The reply message and word group dictionary are the source's
        /// own references, so changes to them show in both messages.
        /// </summary>
        public EventMessage(EventMessage msg)
        {
            this.ReplyEventMessage = new EventMessage();
            WordTagGroup = new Dictionary<string, TagGroup>();
            
            OwnerTag = new BitTag();
            if (msg.OwnerTag.DeviceType.Equals(DEVICE.B))
            {
                OwnerTag = GenericCopier<BitTag>.DeepCopy(msg.OwnerTag);
            }
            else 
            {
                OwnerTag = GenericCopier<WordTag>.DeepCopy(msg.OwnerTag);
            }

            this.ReplyEventMessage = msg.ReplyEventMessage;
            this.WordTagGroup = msg.WordTagGroup;
        }

        public EventMessage(TagBase ownerTag) 
            : base(ownerTag)
        {
            // Names the message after its owner tag.
            this.Name = ownerTag.Name;
        }

        protected override void updateTagGroup(string tagGroupName, byte[] data)
        {
            // Hands the raw bytes to the named group; a name that is not present throws
            // KeyNotFoundException.
            this.WordTagGroup[tagGroupName].UpdataData(data);
        }

        public override eMessageType GetMessageType()
        {
            return eMessageType.Event;
        }

        public EventMessage ReplyEventMessage
        {
            get { return replyEventMessage; }
            set { replyEventMessage = value; }
        }
    }

    [Serializable]
    public class WordMessage : McMessage
    {
        public override eMessageType GetMessageType()
        {
            return eMessageType.Word;
        }

        public WordMessage() 
        { 
        }

        /// <summary>
        /// Only records the name and value to write; no owner tag is created.
        /// </summary>
        public WordMessage(string tagName, TagValue value)
        { 
            this.WriteTagName = tagName;
            this.WriteTagValue = value;
        }

        internal WordMessage(WordTag wordTag)
        {
            // Rejects bit devices, so this message only holds a word device tag.
            Verify.IsFalse(DEVICE.B.Equals(wordTag.DeviceType),
                  string.Format("Can not Make McMessage [{0}] is not word device", wordTag.Name));
            Name = wordTag.Name;
            this.OwnerTag = wordTag;
        }

        internal WordMessage(string tagName, string address, DEVICE deviceType, eDataFormat dataFormat, int deviceSize = 2)
        {
            Verify.IsFalse(DEVICE.B.Equals(deviceType),
                  string.Format("Can not Make McMessage [{0}] is not word device", tagName));

            // Picks the owner tag's value type from the format. ASCII uses deviceSize as its
            // length. BIN and BCD use I2TagValue when deviceSize is 1 and I4TagValue otherwise, so
            // the default of 2 gives I4. Any other format leaves OwnerTag null.
            switch (dataFormat)
            {
                case eDataFormat.A: this.OwnerTag = new WordTag(tagName, address, deviceType, new ASCIITagValue("", deviceSize), false, false); break;
                case eDataFormat.U2: this.OwnerTag = new WordTag(tagName, address, deviceType, new U2TagValue(0), false, false); break;
                case eDataFormat.I2: this.OwnerTag = new WordTag(tagName, address, deviceType, new I2TagValue(0), false, false); break;
                case eDataFormat.U4: this.OwnerTag = new WordTag(tagName, address, deviceType, new U4TagValue(0), false, false); break;
                case eDataFormat.I4: this.OwnerTag = new WordTag(tagName, address, deviceType, new I4TagValue(0), false, false); break;
                case eDataFormat.BIN:
                case eDataFormat.BCD: this.OwnerTag = new WordTag(tagName, address, deviceType, (deviceSize.Equals(1)) ? (TagValue)new I2TagValue(0) : (TagValue)new I4TagValue(0), false, false); break;
            }
        }

        /// <summary>
        /// Word messages carry no group data, so UpdateWordTagData throws NotSupportedException for
        /// them.
        /// </summary>
        protected override void updateTagGroup(string tagGroupName, byte[] data)
        {   
            throw new NotSupportedException();
        }

        internal string WriteTagName { get; set; }

        internal TagValue WriteTagValue { get; set; }
    }

    [Serializable]
    public class WordGroupMessage : McMessage
    {
        /// <summary>
        /// Group messages have no owner tag, so compose state covers group tags only.
        /// </summary>
        public WordGroupMessage(string tagGroupName) 
        {
            this.OwnerTag = null;
            this.WordTagGroup = new Dictionary<string, TagGroup>();
        }

        /// <summary>
        /// Uses the given dictionary itself, not a copy.
        /// </summary>
        public WordGroupMessage(string tagGroupName, Dictionary<string, TagGroup> tagGroup)
        {
            this.OwnerTag = null;
            this.WordTagGroup = tagGroup;
        }

        protected override void updateTagGroup(string tagGroupName, byte[] data)
        {
        }

        public override eMessageType GetMessageType()
        {
            return eMessageType.WordGroup;
        }
    }

    [Serializable]
    public class BitMessage : McMessage
    {
        internal BitMessage(string name, bool bitValue, string address)
        {
            this.OwnerTag = new BitTag(name, bitValue, address, false, false);
            Name = name;
        }

        public BitMessage()
        { 
        }

        internal BitMessage(BitTag tag) 
        {
            this.OwnerTag = tag;
            Name = tag.Name;
        }

        public BitMessage(string tagName, bool isOn)
        {
            Name = tagName;
            // The bit tag gets address "0".
            this.OwnerTag = new BitTag(tagName, isOn, "0", false,false);
        }

        protected override void updateTagGroup(string tagGroupName, byte[] data)
        {
            this.WordTagGroup[tagGroupName].UpdataData(data);
        }

        public override eMessageType GetMessageType()
        {
            return eMessageType.Bit;
        }
    }

    #region AddressCollection

    [Serializable]
    public class AddressCollection
    {
        private int startAddress;
        private int endAddress;
        private int devicePoint;
        
        public AddressCollection(int startAddress, int endAddress, int sizeOfEndItem)
        {
            this.startAddress = startAddress;
            this.endAddress = endAddress;
            // The point count runs from the start to the end of the last item, e.g. start 256, end
            // 286 and sizeOfEndItem 2 give 32.
            this.devicePoint = (this.endAddress + sizeOfEndItem) - this.startAddress;
        }

        /// <summary>
        /// Parses both addresses as hexadecimal 16-bit values, so "0100" becomes 256; text from
        /// "8000" to "FFFF" comes out negative.
        /// </summary>
        public AddressCollection(string startAddress, string endAddress, int sizeOfEndItem)
            : this(Convert.ToInt16(startAddress, 16), Convert.ToInt16(endAddress, 16), sizeOfEndItem)
        {

        }

        /// <summary>
        /// 设备操作起始地址(10进制)
        /// </summary>
        public int StartAddressDEC
        {
            get { return this.startAddress; }
        }

        /// <summary>
        /// 设备操作起始地址(16进制)
        /// </summary>
        public string StartAddressHex
        {
            // X4 gives at least four upper-case hex digits, e.g. 256 gives "0100".
            get { return this.startAddress.ToString("X4"); }
        }

        /// <summary>
        /// 设备操作结束地址(10进制)
        /// </summary>
        public int EndAddressDEC
        {
            get { return this.endAddress; }
        }

        /// <summary>
        /// 设备操作结束地址(16进制)
        /// </summary>
        public string EndAddressHex
        {
            get { return this.endAddress.ToString("X4"); }
        }

        /// <summary>
        /// 操作设备点数
        /// </summary>
        public int Size
        {
            get
            {
                // Rounds devicePoint up to the next multiple of 16 and stores it, e.g. 20 becomes
                // 32; later reads return the same value.
                bool flag = ((this.devicePoint % 0x10).Equals(0));
                while (!flag)
                {
                    flag = (((++this.devicePoint) % 0x10).Equals(0));
                }
                return this.devicePoint;
            }
        }
    }
    #endregion
}
