/*
 * Holds one process-wide PLC tag configuration and turns it into the tag list, message lists and
 * per-device address ranges used elsewhere. ComposeByXmlFile is the main path: it clears state,
 * loads the XML through ReadConfig, builds tags with makeTag, sorts them into Bit, Word and Event
 * message lists, links each event to its reply, and finishes with copose4Address. AddItem and
 * Compose are a second path that adds tags one by one and then derives messages from them. Compose
 * indexes message-list keys that only ComposeByXmlFile creates, so ComposeByXmlFile must run
 * first. SaveReadConfig writes a configuration back to XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELTEVIA.MelsecQ.Model;
using SELTEVIA.MelsecQ.Utils;
using System.Xml.Serialization;
using System.IO;
using SELTEVIA.IO.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Melsec
{
    [Serializable]
    class Config
    {
        /// <summary>
        /// Created lazily by Instance.
        /// </summary>
        private static Config singleton;

        /// <summary>
        /// Guards creation in Instance. It does not protect the tag or message collections, which
        /// are unsynchronized.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Deserialized file contents from the last ComposeByXmlFile call, or null if that read
        /// failed.
        /// </summary>
        private McTagConfig mcTagConfig;

        /// <summary>
        /// Replaced by SetEthernet. Until then it is a default McProperty.
        /// </summary>
        private McProperty ethernetProperty = new McProperty();

        private List<TagBase> tags = new List<TagBase>();
        /// <summary>
        /// Outgoing messages grouped by kind. The four keys exist only after ComposeByXmlFile has
        /// run.
        /// </summary>
        private Dictionary<eMessageType, List<McMessage>> mcMessageList = new Dictionary<eMessageType, List<McMessage>>();

        public Config() { }

        public static Config Instance
        {
            get
            {
                // Every read takes the lock, so at most one instance is ever created, even when
                // first use happens on several threads.
                lock (lockObj)
                {
                    if (singleton == null)
                    {
                        singleton = new Config();
                    }
                }
                return singleton;
            }
        }
        public void SetEthernet(string ip, int port, string configFilePath)
        {
            ethernetProperty = new McProperty(ip, port, configFilePath);
        }
        public McProperty GetEhternet()
        {
            return ethernetProperty;
        }

        /// <summary>
        /// Maps a data format to a concrete tag. Word formats wrap a value object sized by size, or
        /// scaled by division for U2, I2, U4 and I4. For BIT the tag gets the address and polling
        /// flag, but the owner flag passed to BitTag is the literal false, and dt is not used. Any
        /// other format returns null.
        /// </summary>
        private TagBase makeTag(string name, string address, int size, eDataFormat format, DEVICE dt, bool ow, bool isPooling, int division)
        {
            switch (format)
            {
                case eDataFormat.BIT:
                    return new BitTag(name, false, address, false, isPooling);
                case eDataFormat.A:
                    return new WordTag(name, address, dt, new ASCIITagValue("", size), ow, isPooling);
                case eDataFormat.U2:
                    return new WordTag(name, address, dt, new U2TagValue(0, division), ow, isPooling);
                case eDataFormat.I2:
                    return new WordTag(name, address, dt, new I2TagValue(0, division), ow, isPooling);
                case eDataFormat.U4:
                    return new WordTag(name, address, dt, new U4TagValue(0, division), ow, isPooling);
                case eDataFormat.I4:
                    return new WordTag(name, address, dt, new I4TagValue(0, division), ow, isPooling);
                case eDataFormat.BIN:
                    return new WordTag(name, address, dt, new BINTagValue(0, size), ow, isPooling);
                case eDataFormat.BCD:
                    return new WordTag(name, address, dt, new BCDTagValue(0, size), ow, isPooling);
                default:
                    return null;
            }
        }

        public void ComposeByXmlFile(string fileName, string address = "", string port = "")
        {
            // Starts from empty lists, so calling this again replaces the previous composition
            // instead of adding to it.
            mcMessageList.Clear();
            tags.Clear();

            Action<eMessageType> f_addList = t =>
            {
                if (!mcMessageList.ContainsKey(t))
                {
                    mcMessageList.Add(t, new List<McMessage>());
                }
            };

            // Creates all four message lists up front, so the indexing below and in Compose finds
            // every key even when no item of a kind exists.
            f_addList(eMessageType.Bit);
            f_addList(eMessageType.Word);
            f_addList(eMessageType.WordGroup);
            f_addList(eMessageType.Event);

            // The path is made absolute before reading. Non-empty address and port values override
            // the ones stored in the file.
            mcTagConfig = ReadConfig(new FileInfo(fileName).FullName, address, port);

            foreach (var item in McTagConfig.MessageList)
            {
                // An event item yields three things. It yields a bit tag that is polled as a plain
                // BitMessage, and a deep-copied tag inside an EventMessage that carries the item's
                // tag groups. Its group tags are also handled by the loop below, like those of
                // every other item.
                if (item.Type.Equals(eEventType.Event))
                {
                    var eventTag = (BitTag)makeTag(item.Name, item.Address, item.Size, item.DataFormat, item.DeviceType, true, true, item.Division);
                    mcMessageList[eMessageType.Bit].Add(new BitMessage(eventTag));
                    tags.Add(eventTag);

                    // Deep-copying keeps the event message's tag separate from the instance
                    // registered in tags and in the bit message.
                    var eventMessage = new EventMessage(GenericCopier<BitTag>.DeepCopy(eventTag));
                    eventMessage.Description = item.Description;

                    var len = new List<int>();

                    foreach (var tagGroup in item.TagGroupList)
                    {
                        var newTagGroup = new TagGroup(tagGroup.Name);
                        foreach (var tag in tagGroup.TagList)
                        {
                            // Only the last dot segment counts. For example, "EVT.GRP.Temp"
                            // contributes 4.
                            len.Add(tag.Name.Split('.').Last().Length);
                            newTagGroup.Add(makeTag(tag.Name, tag.Address, tag.Size, tag.DataFormat, tag.DeviceType, false, false, tag.Division));
                        }
                        eventMessage.WordTagGroup.Add(newTagGroup.Name, newTagGroup);
                    }

                    // Longest such segment across all groups. When the event has no group tags,
                    // MaxItemLen is left unset.
                    if (len.Count() > 0) eventMessage.MaxItemLen = len.OrderByDescending(a => a).First();
                    mcMessageList[eMessageType.Event].Add(eventMessage);
                }

                foreach (var tagGroup in item.TagGroupList)
                {
                    foreach (var tag in tagGroup.TagList)
                    {
                        // Owner and polling are both true only for Monitoring items; the division
                        // comes from the tag itself.
                        var newTag = makeTag(tag.Name, tag.Address, tag.Size, tag.DataFormat, tag.DeviceType, item.Type.Equals(eEventType.Monitoring), item.Type.Equals(eEventType.Monitoring), tag.Division);
                        tags.Add(newTag);
                        // Device B tags are cast to BitTag and polled as bit messages. Every other
                        // device is treated as a WordTag and polled as a word message.
                        switch (newTag.DeviceType)
                        {
                            case DEVICE.B:
                                mcMessageList[eMessageType.Bit].Add(new BitMessage((BitTag)newTag));
                                break;
                            default:
                                mcMessageList[eMessageType.Word].Add(new WordMessage((WordTag)newTag));
                                break;
                        }
                    }
                }
            }
            for (var i = 0; i < mcMessageList[eMessageType.Event].Count(); i++)
            {
                // Replies are matched by name. An event named "X" receives a deep copy of the
                // event named "XRPY", if one exists. The reply event also stays in the list as an
                // event of its own.
                var replyName = ((EventMessage)mcMessageList[eMessageType.Event][i]).Name + "RPY";
                var replyMessage = mcMessageList[eMessageType.Event].Where(a => a.Name.Equals(replyName)).ToList().FirstOrDefault() as EventMessage;
                if (replyMessage != null)
                {
                    ((EventMessage)mcMessageList[eMessageType.Event][i]).ReplyEventMessage = GenericCopier<EventMessage>.DeepCopy(replyMessage);
                }
            }

            // Address ranges are recomputed from the tag list just built.
            copose4Address();
        }

        /// <summary>
        /// For each device type B, W, D and ZR that has tags, records one range. The range starts
        /// at the first selected tag's AddressDec and ends at the last one's AddressDec and Size,
        /// so it depends on the order returned by TagItemSelector. For example, bit tags at 16 and
        /// 32 of size 1 give a B range built from 16, 32 and 1.
        /// </summary>
        private void copose4Address()
        {
            var tag_bit = TagItemSelector<BitTag>.GetTagItemList4B(tags, true);
            var tag_w = TagItemSelector<WordTag>.GetTagItemList4W(tags, true);
            var tag_d = TagItemSelector<WordTag>.GetTagItemList4D(tags, true);
            var tag_zr = TagItemSelector<WordTag>.GetTagItemList4ZR(tags, true);
            // The dictionary is rebuilt on each call. The type is written in full because the
            // property shares its name with the AddressCollection type.
            AddressCollection = new Dictionary<DEVICE, SELTEVIA.MelsecQ.Model.AddressCollection>();
            if (tag_bit.Count() > 0)
            {
                this.AddressCollection.Add(DEVICE.B,
                    new SELTEVIA.MelsecQ.Model.AddressCollection(
                        tag_bit[0].AddressDec,
                        tag_bit[tag_bit.Count() - 1].AddressDec,
                        tag_bit[tag_bit.Count() - 1].Size));
            }
            if (tag_w.Count() > 0)
            {
                this.AddressCollection.Add(DEVICE.W,
                    new SELTEVIA.MelsecQ.Model.AddressCollection(
                        tag_w[0].AddressDec,
                        tag_w[tag_w.Count() - 1].AddressDec,
                        tag_w[tag_w.Count() - 1].Size));
            }
            if (tag_d.Count() > 0)
            {
                this.AddressCollection.Add(DEVICE.D,
                    new SELTEVIA.MelsecQ.Model.AddressCollection(
                        tag_d[0].AddressDec,
                        tag_d[tag_d.Count() - 1].AddressDec,
                        tag_d[tag_d.Count() - 1].Size));
            }
            if (tag_zr.Count() > 0)
            {
                this.AddressCollection.Add(DEVICE.ZR,
                    new SELTEVIA.MelsecQ.Model.AddressCollection(
                        tag_zr[0].AddressDec,
                        tag_zr[tag_zr.Count() - 1].AddressDec,
                        tag_zr[tag_zr.Count() - 1].Size));
            }
        }

        /// <summary>
        /// Adds a copy of tag unless a tag with the same AddressDec and DeviceType already exists,
        /// so the first tag at an address wins. Bit tags are detected by device B. Word tags are
        /// rebuilt from their data format without a division. A format that matches no case leaves
        /// newOne null, and nothing is added.
        /// </summary>
        public void AddItem(TagBase tag)
        {
            if (tag.DeviceType.Equals(DEVICE.B))
            {
                var len = tags.Where(a => a.AddressDec.Equals(tag.AddressDec) && a.DeviceType.Equals(tag.DeviceType)).ToList().Count();
                if (len.Equals(0))
                {
                    this.tags.Add(new BitTag(tag.Name, false, tag.AddressHex, tag.IsOwnerTag, tag.IsPolling));
                }
                return;
            }

            TagBase newOne = null;
            switch (tag.DataFormat)
            {
                case eDataFormat.A:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new ASCIITagValue("", tag.Size), tag.IsOwnerTag, tag.IsPolling);
                    break;
                case eDataFormat.U2:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new U2TagValue(0), tag.IsOwnerTag, tag.IsPolling);
                    break;
                case eDataFormat.I2:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new I2TagValue(0), tag.IsOwnerTag, tag.IsPolling);
                    break;
                case eDataFormat.U4:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new U4TagValue(0), tag.IsOwnerTag, tag.IsPolling);
                    break;
                case eDataFormat.I4:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new I4TagValue(0), tag.IsOwnerTag, tag.IsPolling);
                    break;
                case eDataFormat.BIN:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new BINTagValue(0, tag.Size), tag.IsOwnerTag, tag.IsPolling);
                    break;
                case eDataFormat.BCD:
                    newOne = new WordTag(tag.Name, tag.AddressHex, tag.DeviceType, new BCDTagValue(0, tag.Size), tag.IsOwnerTag, tag.IsPolling);
                    break;
            }

            if (newOne != null)
            {
                var len = tags.Where(a => a.AddressDec.Equals(tag.AddressDec) && a.DeviceType.Equals(tag.DeviceType)).ToList().Count();
                if (len.Equals(0))
                {
                    this.tags.Add(newOne);
                }
            }
        }

        /// <summary>
        /// Appends to the existing message lists without clearing them, so messages already there
        /// stay. Address ranges are refreshed first.
        /// </summary>
        public void Compose()
        {
            copose4Address();
            var tag_bit = TagItemSelector<BitTag>.GetTagItemList4B(tags, true);
            var tag_w = TagItemSelector<WordTag>.GetTagItemList4W(tags, true);
            var tag_d = TagItemSelector<WordTag>.GetTagItemList4D(tags, true);
            var tag_zr = TagItemSelector<WordTag>.GetTagItemList4ZR(tags, true);
            foreach (var item in tag_bit)
            {
                mcMessageList[eMessageType.Bit].Add(new BitMessage(item.Name, false, item.AddressHex));
            }
            foreach (var item in tag_w)
            {
                mcMessageList[eMessageType.Word].Add(new WordMessage(item.Name, item.AddressHex, item.DeviceType, item.DataFormat, item.Size));
            }
            foreach (var item in tag_d)
            {
                mcMessageList[eMessageType.Word].Add(new WordMessage(item.Name, item.AddressHex, item.DeviceType, item.DataFormat, item.Size));
            }
            foreach (var item in tag_zr)
            {
                mcMessageList[eMessageType.Word].Add(new WordMessage(item.Name, item.AddressHex, item.DeviceType, item.DataFormat, item.Size));
            }

            // Each owner tag becomes an event message. Its word tags are grouped by the keys that
            // GetRelWordTagList returns for the owner's name.
            var ownerTags = TagItemSelector<TagBase>.GetOwnerTagTagItemList(tags);

            foreach (var item in ownerTags)
            {
                var eventMessage = new EventMessage(item);
                foreach (var item2 in TagItemSelector<WordTag>.GetRelWordTagList(item.Name, tags))
                {
                    var tgGp = new TagGroup(item2.Key);
                    foreach (var item3 in item2.Value)
                    {
                        tgGp.Add(item3);
                    }
                    eventMessage.WordTagGroup.Add(item2.Key, tgGp);
                }
                this.mcMessageList[eMessageType.Event].Add(eventMessage);
            }

        }

        /// <summary>
        /// Any exception while opening or deserializing gives null instead of propagating. An empty
        /// address or port keeps the value from the file.
        /// </summary>
        public McTagConfig ReadConfig(string configFile, string address = "", string port = "")
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(McTagConfig));
                using (StreamReader sr = new StreamReader(configFile))
                {
                    var result = (McTagConfig)serializer.Deserialize(sr);
                    result.IPAddress = address.Equals("") ? result.IPAddress : address;
                    result.Port = port.Equals("") ? result.Port : port;
                    return result;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void SaveReadConfig(McTagConfig config, string configFile)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The empty prefix and namespace stop the serializer from writing the default xsi and
            // xsd namespace declarations on the root element.
            ns.Add("", "");
            XmlSerializer s = new XmlSerializer(typeof(McTagConfig));
            // StreamWriter overwrites an existing file. Errors here propagate to the caller,
            // unlike in ReadConfig.
            using (StreamWriter w = new StreamWriter(configFile))
            {
                s.Serialize(w, config, ns);
                w.Close();
            }
        }

        public void Terminate()
        {
        }

        /// <summary>
        /// Filled by copose4Address. It is null until that method first runs.
        /// </summary>
        public Dictionary<DEVICE, AddressCollection> AddressCollection { get; set; }

        public List<TagBase> Tags
        {
            get { return tags; }
            // Replacing the list takes effect only for later AddItem, Compose or copose4Address
            // calls. Messages that were already built are unchanged.
            set { tags = value; }
        }
        public Dictionary<eMessageType, List<McMessage>> McMessageList
        {
            get { return mcMessageList; }
        }

        public McTagConfig McTagConfig
        {
            get { return mcTagConfig; }
            set { mcTagConfig = value; }
        }

    }
}
