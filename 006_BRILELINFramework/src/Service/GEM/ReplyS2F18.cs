using SELTEVIA.Hsms.SECSII;
using BRILELIN.Framework.Driver;
using System;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class ReplyS2F18 : ISendHelper
    {
        // Null Sever
        public void MessageSend(IDriver driver, params object[] data) { }

        /// <summary>
        /// Answers S2F17 with the host time; data[0] is the eTimeDatePattern, formatted as in S2F31.
        /// </summary>
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
            SecsMessage s2f18 = new SecsMessage { Stream = 2, Function = 18, WaitBit = false, SystemBytes = msg.SystemBytes };

            eTimeDatePattern pattern = (eTimeDatePattern)data[0];
            s2f18.Items.Add(new SecsItem { FormatCode = ItemFormatCode.A, Count = pattern.ToString().Length, Value = DateTime.Now.ToString(pattern.ToString().Replace("cc", "ff")), Name = "TIME" });

            driver.SendData(s2f18);
        }
    }
}
