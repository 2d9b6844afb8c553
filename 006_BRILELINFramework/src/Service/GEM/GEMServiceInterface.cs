/*
 * Declares how SECS messages, and replies to a received SecsMessage, are sent through an IDriver.
 */
using BRILELIN.Framework.Driver;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    interface ISendHelper
    {
        void MessageSend(IDriver driver, params object[] data);

        void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data);
    }

    internal delegate void SendAction(IDriver driver, GEMSettings setting);
}
