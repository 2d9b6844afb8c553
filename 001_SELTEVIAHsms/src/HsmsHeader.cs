/*
 * Encodes and decodes the fixed 10-byte HSMS header. HsmsMessage writes it after the 4-byte length
 * field and reads it back from offset 4 of a received frame.
 */
namespace SELTEVIA.Hsms
{
    /// <summary>
    /// The 10-byte HSMS message header, big-endian: session id (2), W bit + stream, function (or
    /// select status), PType, SType, system bytes (4).
    /// </summary>
    internal class HsmsHeader
    {
        public const int Length = 10;

        public HsmsHeader()
        {
            SType = HsmsSessionType.Data;
        }

        /// <summary>
        /// Control message header; control messages carry session id 0xFFFF.
        /// </summary>
        public HsmsHeader(HsmsSessionType type, uint systemBytes)
        {
            // HsmsMessage also builds data headers through this constructor and then overwrites
            // SessionId with the device id.
            SessionId = 0xFFFF;
            SType = type;
            SystemBytes = systemBytes;
        }

        public ushort SessionId { get; set; }
        public int Stream { get; set; }
        public int Function { get; set; }
        public bool WaitBit { get; set; }
        public byte PType { get; set; }
        public HsmsSessionType SType { get; set; }
        public HsmsSelectStatus SelectStatus { get; set; }
        public uint SystemBytes { get; set; }

        public byte[] GetBytes()
        {
            byte[] header = new byte[Length];
            header[0] = (byte)(SessionId >> 8);
            header[1] = (byte)SessionId;
            if (SType == HsmsSessionType.Data)
            {
                // Byte 2 holds the W bit in its top bit and the stream in the low seven bits, so
                // S1 with W set gives 0x81.
                header[2] = (byte)((WaitBit ? 0x80 : 0x00) | (Stream & 0x7F));
                header[3] = (byte)Function;
            }
            else
            {
                // Control headers leave byte 2 at zero and put the select status in byte 3.
                header[3] = (byte)SelectStatus;
            }
            header[4] = PType;
            header[5] = (byte)SType;
            // System bytes are written most significant first, so 0x01020304 becomes 01 02 03 04
            // in bytes 6 to 9.
            header[6] = (byte)(SystemBytes >> 24);
            header[7] = (byte)(SystemBytes >> 16);
            header[8] = (byte)(SystemBytes >> 8);
            header[9] = (byte)SystemBytes;
            return header;
        }

        public void Decode(byte[] buffer, int offset)
        {
            SessionId = (ushort)((buffer[offset] << 8) | buffer[offset + 1]);
            WaitBit = (buffer[offset + 2] & 0x80) != 0;
            Stream = buffer[offset + 2] & 0x7F;
            Function = buffer[offset + 3];
            // Byte 3 is read both as Function and as SelectStatus; SType decides which one
            // applies, and the caller checks it.
            SelectStatus = (HsmsSelectStatus)buffer[offset + 3];
            PType = buffer[offset + 4];
            SType = (HsmsSessionType)buffer[offset + 5];
            SystemBytes = ((uint)buffer[offset + 6] << 24) | ((uint)buffer[offset + 7] << 16)
                | ((uint)buffer[offset + 8] << 8) | buffer[offset + 9];
        }
    }
}
