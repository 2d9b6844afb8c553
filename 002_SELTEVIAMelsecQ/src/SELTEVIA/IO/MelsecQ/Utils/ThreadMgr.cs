/*
 * Static helpers that run a delegate on the .NET thread pool or on a new background thread,
 * binding up to four arguments into a closure, plus helpers that accept null to interrupt, abort
 * or test such threads and to read the native thread ID. The pool variants return nothing, while
 * the Invoke variants return the started Thread so it can later be passed to Stop, Kill or
 * IsAlive.
 */
using System;
using SELTEVIA.MelsecQ.Model;
using System.Runtime.InteropServices;

namespace SELTEVIA.IO.MelsecQ.Utils
{
    public static class ThreadMgr
    {

        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();

        public static int GetCurrThreadID()
        {
            // This is the operating system's thread ID, not the managed ManagedThreadId, and it
            // resolves only where kernel32.dll exists.
            return GetCurrentThreadId();
        }

        public static bool InitPoolSize(int size) {
            Int32 m_minWorker, m_minIOC;
            System.Threading.ThreadPool.GetMinThreads(out m_minWorker, out m_minIOC);
            // The worker and I/O completion minimums are both set to size, and the result goes to
            // Verify.IsTrue with the size in its message before being returned.
            bool bRet = System.Threading.ThreadPool.SetMinThreads(size, size);
            Verify.IsTrue(bRet == true, string.Format("ThreadUtils InitPoolSize[{0}] Error", size));
            return bRet;
        }

        public static void InvokePool(TAction method) {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((arg) => 
            {
                method();
            }));
        }

        public static void InvokePool<T>(TAction<T> method, T arg) {
            // The arguments are captured when InvokePool is called, and the pool's own state
            // argument is ignored.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
            {
                method(arg);
            }));
        }

        public static void InvokePool<T1, T2>(TAction<T1,T2> method, T1 arg1, T2 arg2) {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
            {
                method(arg1, arg2);
            }));
        }

        public static void InvokePool<T1, T2, T3>(TAction<T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3) {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
            {
                method(arg1, arg2, arg3);
            }));
        }

        public static void InvokePool<T1, T2, T3, T4>(TAction<T1, T2, T3, T4> method, T1 arg1, T2 arg2, T3 arg3, T4 arg4) {
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((obj) =>
            {
                method(arg1, arg2, arg3, arg4);
            }));
        }

        private static System.Threading.Thread _start(System.Threading.Thread th) {
            // Background threads do not keep the process alive once every foreground thread has
            // ended.
            th.IsBackground = true;
            th.Start();
            return th; 
        }

        public static System.Threading.Thread Invoke(TAction method) {
            return _start(new System.Threading.Thread(new System.Threading.ThreadStart(
            () =>
            {
                method();
            })));
        }

        public static System.Threading.Thread Invoke<T>(TAction<T> method, T arg) {
            return _start(new System.Threading.Thread(new System.Threading.ThreadStart(
            () =>
            {
                method(arg);
            })));
        }

        public static System.Threading.Thread Invoke<T1,T2>(TAction<T1, T2> method, T1 arg1, T2 arg2) {
            return _start(new System.Threading.Thread(new System.Threading.ThreadStart(
            () =>
            {
                method(arg1, arg2);
            })));
        }

        public static System.Threading.Thread Invoke<T1,T2,T3>(TAction<T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3) {
            return _start(new System.Threading.Thread(new System.Threading.ThreadStart(
            () =>
            {
                method(arg1, arg2, arg3);
            })));
        }

        public static System.Threading.Thread Invoke<T1,T2,T3,T4>(TAction<T1, T2, T3, T4> method, T1 arg1, T2 arg2, T3 arg3, T4 arg4) {
            return _start(new System.Threading.Thread(new System.Threading.ThreadStart(
            () =>
            {
                method(arg1, arg2, arg3, arg4);
            })));
        }

        public static bool Kill(System.Threading.Thread th) {
            if (th == null)
                return false;

            try
            {
                // Abort throws on runtimes that do not support it, and any such exception returns
                // false instead.
                th.Abort();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool Stop(System.Threading.Thread th) {
            if (th == null)
                return false;

            try
            {
                // Interrupt takes effect only when the thread blocks in a wait, sleep or join; the
                // result is true only if the thread has ended within the 100 ms Join.
                th.Interrupt();
                th.Join(100);
                return !th.IsAlive;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public static bool IsAlive(System.Threading.Thread th) {
            // A null thread counts as not alive.
            return th != null && th.IsAlive;
        }
    }
}
