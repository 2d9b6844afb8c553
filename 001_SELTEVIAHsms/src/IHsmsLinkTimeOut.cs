namespace SELTEVIA.Hsms
{
    /// <summary>
    /// HsmsLink로 부터 Timeout 이벤트를 받는 객체가 구현할 인터페이스
    /// </summary>
    internal interface IHsmsLinkTimeOut
    {
        /// <summary>
        /// Hsms Link Timeout이 시작될 때 실행됩니다.
        /// </summary>
        void StartTimerOut();

        /// <summary>
        /// Hsms Link Timeout이 종료될 때 실행됩니다.
        /// </summary>
        void StopTimerOut();
    }
}
