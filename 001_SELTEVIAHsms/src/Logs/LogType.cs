/*
 * Lists six log types: SEND, RCVD, INFO, HSMS, WARN and ERROR.
 */
namespace SELTEVIA.Hsms.Logs
{
    public enum LogType
    {
        SEND,
        RCVD,
        INFO,
        HSMS,
        WARN,
        ERROR
    }
}
