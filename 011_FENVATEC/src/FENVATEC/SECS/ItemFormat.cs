namespace FENVATEC.SECS
{
    /// <summary>
    /// SECS-II item format codes: the upper six bits of an item's first byte (SECSItem.Parse, ToBytes).
    /// </summary>
    public enum ItemFormat
    {
        L = 0x00,
        B = 0x08,
        BL = 0x09,
        A = 0x10,
        J = 0x11,
        I8 = 0x18,
        I1 = 0x19,
        I2 = 0x1A,
        I4 = 0x1C,
        F8 = 0x20,
        F4 = 0x24,
        U8 = 0x28,
        U1 = 0x29,
        U2 = 0x2A,
        U4 = 0x2C,
        Undefined = -1,
    }
}
