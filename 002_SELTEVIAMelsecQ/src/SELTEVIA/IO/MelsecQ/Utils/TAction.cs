/*
 * Void-returning delegate types taking zero to four generic arguments, one type per arity.
 */
namespace SELTEVIA.IO.MelsecQ.Utils
{
    public delegate void TAction();
    public delegate void TAction<T>(T arg);
    public delegate void TAction<T1, T2>(T1 arg1, T2 arg2);
    public delegate void TAction<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
    public delegate void TAction<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
