/*
 * Parses a reply frame into an 11-byte header and an optional body. Header fields are read from
 * fixed offsets with BitConverter. The completion code at offset 9 decides IsSuccess, and each
 * constructor keeps the body only when that code is zero.
 */
using System;
using SELTEVIA.IO.MelsecQ.Utils;

namespace SELTEVIA.MelsecQ.Melsec
{
    [Serializable]
    class McRpy 
    {
        /// <summary>
        /// Fixed 11-byte header; offsets 9 and 10 hold the completion code.
        /// </summary>
        private byte[] header = new byte[11];
        private byte[] body = null;

        public McRpy(byte[] data)
        {
            Verify.IsRangeIn(data.Length, 
                11, 
                65535, "Range Over");

            Array.Copy(data, 0, header, 0, header.Length);

            // On a non-zero code the body stays null, so ToBodyBytes then returns null.
            if (this.IsSuccess) 
            {
                // The body is everything after the header, e.g. a 15-byte reply gives a 4-byte
                // body.
                body = new byte[data.Length - 11];
                Array.Copy(data, 11, body, 0, body.Length);
            }
        }

        public McRpy(byte[] data, string name)
        {
            Verify.IsRangeIn(data.Length, 
                11, 
                65535, "Range Over");

            Array.Copy(data, 0, header, 0, header.Length);

            if (this.IsSuccess) 
            {
                body = new byte[data.Length - 11];
                Array.Copy(data, 11, body, 0, body.Length);
            }
            else 
            {
                // Unlike the first constructor, a non-zero code throws here instead of leaving the
                // body null.
                throw new MelsecQException(string.Format("Invalid ' Size ' or ' DataFormat ' in Configuration Item(.xml) [ {0}:{1} ]", name, this.CompleteCode));
            }   
        }

        public McRpy(byte[] header, byte[] data, string name)
        {
            Verify.IsRangeIn(data.Length,
                0,
                65535, "Range Over");

            // The given header is used as is, and its length is not checked here.
            this.header = header;

            if (this.IsSuccess)
            {
                this.body = data;
            }
            else
            {
                throw new MelsecQException(string.Format("ERROR CODE: {0}]", this.CompleteCode));
            }   
        }

        public byte[] ToBodyBytes()
        { 
            return body;
        }

        public byte[] ToHeaderBytes()
        {
            return header;
        }

        public string SubHeader
        {
            get
            {
                // Reads bytes 0 and 1 in host byte order and formats them as four lower-case hex
                // digits; on a little-endian host, bytes D0 00 give "00d0".
                return BitConverter.ToUInt16(header, 0).ToString("x4");
            }
        }

        public byte NetworkNo
        {
            get
            {
                return header[2];
            }
        }

        public byte PcNo
        { 
            get 
            {
                return header[3];
            }
        }

        public ushort IONo
        { 
            get 
            {
                return BitConverter.ToUInt16(header, 4);
            }
        }

        public byte StationNo
        {
            get 
            {
                return header[6];
            }
        }

        public ushort DataLength
        { 
            get 
            {
                return BitConverter.ToUInt16(header, 7);
            }
        }

        public int CompleteCode
        {
            get 
            {
                // Returns -1 when the header is null or too short to hold bytes 9 and 10, which
                // makes IsSuccess false.
                try { return BitConverter.ToUInt16(header, 9); }
                catch (Exception) { return -1; }
            }
        }

        public bool IsSuccess 
        {
            get { return this.CompleteCode.Equals(0); }
        }
    }
}
