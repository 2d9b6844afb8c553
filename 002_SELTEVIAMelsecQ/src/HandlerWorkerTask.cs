/*
 * Holds a sender, a work item and a WorkEventHandler so the call can be made later through
 * IWorkerTask; DoWork invokes the handler with these and the qCount it receives.
 */
using System;

namespace SELTEVIA.MelsecQ
{
    [Serializable]
    public class HandlerWorkerTask : IWorkerTask
    {
        private object sender;
        private object workItem;
        private WorkEventHandler workerItemHandler;

        public HandlerWorkerTask(object sender, object workItem, WorkEventHandler handler)
        {
            this.sender = sender;
            this.workItem = workItem;
            this.workerItemHandler = handler;
        }

        public void DoWork(int qCount)
        {
            // The handler is not checked, so one stored as null throws here when the task runs.
            workerItemHandler(sender, workItem, qCount);
        }       
    }
}
