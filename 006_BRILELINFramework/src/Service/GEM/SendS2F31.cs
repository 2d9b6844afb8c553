/*
 * Sends S2F31 carrying the local clock as one ASCII TIME item, formatted from the eTimeDatePattern
 * passed as data[0].
 */
using System;
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class SendS2F31 : ISendHelper
    {
        // S2F31
        public void MessageSend(IDriver driver, params object[] data)
        {
            SecsMessage s2f31 = new SecsMessage { Stream = 2, Function = 31, WaitBit = true };

            eTimeDatePattern pattern = (eTimeDatePattern)data[0];
            // The enum name is the DateTime format with cc replaced by ff (hundredths of a
            // second); Count is the name's length, e.g. 16 for a name like yyyyMMddHHmmsscc.
            s2f31.Items.Add(new SecsItem { FormatCode = ItemFormatCode.A, Count = pattern.ToString().Length, Value = DateTime.Now.ToString(pattern.ToString().Replace("cc", "ff")), Name = "TIME" });

            driver.SendData(s2f31);
        }
        // Null Reply
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
        }
    }
}
