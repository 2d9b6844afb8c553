/*
 * Wraps a sender, a parameter and a WorkEventHandler so that a WorkerQueue can run the handler
 * later and pass it how many tasks were still waiting.
 */
using System;

namespace SELTEVIA.MelsecQ
{
    /// <summary>
    /// 핸들러 주소를 받아서 해당 핸들러 Event를 실행 Queue에서 IWorkTask에서 DoWork함수가 작동함.
    /// </summary>
    [Serializable]
    public class EventWorkerTask : IWorkerTask
    {
        #region 생성자
        public EventWorkerTask(object sender, object param, WorkEventHandler handler)
        {
            m_Sender = sender;
            m_Param = param;
            m_Handler = handler;
        }
        #endregion

        private object m_Sender;
        private object m_Param;
        private WorkEventHandler m_Handler;

        public void DoWork(int qCount)
        {
            // A null handler makes the task do nothing, and qCount is passed through unchanged.
            if (this.m_Handler != null)
            {
                this.m_Handler(this.m_Sender, this.m_Param, qCount);
            }
        }
    }
}
