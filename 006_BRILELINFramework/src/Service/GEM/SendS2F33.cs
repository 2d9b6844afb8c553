/*
 * Builds and sends S2F33 report definitions. MessageSend reads the init state from data[0] and
 * GEMSettings from data[1]. In UndefineAll it sends an empty report list; in any other state it
 * sends every report in RPTIDList with its VIDs. The DATAID, RPTID and VID item formats come from
 * the settings through SendHelperUtil.ToFormatCode, and DATAID is always 0. Replies are not
 * handled here.
 */
using SELTEVIA.Hsms.SECSII;
using BRILELIN.Framework.Driver;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class SendS2F33 : ISendHelper
    {
        public void MessageSend(IDriver driver, params object[] data)
        {
            eGEMInitState state = (eGEMInitState)data[0];

            SendAction sAct = state.Equals(eGEMInitState.UndefineAll) ? new SendAction(sendS2F33_UndefineAll) : new SendAction(sendS2F33);
            sAct(driver, (GEMSettings)data[1]);
        }
        // Null Reply
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data) { }

        public void sendS2F33(IDriver driver, GEMSettings setting)
        {
            SecsMessage s2f33 = new SecsMessage { Stream = 2, Function = 33, WaitBit = true };
            ItemFormatCode dataIDType = SendHelperUtil.ToFormatCode(setting.DATAID_DataType);
            ItemFormatCode vidType = SendHelperUtil.ToFormatCode(setting.VID_DataType);
            ItemFormatCode rptidType = SendHelperUtil.ToFormatCode(setting.RPTID_DataType);

            // Reports are sent in the enumeration order of RPTIDList.Values.
            List<RPTIDInfo> rptidList = setting.RPTIDList.Values.ToList<RPTIDInfo>();

            // The body has the shape L[2] DATAID, L[n] of L[2] RPTID, L[m] VID; e.g. two reports
            // with three VIDs and one VID give an outer list of 2 entries whose VID lists hold 3
            // and 1 items.
            s2f33.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Name = "" });
            s2f33.Items[0].Items.Add(new SecsItem { FormatCode = dataIDType, Count = 1, Value = 0, Name = "DATAID" });

            s2f33.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = rptidList.Count(), Value = rptidList.Count(), Name = "RPTID List" });

            for (int i = 0; i < rptidList.Count(); i++)
            {
                s2f33.Items[0].Items[1].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Name = "" });

                RPTIDInfo r = rptidList[i];

                // Items[i] is the entry just added, since entries are appended in loop order.
                SecsItem s2f33Item = s2f33.Items[0].Items[1].Items[i];
                // An ASCII ID counts its characters; any other format counts as one value.
                s2f33Item.Items.Add(new SecsItem { FormatCode = rptidType, Count = rptidType.Equals(ItemFormatCode.A) ? r.ID.Length : 1, Value = r.ID, Name = r.Description });
                s2f33Item.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = r.VIDList.Count(), Value = r.VIDList.Count(), Name = "VIDLIST" });

                for (int j = 0; j < r.VIDList.Count(); j++)
                {
                    string v = r.VIDList[j];

                    // Every VID in a report must be a key of setting.VIDList, which supplies the
                    // item name.
                    s2f33Item.Items[1].Items.Add(new SecsItem { FormatCode = vidType, Count = vidType.Equals(ItemFormatCode.A) ? v.Length : 1, Value = v, Name = setting.VIDList[v].Name });
                }
            }

            driver.SendData(s2f33);
        }

        public void sendS2F33_UndefineAll(IDriver driver, GEMSettings setting)
        {
            SecsMessage s2f33 = new SecsMessage { Stream = 2, Function = 33, WaitBit = true };
            ItemFormatCode dataIDType = SendHelperUtil.ToFormatCode(setting.DATAID_DataType);

            s2f33.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Name = "" });
            s2f33.Items[0].Items.Add(new SecsItem { FormatCode = dataIDType, Count = 1, Value = 0, Name = "DATAID" });

            // In S2F33, an empty report list asks the peer to delete all report definitions.
            s2f33.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 0, Value = 0, Name = "RPTID List" });
            driver.SendData(s2f33);
        }
    }
}
