/*
 * Sends a SECS-II S1F13 (Establish Communications Request) through the given driver: stream 1,
 * function 13, the wait bit set to ask for a reply, and a body of one empty list; the data
 * arguments are not read.
 */
using BRILELIN.Core.Framework.NonSerialized.GEM;
using BRILELIN.Framework.Driver;
using System;

using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class SendS1F13 : ISendHelper
    {
        public void MessageSend(IDriver driver, params object[] data)
        {
            SecsMessage msg = new SecsMessage();
            msg.Stream = Convert.ToByte("1");
            msg.Function = Convert.ToByte("13");
            msg.WaitBit = true;

            msg.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 0, Name = "" });

            driver.SendData(msg);
        }

        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
            throw new NotImplementedException();
        }
    }
}
