namespace SELTEVIA.MelsecQ.Model
{
    /// <summary>
    /// PLC device areas the driver reads and writes; McCommandMaker maps each to its device code.
    /// </summary>
    public enum DEVICE
    {
        None,
        B,
        W,
        D,
        ZR
    }

    /// <summary>
    /// Tag data formats; flag values, because TagBase and WordTag use ORed values as case labels.
    /// </summary>
    [System.Flags]
    public enum eDataFormat
    {
        A = 0x01,
        U2 = 0x02,
        I2 = 0x04,
        U4 = 0x08,
        I4 = 0x10,
        BIT = 0x20,
        BIN = 0x40,
        BCD = 0x80,
        HEX = 0x100
    }

    /// <summary>
    /// Event comes first: PlcMap keeps the lowest type when several messages share one address.
    /// </summary>
    public enum eMessageType
    {
        Event,
        Bit,
        Word,
        WordGroup,
        NotUsed
    }

    public enum eLogLevel
    {
        DEBUG,
        INFO,
        WARN,
        ERROR
    }

    public delegate void ConnectionChangeEventHandler(string info);

    public delegate void LogEventHandller(eLogLevel level, string dateTime, string message, string log);

    public delegate void McMessageUpdatedEventHandler(McMessage mcMessage);
}
