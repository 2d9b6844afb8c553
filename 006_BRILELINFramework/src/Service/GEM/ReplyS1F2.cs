using SELTEVIA.Hsms.SECSII;
using BRILELIN.Framework.Driver;
using System;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class ReplyS1F2 : ISendHelper
    {
        // Null Sever
        public void MessageSend(IDriver driver, params object[] data) { }

        /// <summary>
        /// Replies to S1F1 as the host: an empty list, with the request's SystemBytes.
        /// </summary>
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
            SecsMessage s1f2 = new SecsMessage { Stream = 1, Function = 2, WaitBit = false, SystemBytes = msg.SystemBytes };
            s1f2.Items.Add(new SecsItem { FormatCode = ItemFormatCode.L, Count = 0, Name = "" });

            driver.SendData(s1f2);
        }
    }
}
