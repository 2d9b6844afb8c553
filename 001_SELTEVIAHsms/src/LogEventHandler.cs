namespace SELTEVIA.Hsms
{
    /// <summary>
    /// HsmsLink 내부에서 로깅이 발생하면 호출되는 이벤트
    /// </summary>
    /// <param name="log">로그 문자열</param>
    internal delegate void LogEventHandler(string log);
}
