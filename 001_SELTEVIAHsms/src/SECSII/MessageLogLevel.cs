namespace SELTEVIA.Hsms.SECSII
{
    /// <summary>
    /// Levels go from most detail at 0 to no file logging at 2.
    /// </summary>
    public enum MessageLogLevel
    {
        /// <summary>
        /// All message to binary data log to file
        /// </summary>
        Full = 0x00,

        /// <summary>
        /// All message to header log to file
        /// </summary>
        Simple = 0x01,

        /// <summary>
        /// Message no log to file
        /// </summary>
        None = 0x02
    }
}
