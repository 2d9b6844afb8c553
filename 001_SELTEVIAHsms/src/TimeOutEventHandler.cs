namespace SELTEVIA.Hsms
{
    /// <summary>
    /// HSMS에서 발생하는 TimeOut 이벤트
    /// </summary>
    /// <param name="type">타임아웃이 발생된 타이머</param>
    /// <param name="interVal">타임아웃된 시간</param>
    internal delegate void TimeOutEventHandler (TimerType type, double interVal);
}
