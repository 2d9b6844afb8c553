/*
 * Reassembles length-prefixed frames from received byte chunks. Add appends each chunk to one
 * pending buffer. GetCompletedStream cuts one whole frame off the front once enough bytes are
 * present and keeps any surplus for the next call. Reset drops whatever is pending.
 */
using System;

using SELTEVIA.Hsms.Utils;



namespace SELTEVIA.Hsms
{
    internal class HsmsStream
    {
        private byte[] _buffer;

        public HsmsStream()
        {
        }

        public bool Remaining
        {
            get
            {
                return _buffer != null;
            }
        }

        public void Reset()
        {
            this._buffer = null;
        }

        public void Add(byte[] data)
        {
            if (data == null || data.Length == 0)
                throw new ArgumentNullException("Data is empty.");

            try
            {
                if (_buffer == null)
                {
                    // The first chunk is kept by reference, not copied.
                    _buffer = data;
                }
                else
                {
                    byte[] newBuffer = new byte[_buffer.Length + data.Length];
                    Array.Copy(_buffer, 0, newBuffer, 0, _buffer.Length);
                    Array.Copy(data, 0, newBuffer, _buffer.Length, data.Length);
                    _buffer = newBuffer;
                }
            }
            catch (Exception ex)
            {
            }
        }

        public byte[] GetCompletedStream()
        {
            byte[] messageBuffer = null;

            try
            {
                // The first four bytes are a big-endian length that does not count themselves, so
                // a frame is that length plus 4. With length bytes 00 00 00 0A the frame is 14
                // bytes. A 14-byte buffer is returned whole and cleared, a 20-byte buffer yields
                // 14 bytes and keeps 6, and a 10-byte buffer yields null and waits for more.
                if (_buffer != null && _buffer.Length > 4)
                {
                    long length = (long)EndianChecker.ToUInt32(_buffer, 0) + 4;

                    if (_buffer.Length == length)
                    {
                        messageBuffer = new byte[length];
                        Array.Copy(_buffer, 0, messageBuffer, 0, length);
                        _buffer = null;
                    }
                    else if (_buffer.Length > length)
                    {
                        messageBuffer = new byte[length];
                        Array.Copy(_buffer, 0, messageBuffer, 0, length);
                        byte[] newBuffer = new byte[_buffer.Length - length];
                        Array.Copy(_buffer, length, newBuffer, 0, _buffer.Length - length);

                        _buffer = newBuffer;
                    }
                }

                return messageBuffer;
            }
            catch (Exception ex)
            { }

            return messageBuffer;
        }
    }
}
