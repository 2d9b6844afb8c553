/*
 * Builds and parses HSMS frames: a 4-byte big-endian length, the HsmsHeader bytes, then the
 * encoded SECS-II items. Control frames are built from a header alone. Data frames come from a
 * SecsMessage whose items are encoded in order. Both go through frame, which writes the length and
 * copies the parts. Decode reverses this, returning only a header for control types and otherwise
 * a SecsMessage with its items and its first decoding error.
 */
using System;
using System.Collections.Generic;
using SELTEVIA.Hsms.Logs;
using SELTEVIA.Hsms.SECSII;

namespace SELTEVIA.Hsms
{
    /// <summary>
    /// HSMS frames: 4-byte big-endian length, 10-byte header, SECS-II item bytes.
    /// </summary>
    internal static class HsmsMessage
    {
        public static byte[] GetBytes(HsmsHeader header)
        {
            // A control frame has no body, so its length field is 10 and the buffer is 14 bytes.
            return frame(header.GetBytes(), new List<byte[]>());
        }

        /// <summary>
        /// Encodes a data message and keeps its header in message.HsmsHeader.
        /// </summary>
        public static byte[] GetBytes(SecsMessage message)
        {
            HsmsHeader header = new HsmsHeader(HsmsSessionType.Data, message.SystemBytes)
            {
                SessionId = (ushort)message.DeviceID,
                Stream = message.Stream,
                Function = message.Function,
                WaitBit = message.WaitBit
            };
            // The header is stored on the message before the items are encoded, so it is set even
            // when an item error throws below.
            message.HsmsHeader = header.GetBytes();

            List<byte[]> body = new List<byte[]>();
            foreach (SecsItem item in message.Items)
            {
                string error;
                body.AddRange(item.GetBytes(out error));
                // Any error text from an item stops encoding with a LoggingExcpetion instead of
                // returning a partial frame.
                if (!string.IsNullOrEmpty(error))
                {
                    throw new LoggingExcpetion(LogType.ERROR, error);
                }
            }
            return frame(message.HsmsHeader, body);
        }

        private static byte[] frame(byte[] header, List<byte[]> body)
        {
            int length = header.Length;
            foreach (byte[] part in body) length += part.Length;

            // The length field counts the header and body but not its own 4 bytes.
            byte[] buffer = new byte[4 + length];
            buffer[0] = (byte)(length >> 24);
            buffer[1] = (byte)(length >> 16);
            buffer[2] = (byte)(length >> 8);
            buffer[3] = (byte)length;
            Array.Copy(header, 0, buffer, 4, header.Length);
            int pos = 4 + header.Length;
            foreach (byte[] part in body)
            {
                Array.Copy(part, 0, buffer, pos, part.Length);
                pos += part.Length;
            }
            return buffer;
        }

        /// <summary>
        /// Decodes a frame as AsyncSocketClient hands it over (4 leading bytes, header, body).
        /// The message is null for control messages.
        /// </summary>
        public static void Decode(byte[] buffer, out HsmsHeader header, out SecsMessage message)
        {
            header = new HsmsHeader();
            // The header starts at offset 4, after the length field that the buffer still carries.
            header.Decode(buffer, 4);
            message = null;

            if (header.SType != HsmsSessionType.Data) return;

            message = new SecsMessage
            {
                Stream = header.Stream,
                Function = header.Function,
                WaitBit = header.WaitBit,
                DeviceID = header.SessionId,
                SystemBytes = header.SystemBytes,
                HsmsHeader = new byte[HsmsHeader.Length]
            };
            Array.Copy(buffer, 4, message.HsmsHeader, 0, HsmsHeader.Length);

            int index = 4 + HsmsHeader.Length;
            while (index < buffer.Length)
            {
                SecsItem item = new SecsItem();
                // The item is added before it is decoded, so a failed item stays in Items as the
                // last entry.
                message.Items.Add(item);
                if (!item.Decode(buffer, ref index))
                {
                    // The error text is the first non-empty one found depth-first in the failed
                    // item's tree, or else a generic text; decoding stops there.
                    message.ErrorDescription = firstError(item) ?? "Invalid item data.";
                    break;
                }
            }
        }

        private static string firstError(SecsItem item)
        {
            if (!string.IsNullOrEmpty(item.ErrorDescription)) return item.ErrorDescription;
            foreach (SecsItem child in item.Items)
            {
                string error = firstError(child);
                if (error != null) return error;
            }
            return null;
        }
    }
}
