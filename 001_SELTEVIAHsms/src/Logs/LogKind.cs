/*
 * Names two log kinds, SECS2 and HSMS, as a public enum.
 */
namespace SELTEVIA.Hsms.Logs
{
    public enum LogKind
    {
        SECS2,
        HSMS
    }
}
