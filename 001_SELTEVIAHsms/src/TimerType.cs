/*
 * Names the timers T3, T5, T6, T7, T8 and Linktest.
 */
namespace SELTEVIA.Hsms
{
    public enum TimerType
    {
        T3,
        T5,
        T6,
        T7,
        T8,
        Linktest
    }
}
