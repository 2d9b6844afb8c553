/*
 * Builds the S1F17 request: stream 1, function 17, wait bit set and no body, ignoring any data
 * arguments. There is no reply form, so ReplyMessageSend throws NotSupportedException. SendHelper
 * sets the control state to AttemptOnline before calling this class.
 */
using System;
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    /// <summary>
    /// GEM 프로토콜 Send함수(Host로 보냄)
    /// </summary>
    [Serializable]
    class SendS1F17 : ISendHelper
    {
        /// <summary>
        /// Message Send
        /// </summary>
        public void MessageSend(IDriver driver, params object[] data)
        {
            driver.SendData(
                new SecsMessage()
                {                     
                    Stream = 1,
                    Function = 17,
                    WaitBit = true,
                });
        }

        /// <summary>
        /// Reply Message Send
        /// </summary>
        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
            throw new NotSupportedException();
        }

    }
}
