using System;
using SELTEVIA.Hsms.Logs;
using System.Runtime.CompilerServices;

namespace SELTEVIA.Hsms
{
    #region [ 로깅 예외 ]
    /// <summary>
    /// 로깅 예외
    /// <para/>정상적으로 예외 로깅이 처리되지 않았을 때 발생합니다.
    /// </summary>
    class LoggingExcpetion : Exception
    {
        /// <summary>
        /// 로깅할 메세지 내용
        /// </summary>
        public string Log { get; private set; }

        /// <summary>
        /// 로깅 유형
        /// </summary>
        public LogType LogType { private set; get; }

        /// <summary>
        /// LoggingExcpetion 생성자
        /// </summary>
        /// <param name="logLv">로깅 유형</param>
        /// <param name="log">로깅할 메세지 내용</param>
        public LoggingExcpetion(LogType logLv, string log)
        {
            // The base Exception message is left at its default; the text to log is carried in
            // Log.
            this.Log = log;
            this.LogType = logLv;
        }
    }
    #endregion
}
