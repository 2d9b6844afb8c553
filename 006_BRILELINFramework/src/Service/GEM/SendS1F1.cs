/*
 * Sends S1F1 with the wait bit set, so the peer must reply; the reply side does nothing.
 */
using SELTEVIA.Hsms.SECSII;
using SELTEVIA.Hsms.Utils;
using BRILELIN.Framework.Driver;
using System;

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    class SendS1F1 : ISendHelper
    {
        // S1F1
        public void MessageSend(IDriver driver, params object[] data)
        {
            driver.SendData(new SimpleSecsMessage(1, 1, true, 0));
        }
        // Null Sever
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
        }
    }
}
