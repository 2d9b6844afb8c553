namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// 문자열의 인코딩 방식
    /// </summary>
    public enum CharacterEncoding
    {
        /// <summary>
        /// 인코딩을 하지 않고 응답합니다.
        /// </summary>
        None,

        /// <summary>
        /// Unicode
        /// </summary>
        ISO10646,

        /// <summary>
        /// UTF-8
        /// </summary>
        UTF_8,

        /// <summary>
        /// US-ASCII
        /// </summary>
        ISO646,

        /// <summary>
        /// Latin-1
        /// </summary>
        ISO8859_1,

        /// <summary>
        /// Thai(Latin/Arabic)
        /// </summary>
        ISO8859_11,

        /// <summary>
        /// Thai
        /// </summary>
        TIS620,

        /// <summary>
        /// Hebrew
        /// </summary>
        IS13194,

        /// <summary>
        /// JIS X 0201-1997(1byte~2byte)
        /// </summary>
        SHIFT_JIS,

        /// <summary>
        /// JIS X 0208-1997(2byte)
        /// </summary>
        JAPANESE,

        /// <summary>
        /// KS C 5601(2byte)
        /// </summary>
        KOREAN,

        /// <summary>
        /// Gb18030-2000(1~4byte)
        /// </summary>
        CHINESE_GB,

        /// <summary>
        /// EUC-CN(2byte)
        /// </summary>
        CHINESE_EUC_CN,

        /// <summary>
        /// 위 EUC-CN에서 지원하지 않는 文字(漢字)를 표현하기 위한 Big5(2byte)
        /// </summary>
        CHINESE_BIG5,

        /// <summary>
        /// CIN(2byte)
        /// </summary>
        CHINESE_EUC_TW
    }
}
