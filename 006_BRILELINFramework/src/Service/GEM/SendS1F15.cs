/*
 * Builds and sends a bare S1F15 primary message with the wait bit set, so a reply is expected.
 * Used as a reply helper, it throws NotSupportedException.
 */
using System;
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// Request OFF-LINE: no body, the wait bit set.
    /// </summary>
    [Serializable]
    class SendS1F15 : ISendHelper
    {
        public void MessageSend(IDriver driver, params object[] data)
        {
            driver.SendData(new SecsMessage { Stream = 1, Function = 15, WaitBit = true });
        }

        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
            throw new NotSupportedException();
        }
    }
}
