/*
 * Dispatches GEM messages by a stream/function key such as "S1F13" to a registered ISendHelper,
 * which sends through the service's SECSDriver. Sending S1F15 or S1F17 also moves the service's
 * control state to AttemptOffline or AttemptOnline before the message goes out. SendHelperUtil
 * maps eSECSDataType values to SECS-II item format codes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SELTEVIA.Hsms.SECSII;

namespace BRILELIN.Framework.Service.GEM
{
    internal class SendHelper
    {
        private IGEMService gemService;

        /// <summary>
        /// Holds one handler per key. Keys must match exactly, case included, and a key not added
        /// here makes MessageSend or ReplyMessageSend throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, ISendHelper> sendHelpers = new Dictionary<string, ISendHelper>();

        public SendHelper(IGEMService gemService)
        {
            this.gemService = gemService;

            sendHelpers.Add("S1F14", new ReplyS1F14());
            sendHelpers.Add("S1F2", new ReplyS1F2());
            sendHelpers.Add("S2F18", new ReplyS2F18());

            sendHelpers.Add("S1F1", new SendS1F1());
            sendHelpers.Add("S1F13", new SendS1F13());
            sendHelpers.Add("S1F15", new SendS1F15());
            sendHelpers.Add("S1F17", new SendS1F17());
            sendHelpers.Add("S2F23", new SendS2F23());
            sendHelpers.Add("S2F31", new SendS2F31());
            sendHelpers.Add("S2F33", new SendS2F33());
            sendHelpers.Add("S2F35", new SendS2F35());
            sendHelpers.Add("S2F37", new SendS2F37());
        }

        /// <summary>
        /// Sends an already built message straight through the driver and returns the driver's
        /// result, bypassing both the handler map and the control state update.
        /// </summary>
        public bool MessageSend(SecsMessage msg)
        {
            return gemService.SECSDriver.SendData(msg);
        }

        public void MessageSend(string SxFx, params object[] data)
        {           
            switch (SxFx)
            {
                // The state changes before the send, so it already reads AttemptOffline or
                // AttemptOnline while the request is in flight. It stays changed even if the send
                // fails.
                case "S1F15": gemService.ControlState = eControlState.AttemptOffline;
                    break;
                case "S1F17": gemService.ControlState = eControlState.AttemptOnline;
                    break;
            }

            this.sendHelpers[SxFx].MessageSend(gemService.SECSDriver, data);
        }

        public void ReplyMessageSend(string SxFx, SecsMessage primaryMessage, params object[] data)
        {
            this.sendHelpers[SxFx].ReplyMessageSend(this.gemService.SECSDriver, primaryMessage, data);
        }
    }

    internal static class SendHelperUtil
    {
        public static ItemFormatCode ToFormatCode(this eSECSDataType type)
        {
             // Any eSECSDataType value without a case below keeps this initial value and so maps
             // to ASCII (A).
             ItemFormatCode code = ItemFormatCode.A;

             switch (type)
             {
                 case  eSECSDataType.Ascii:
                     code = ItemFormatCode.A;
                         break;

                 case eSECSDataType.Binary:
                     code = ItemFormatCode.B;
                     break;
                 case eSECSDataType.Boolean:
                     code = ItemFormatCode.BOOL;
                     break;
                 case eSECSDataType.U1:
                     code = ItemFormatCode.U1;
                     break;
                 case eSECSDataType.U2:
                     code = ItemFormatCode.U2;
                     break;
                 case eSECSDataType.U4:
                     code = ItemFormatCode.U4;
                     break;
                 case eSECSDataType.U8:
                     code = ItemFormatCode.U8;
                     break;
                 case eSECSDataType.I1:
                     code = ItemFormatCode.I1;
                     break;
                 case eSECSDataType.I2:
                     code = ItemFormatCode.I2;
                     break;
                 case eSECSDataType.I4:
                     code = ItemFormatCode.I4;
                     break;
                 case eSECSDataType.I8:
                     code = ItemFormatCode.I8;
                     break;
                case eSECSDataType.F4:
                     code = ItemFormatCode.F4;
                     break;
                 case eSECSDataType.F8:
                     code = ItemFormatCode.F8;
                     break;
             }

            return code;
        }
    }
}
