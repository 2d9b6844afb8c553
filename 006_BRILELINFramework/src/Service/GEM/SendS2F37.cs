/*
 * Sends S2F37 to switch collection events on or off. The item tree is built from the GEM settings
 * passed in data.
 */
using System;
using System.Linq;
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class SendS2F37 : ISendHelper
    {
        /// <summary>
        /// data[0] is the init state and data[1] the GEMSettings. DisableAll sends
        /// L,2 &lt;CEED=false, L,0&gt; (all events off); any other state sends CEED=true with the
        /// enabled CEIDs.
        /// </summary>
        public void MessageSend(IDriver driver, params object[] data)
        {
            eGEMInitState state = (eGEMInitState)data[0];
            GEMSettings setting = (GEMSettings)data[1];
            bool enable = !state.Equals(eGEMInitState.DisableAll);
            ItemFormatCode ceidType = setting.CEID_DataType.ToFormatCode();
            // When disabling, the list is empty, so the message carries CEED=false with L,0. When
            // enabling, only CEIDs flagged Enable are listed; if none are flagged, CEED=true goes
            // out with an empty list.
            var ceidList = enable ? setting.CEIDList.Values.Where(a => a.Enable).ToList() : new System.Collections.Generic.List<CEIDInfo>();

            SecsMessage s2f37 = new SecsMessage { Stream = 2, Function = 37, WaitBit = true };
            s2f37.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Name = "" });
            s2f37.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.BOOL, Count = 1, Value = enable, Name = "CEED" });
            s2f37.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = ceidList.Count, Name = "CEID List" });

            foreach (var ceid in ceidList)
                s2f37.Items[0].Items[1].Items.Add(new SecsItem { FormatCode = ceidType, Count = ceidType.Equals(ItemFormatCode.A) ? ceid.ID.Length : 1, Value = ceid.ID, Name = ceid.Name });

            driver.SendData(s2f37);
        }

        /// <summary>
        /// This helper sends nothing when used as a reply.
        /// </summary>
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data) { }
    }
}
