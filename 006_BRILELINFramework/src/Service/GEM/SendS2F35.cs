/*
 * Builds and sends a SECS-II S2F35 (Link Event Report) message through the driver. MessageSend
 * picks one of two builders from the init state: one sends an empty CEID list, and the other links
 * each configured CEID that has reports to its RPTIDs. Item format codes come from the GEMSettings
 * data types, so the same code serves ASCII or numeric IDs.
 */
using BRILELIN.Core.Framework.NonSerialized.GEM;
using BRILELIN.Framework.Driver;
using System;
using System.Collections.Generic;
using System.Linq;

using SELTEVIA.Hsms.SECSII;
namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class SendS2F35 : ISendHelper
    {
        public void MessageSend(IDriver driver, params object[] data)
        {
            // data[0] must be an eGEMInitState and data[1] a GEMSettings; a shorter array or other
            // types make the indexing or casts throw.
            eGEMInitState state = (eGEMInitState)data[0];
            SendAction sendAction = state.Equals(eGEMInitState.UnlinkAll) ? sendAction = sendS2F35_UnlinkAll : sendAction = sendS2F35;
            sendAction(driver, (GEMSettings)data[1]);            
        } 

        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
        }

        public void sendS2F35(IDriver driver, GEMSettings setting)
        {
            SecsMessage msg = new SecsMessage();
            msg.Stream = 2;
            msg.Function = 35;
            msg.WaitBit = true;

            SELTEVIA.Hsms.SECSII.ItemFormatCode DATAID_code = SendHelperUtil.ToFormatCode(setting.DATAID_DataType);
            SELTEVIA.Hsms.SECSII.ItemFormatCode CEID_code = SendHelperUtil.ToFormatCode(setting.CEID_DataType);
            SELTEVIA.Hsms.SECSII.ItemFormatCode RPTID_code = SendHelperUtil.ToFormatCode(setting.RPTID_DataType);

            // CEIDs with no linked reports are left out of the message.
            var ceidList = setting.CEIDList.Values.ToList().Where(a => a.RPTIDList.Count() > 0).ToList();
            var rptdList = setting.RPTIDList.Values.ToList();

            msg.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Name = "" });
            // DATAID is always sent as 0.
            msg.Items[0].Items.Add(new SecsItem { FormatCode = DATAID_code, Count = 1, Value = (ItemValue)0, Name = "DATAID" });
            msg.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = ceidList.Count(), Value = (ItemValue)ceidList.Count(), Name = "CEID List" });

            // Each CEID entry added below is a two-item list: the CEID, then its list of RPTIDs.
            SecsItem item = msg.Items[0].Items[1];
            for (int i = 0; i < ceidList.Count(); i++)
            {
                var ceid = ceidList[i];

                item.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Value = (ItemValue)2, Name = "" });
                var value = item.Items[i];
                // With ASCII format the item Count is the string length ("1001" gives 4); any
                // other format carries one value.
                value.Items.Add(new SecsItem { FormatCode = CEID_code, Count = CEID_code.Equals(ItemFormatCode.A) ? ceid.ID.Length : 1, Value = (ItemValue)ceid.ID, Name = ceid.Name });
                value.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = ceid.RPTIDList.Count(), Value = (ItemValue)rptdList.Count(), Name = "RPT List" });

                int idx = 0;
                foreach (string id in ceid.RPTIDList)
                {
                    // Each RPTID item is named after its CEID plus a running index: CEID "1001"
                    // with reports "10" and "11" gives items named "1001_0" and "1001_1".
                    value.Items[1].Items.Add(new SecsItem
                    {
                        FormatCode = RPTID_code,
                        Count = RPTID_code.Equals(ItemFormatCode.A) ? id.Length : 1,
                        Value = (ItemValue)id,
                        Name = string.Format("{0}_{1}", ceid.ID, idx++)
                    });
                }
            }

            driver.SendData(msg);
        }

        public void sendS2F35_UnlinkAll(IDriver driver, GEMSettings setting)
        {
            SecsMessage msg = new SecsMessage();
            msg.Stream = 2;
            msg.Function = 35;
            msg.WaitBit = true;

            SELTEVIA.Hsms.SECSII.ItemFormatCode DATAID_code = SendHelperUtil.ToFormatCode(setting.DATAID_DataType);

            msg.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Name = "" });
            msg.Items[0].Items.Add(new SecsItem { FormatCode = DATAID_code, Count = 1, Value = (ItemValue)0, Name = "DATAID" });
            // The CEID list is empty, so the message names no events and no reports.
            msg.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 0, Value = (ItemValue)0, Name = "CEID List" });

            driver.SendData(msg);
        }
    }
}
