/*
 * Gives read access to the message and tag configuration held in Config.Instance, and passes
 * loading, saving and shutdown calls on to it. Message getters look entries up in
 * Config.Instance.McMessageList by eMessageType and name. Each found entry goes through
 * GenericCopier.DeepCopy and then ReSetComposeState, so callers do not get the stored entries
 * themselves. Polling tag lists are filtered by device type and sorted by decimal address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELTEVIA.MelsecQ.Model;
using SELTEVIA.MelsecQ.Utils;
using SELTEVIA.IO.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Melsec
{
    /// <summary>
    /// McConfig.cs 클래스는 
    /// XML 파일을 읽어서
    /// McMessageList Object 에 McMessage와 Tags를 설정하여 보관한다.
    /// </summary>
    internal static class McConfig
    {
        #region " PUBLIC "
        /// <summary>
        /// The whole message list goes through GenericCopier instead of being returned as stored.
        /// </summary>
        public static McMessageList GetMcMessageList() { return GenericCopier<McMessageList>.DeepCopy(Config.Instance.McMessageList); }
        /// <summary>
        /// Copies every message of one type and resets the compose state of each copy; the three
        /// typed list getters use this.
        /// </summary>
        static List<McMessage> getMsg(eMessageType type)
        {
            var result = GenericCopier<List<McMessage>>.DeepCopy(Config.Instance.McMessageList[type].ToList());
            foreach (var msg in result)
                msg.ReSetComposeState();
            return result;
        }
        static McMessage getMsg(eMessageType type, string name)
        {
            // A message matches when its own Name or its owner tag's Name equals the given name,
            // compared case-sensitively. If several match, the first in list order wins, and null
            // is returned when none does.
            var msg = Config.Instance.McMessageList[type].Where(a => a.Name.Equals(name) || a.OwnerTag.Name.Equals(name)).FirstOrDefault();
            if (msg == null)
                return null;
            var result = GenericCopier<McMessage>.DeepCopy(msg);
            result.ReSetComposeState();
            return result;
        }
        public static EventMessage GetEventMessage(string name)
        {
            // An unknown name reaches Verify.IsNotNull as null, with a message naming it.
            return Verify.IsNotNull<EventMessage>(getMsg(eMessageType.Event, name),
                string.Format("Cnnot find EventMessage in McConfig {0}", name));
        }
        public static BitMessage GetBitMessage(string name)
        {
            return Verify.IsNotNull<BitMessage>(getMsg(eMessageType.Bit, name),
                string.Format("Cnnot find BitMessage in McConfig {0}", name));
        }
        public static BitMessage GetBitMessage(string name, bool bit)
        {
            var msg = Verify.IsNotNull<BitMessage>(getMsg(eMessageType.Bit, name),
                string.Format("Cnnot find BitMessage in McConfig {0}", name));
            // The bit is written to the owner tag of the object returned by getMsg, not to the
            // entry found in Config.Instance.
            msg.OwnerTag.Values = new BitTagValue(bit);
            return msg;
        }
        public static WordMessage GetWordMessage(string name)
        {
            return Verify.IsNotNull<WordMessage>(getMsg(eMessageType.Word, name),
                string.Format("Cnnot find WordMessage in McConfig {0}", name));
        }
        public static List<EventMessage> GetEventMessageList()
        {
            // Each element is cast directly, so an element that is not an EventMessage throws
            // InvalidCastException instead of being skipped.
            var list = getMsg(eMessageType.Event)
                .ConvertAll(a => (EventMessage)a).ToList();

            return Verify.IsNotNull<List<EventMessage>>(list, "Cnnot find EventMessage in McConfig ");
        }
        public static List<BitMessage> GetBitMessageList()
        {
            var list = getMsg(eMessageType.Bit)
                .ConvertAll(a => (BitMessage)a).ToList();

            return Verify.IsNotNull<List<BitMessage>>(list, "Cnnot find BitMessage in McConfig");
        }
        public static List<WordMessage> GetWordMessageList()
        {
            var list = getMsg(eMessageType.Word)
                .ConvertAll(a => (WordMessage)a).ToList();

            return Verify.IsNotNull<List<WordMessage>>(list, "Cnnot find WordMessage in McConfig ");
        }
        /// <summary>
        /// Unlike the filtered tag getters below, this list is passed through GenericCopier.
        /// </summary>
        public static List<TagBase> GetTagList_All() { return GenericCopier<List<TagBase>>.DeepCopy(Config.Instance.Tags); }
        public static List<BitTag> GetBitTagList()
        {
            // Keeps only B-device tags with IsPolling set, in ascending AddressDec order; for
            // example, addresses 20, 5 and 12 come back as 5, 12 and 20. The as cast turns any
            // element that is not a BitTag into null, and the items are the objects in
            // Config.Instance.Tags.
            return Config.Instance.Tags.Where(w => w.DeviceType.Equals(DEVICE.B)
                     && w.IsPolling).ToList().OrderBy(a => a.AddressDec).ToList()
                     .ConvertAll(a => a as BitTag);
        }
        public static List<WordTag> GetWordTagList(DEVICE deviceType)
        {
            // Only D, W and ZR are handled, each with the same filter and sort as GetBitTagList.
            // Any other DEVICE value falls through to return null, so callers must check the
            // result.
            switch(deviceType)
            {
                case DEVICE.D:
                    return Config.Instance.Tags.Where(w => w.DeviceType.Equals(DEVICE.D)
                        && w.IsPolling).ToList().OrderBy(a => a.AddressDec).ToList()
                        .ConvertAll(a => a as WordTag);
                case DEVICE.W:
                    return Config.Instance.Tags.Where(w => w.DeviceType.Equals(DEVICE.W)
                        && w.IsPolling).ToList().OrderBy(a => a.AddressDec).ToList()
                        .ConvertAll(a => a as WordTag);
                case DEVICE.ZR:
                    return Config.Instance.Tags.Where(w => w.DeviceType.Equals(DEVICE.ZR)
                        && w.IsPolling).ToList().OrderBy(a => a.AddressDec).ToList()
                        .ConvertAll(a => a as WordTag);
                default: break;
            }
            return null;
        }

        #region " Config File "
        /// <summary>
        /// Address and port are forwarded unchanged to ComposeByXmlFile.
        /// </summary>
        public static void Compose(string fileName, string address = "", string port = "")
        {
            Config.Instance.ComposeByXmlFile(fileName, address, port);
        }
        public static McTagConfig ReadConfig(string configFile, string address = "", string port = "")
        {
            return Config.Instance.ReadConfig(configFile, address, port);
        }
        public static void SaveConfig(McTagConfig config, string configFile)
        {
            Config.Instance.SaveReadConfig(config, configFile);
        }
        #endregion

        public static void Terminate()
        {
            Config.Instance.Terminate();
        }
        #endregion
    }
}
