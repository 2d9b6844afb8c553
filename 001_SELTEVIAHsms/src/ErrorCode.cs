/*
 * Lists internal error codes for item and message parsing, connection settings, run state,
 * reading, sending, closing, listening, timers and sockets.
 */
namespace SELTEVIA.Hsms
{
    internal enum ErrorCode
    {
        /// <summary>
        /// No values are assigned, so None is 0 and each member counts up by one; inserting a
        /// member renumbers every member after it.
        /// </summary>
        None,
        InvalidItemLength,
        InvalidItemFormat,
        ItemLengthByteIsZero,
        InvalidSessionType,
        InvalidPresentationType,
        InvalidMessageLength,
        DuplicatedMessage,
        UnknownStream,
        UnknownFunction,
        InvalidSecondaryMessage,
        InvalidMessageDefinition,
        InvalidRemoteAddress,
        InvalidRemotePort,
        InvalidLocalIp,
        InvalidLocalPort,
        InvalidCommPort,
        InvalidMessageStrucutre,
        NotInitialized,
        AlreadyRunning,
        NotStarted,
        NotSelected,
        NotConnected,

        NoMoreItemsLeft,
        InvalidItemValue,

        DataTooLong,

        MessageIsNull,

        UnknownDeviceId,

        InvalidLogDirectory,

        ReadingFailed,
        ReadMessageNotCompleted,

        SendingFailed,
        SentMessageNotCompleted,

        ClosingFailed,
        CloseNotCompleted,

        NotAccepted,
        ListeningFailed,

        ConnectionFailed,
        /// <summary>
        /// These timeout codes match the TimerType members T3, T5, T6, T7, T8 and Linktest by name.
        /// </summary>
        T3_TimeOver,
        T5_TimeOver,
        T6_TimeOver,
        T7_TimeOver,
        T8_TimeOver,
        LinkTest_TimeOver,

        SocketException,
        ConnectionRefused,
        ItemIsNull,
        ItemValueIsNull,
    }
}
