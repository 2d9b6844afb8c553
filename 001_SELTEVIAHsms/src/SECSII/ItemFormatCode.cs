using System.ComponentModel;

namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// SECSII 사양의 아이템 형식 코드의 표현
    /// <para>L(0x00), B(0x20), Boolean(0x24), AsII(0x40), JIS-8(0x44), I8(0x60)</para>
    /// <para>I1(0x64), I2(0x68), I4(0x70), F8(0x80), F4(0x90), U1(0xA4)</para>
    /// <para>U2(0xA8), U4(0xB0), Any(0xB1), MultibyteCharacter(0x48)</para>
    /// </summary>
    public enum ItemFormatCode
    {
        /// <summary>
        /// SECS-II FORMAT CODE : L
        /// </summary>
        L = 0x00,

        /// <summary>
        /// SECS-II FORMAT CODE : B
        /// </summary>
        B = 0x20,

        /// <summary>
        /// SECS-II FORMAT CODE : BOOLEAN
        /// </summary>
        BOOL = 0x24,

        /// <summary>
        /// SECS-II FORMAT CODE : A (ASCII)
        /// </summary>
        A = 0x40,

        /// <summary>
        /// SECS-II FORMAT CODE : 7bit Jis8 코드
        /// <para>현재 Jis8 타입에 대한 컨버터간의 상호 호환이 보장되지 않음</para>
        /// <para>별도의 상호 호환을 보장하는 한글 Jis8 클래스를 참고하세요.</para>
        /// </summary>
        [Browsable(false)]
        Jis8 = 0x44,

        /// <summary>
        /// SECS-II FORMAT CODE : 2byte 문자
        /// <para>현재 MultibyteCharacter 타입에 대한 컨버터간의 상호 호환이 보장되지 않음</para>
        /// <para>별도의 상호 호환을 보장하는 한글 MultibyteCharacter 클래스를 참고하세요.</para>
        /// </summary>
        [Browsable(false)]
        MultibyteCharacter = 0x48,

        /// <summary>
        /// SECS-II FORMAT CODE : I8
        /// </summary>
        I8 = 0x60,

        /// <summary>
        /// SECS-II FORMAT CODE : I1
        /// </summary>
        I1 = 0x64,

        /// <summary>
        /// SECS-II FORMAT CODE : I2
        /// </summary>
        I2 = 0x68,

        /// <summary>
        /// SECS-II FORMAT CODE : I4
        /// </summary>
        I4 = 0x70,

        /// <summary>
        /// SECS-II FORMAT CODE : F8
        /// </summary>
        F8 = 0x80,

        /// <summary>
        /// SECS-II FORMAT CODE : F4
        /// </summary>
        F4 = 0x90,

        /// <summary>
        /// SECS-II FORMAT CODE : Unsigned I8
        /// </summary>
        U8 = 0xA0,

        /// <summary>
        /// SECS-II FORMAT CODE : Unsigned I1
        /// </summary>
        U1 = 0xA4,

        /// <summary>
        /// SECS-II FORMAT CODE : Unsigned I2
        /// </summary>
        U2 = 0xA8,

        /// <summary>
        /// SECS-II FORMAT CODE : Unsigned I4
        /// </summary>
        U4 = 0xB0,

        /// <summary>
        /// SECS-II FORMAT CODE : Any
        /// </summary>
        Any = 0xB1
    }
}
