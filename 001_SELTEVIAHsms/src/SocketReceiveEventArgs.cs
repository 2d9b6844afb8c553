/*
 * Carries a byte count and a data array, both fixed at construction. The count is stored apart
 * from the array and is not checked against Data.Length.
 */
using System;

namespace SELTEVIA.Hsms
{
    internal class SocketReceiveEventArgs : EventArgs 
    {
        private readonly int _count;
        private readonly byte[] _data;

        public SocketReceiveEventArgs(int count, byte[] data)
        {
            _count = count;
            _data = data;
        }

        public int Count
        {
            get
            {
                return _count;
            }
        }

        public byte[] Data
        {
            get
            {
                return _data;
            }
        }
    }
}
