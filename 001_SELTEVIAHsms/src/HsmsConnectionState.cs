namespace SELTEVIA.Hsms
{
    /// <summary>
    /// HSMS 연결 상태
    /// </summary>
    public enum HsmsConnectionState
    {
        /// <summary>
        /// 연결 되지 않은 상태
        /// </summary>
        NOT_CONNECTED = 1,

        /// <summary>
        /// 연결 되었지만 선택되지 않은 상태
        /// </summary>
        CONNECTED_NOT_SELECTED = 2,

        /// <summary>
        /// 연결 및 선택된 상태
        /// </summary>
        CONNECTED_SELECTED = 4,
    }
}
