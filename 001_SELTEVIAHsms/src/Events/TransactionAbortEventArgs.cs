using System;
using SELTEVIA.Hsms.SECSII;
using System.Runtime.CompilerServices;

namespace SELTEVIA.Hsms.Events
{
    /// <summary>
    /// 완료되지 않은 Request 메세지가 있어 Stream9(Function 3 운영상과 메세지가 맞지 않을 때인 Abort Transaction) Message가 전송될 때 발생하는 이벤트
    /// </summary>
    public class TransactionAbortEventArgs : EventArgs
    {
        /// <summary>
        /// 허가 되지 않은 Primary Message(reply여야 하나 복신 처리 되지 않은 메시지)
        /// </summary>
        public SecsMessage PrimaryMessage { get; private set; }

        /// <summary>
        /// TransactionAbortEventArgs 생성자
        /// </summary>
        /// <param name="prmaryMessage"></param>
        public TransactionAbortEventArgs(SecsMessage prmaryMessage)
        {
            // The message whose transaction was aborted, passed to handlers unchanged.
            this.PrimaryMessage = prmaryMessage;
        }
    }
}
