/*
 * Runs queued IWorkerTask items one at a time and in order, on a background thread that Add starts
 * when none is running. The thread exits as soon as the queue is empty, and the next Add starts a
 * new one. The lock is static, so every queue instance shares it, while each instance keeps its
 * own buffer and thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SELTEVIA.MelsecQ
{
    /// <summary>
    /// Thread 인스턴스를 생성하여, Add되는 IWorkerTask.DoWork함수 실행함. queue 리셋은 CmEquipment.ReportUiState에서 관여함.
    /// Per In ( Message, Signal,Vsr,Response, LogQueue .etcc )
    /// </summary>
    [Serializable]
    public class WorkerQueue
    {
        public string Name { get; set; }
        public WorkerQueue(string name)
        {
            this.Name = name;
        }

        public int Count
        {
            get { lock (syncRoot) { return this.m_Buffer.Count; } }
        }
        #region Add Remove
        /// <summary>
        /// 참고) 새로운 타스크 생성시 thread는 갯수 만큼 새로운 스래드르 생성함
        /// </summary>
        /// <param name="task"></param>
        public void Add(IWorkerTask task)
        {
            lock (syncRoot)
            {
                this.m_Buffer.Enqueue(task);
                // The worker clears m_Running under this same lock when it finds the queue empty,
                // so a task added at that moment always gets a new thread.
                if (this.m_Thread == null || !this.m_Running)
                {
                    this.m_Running = true;
                    this.m_Thread = new Thread(DoWork);
                    this.m_Thread.IsBackground = true;
                    // The priority is read only when a thread is created, so changing
                    // DefaultThreadPriority affects only the next thread.
                    this.m_Thread.Priority = this.DefaultThreadPriority;
                    this.m_Thread.Start();
                }
            }
        }
        private void DoWork()
        {
            while (true)
            {
                IWorkerTask work = null;
                int tmpCount;
                lock (syncRoot)
                {
                    if (this.m_Buffer.Count == 0)
                    {
                        this.m_Running = false;
                        break;
                    }
                    work = this.m_Buffer.Dequeue();
                    // This is the count left after the dequeue; with three tasks queued, they
                    // receive 2, 1 and 0.
                    tmpCount = this.m_Buffer.Count;
                }

                // The task runs outside the lock, so Add is not blocked while a task executes.
                work.DoWork(tmpCount);
            }

            
        }//end Method

        #endregion

        #region 맴버변수
        public ThreadPriority DefaultThreadPriority = ThreadPriority.Highest;
        private static readonly object syncRoot = new object();
        private Queue<IWorkerTask> m_Buffer = new Queue<IWorkerTask>();
        private Thread m_Thread = null;
        private bool m_Running = false;
        #endregion
    }//end class
}
