/*
 * Replies to a received message with S1F14; sending on its own does nothing.
 */
using SELTEVIA.Hsms.SECSII;
using BRILELIN.Framework.Driver;
using System;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class ReplyS1F14 : ISendHelper
    {
        // Null Sever
        public void MessageSend(IDriver driver, params object[] data) { }

        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
            // Reuses the request's SystemBytes so the peer can pair this reply with its request;
            // WaitBit is false because a reply expects no answer.
            SecsMessage s1f14 = new SecsMessage { Stream = 1, Function = 14, WaitBit = false, SystemBytes = msg.SystemBytes };

            s1f14.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 2, Value = 2, Name = "" });
            // In SECS-II a COMMACK of 0 means accepted.
            s1f14.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.B, Count = 1, Value = 0, Name = "COMMACK" });
            s1f14.Items[0].Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 0, Value = 0, Name = "" });

            driver.SendData(s1f14);
        }
    }
}
