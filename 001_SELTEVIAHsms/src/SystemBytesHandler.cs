namespace SELTEVIA.Hsms
{
    /// <summary>
    /// Counter for outgoing system bytes plus a memory of the last received one, with every access
    /// serialized on one lock.
    /// </summary>
    [System.Serializable]
    internal class SystemBytesHandler
    {
        /// <summary>
        /// Null means nothing has been received since construction or Reset, so the first incoming
        /// value is never a duplicate.
        /// </summary>
        private uint? _receivedSystemByte = null;

        private uint _sendingSystemByte = 0;

        private object _syncRoot = new object();

        /// <summary>
        /// 현재 System Byte에 1을 더해, 새로운 System Byte를 생성하여 반환한다.
        /// </summary>
        /// <returns>새로운 System Byte</returns>
        public uint GetNewSystemByte()
        {
            lock (_syncRoot)
            {
                // Starts at 1 after Reset; unsigned wraparound after 4294967295 yields 0.
                return _sendingSystemByte = ++_sendingSystemByte;
            }
        }

        /// <summary>
        /// 현재 전송 중인 System Byte를 반환한다.
        /// </summary>
        /// <returns>현재 전송 중인 System Byte</returns>
        public uint GetCurrentSystemByte()
        {
            lock (_syncRoot)
            {
                return _sendingSystemByte;
            }
        }

        /// <summary>
        /// System Byte를 Reset 한다.
        /// 1. Sending System Byte를 0으로 기록
        /// </summary>
        public void Reset()
        {
            lock (_syncRoot)
            {
                _receivedSystemByte = null;
                _sendingSystemByte = 0;
            }
        }

        /// <summary>
        /// 이전에 수신된 SystemByte와 비교하여 중복되었는질 검사합니다.
        /// </summary>
        /// <param name="systemByte">수신된 SystemByte</param>
        /// <returns>중복되면 true, 중복되지 않으면 false</returns>
        public bool IsDuplicated(uint systemByte)
        {
            lock (_syncRoot)
            {
                // Only the immediately previous value is remembered, so 5,5 is a duplicate but
                // 5,6,5 is not.
                if ((_receivedSystemByte == null) || (_receivedSystemByte != systemByte))
                {
                    // Recording the value before returning makes each call change state; call once
                    // per incoming message.
                    _receivedSystemByte = systemByte;
                    return false;
                }
                return true;
            }
        }
    }
}
