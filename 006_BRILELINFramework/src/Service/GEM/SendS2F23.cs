/*
 * Builds a SECS-II S2F23 trace-initialize message and sends it with the wait bit set, for a trace
 * ID looked up in the GEM settings' TRID list. The body is a five-item list in fixed order: TRID,
 * DSPER, TOTSMP, REPGSZ, and a nested list with one entry per variable ID. The format code for
 * every field except DSPER and the two lists comes from the settings, and an ASCII item's count is
 * its string length while any other format gets count 1. The reply handler is empty, so no reply
 * is processed.
 */
#region

using System;
using SELTEVIA.Hsms.SECSII;
using BRILELIN.Framework.Driver;

#endregion

namespace BRILELIN.Framework.Service.GEM
{
    [Serializable]
    internal class SendS2F23 : ISendHelper
    {
        #region Implementation of ISendHelper

        /// <exception cref="T:System.NullReferenceException">
        ///     data parameter must contain trying ID, sendFlag, settings object.
        /// </exception>
        public void MessageSend(IDriver driver, params object[] data)
        {
            // data[0] => trying ID
            // data[1] => condition sending-stop flag
            // data[2] => settings
            string tryingId = data[0].ToString();
            // data[1] must hold a boxed bool, or the cast throws.
            var sendFlag = (bool) data[1];
            // A null or non-GEMSettings third argument gives null here and fails on the next
            // property access.
            var settings = data[2] as GEMSettings;
            ItemFormatCode
                tryingCode =
                    settings.TRID_DataType.ToFormatCode(),
                totsmpCode =
                    settings.TOTSMP_DataType.ToFormatCode(),
                repgszCode =
                    settings.REPGSZ_DataType.ToFormatCode(),
                vidCode =
                    settings.VID_DataType.ToFormatCode();
            TRIDInfo info = settings.TRIDList[tryingId];
            string dsper = info.SamplingPeriod;
            string totsmp = info.TotalSample.ToString(), repgsz =
                info.ReportGroupSize.ToString();

            var message = new SecsMessage {Stream = 2, Function = 23, WaitBit = true};
            // Count 5 matches the five children added below.
            message.Items.Add(new SecsItem {FormatCode = ItemFormatCode.L, Count = 5, Name = ""});
            message.Items[0].Items.Add(new SecsItem
                                           {
                                               FormatCode = tryingCode,
                                               Count = tryingCode.Equals(ItemFormatCode.A) ? tryingId.Length : 1,
                                               Name = "TRID",
                                               Value = tryingId
                                           });
            message.Items[0].Items.Add(new SecsItem
                                           {
                                               FormatCode = ItemFormatCode.A,
                                               Count = dsper.Length,
                                               Name = "DSPER",
                                               Value = dsper
                                           });
            message.Items[0].Items.Add(new SecsItem
                                           {
                                               FormatCode = totsmpCode,
                                               Count = totsmpCode.Equals(ItemFormatCode.A) ? totsmp.Length : 1,
                                               Name = "TOTSMP",
                                               Value = sendFlag ? totsmp : "0"
                                           });
            message.Items[0].Items.Add(new SecsItem
                                           {
                                               FormatCode = repgszCode,
                                               Count = repgszCode.Equals(ItemFormatCode.A) ? repgsz.Length : 1,
                                               Name = "REPGSZ",
                                               Value = repgsz
                                           });
            var vidList = info.VIDList;
            // The VID list is the fifth child, which is why the loop below addresses it at index
            // 4; adding items in a different order would break that index.
            message.Items[0].Items.Add(new SecsItem
            {
                FormatCode = ItemFormatCode.L,
                Count = vidList.Count,
                Name = "VIDLIST"
            });
            for (int i = 0; i < vidList.Count; i++)
            {
                // Each VID gets a numbered name such as VID_0 and VID_1, in the order of the
                // trace's VID list.
                message.Items[0][4].Items.Add(new SecsItem
                                                {
                                                    FormatCode = vidCode,
                                                    Count = vidCode.Equals(ItemFormatCode.A) ? vidList[i].Length : 1,
                                                    Name = string.Format("VID_{0}", i),
                                                    Value = vidList[i]
                                                });
            }
            driver.SendData(message);
        }

        public void ReplyMessageSend(IDriver driver, SecsMessage msg, params object[] data)
        {
        }

        #endregion
    }
}
