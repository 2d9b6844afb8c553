using System;

namespace BRILELIN.Framework
{
    /// <summary>
    /// One queued workflow request, and the result the workflow returned.
    /// </summary>
    [Serializable]
    class RunWorkflowArgs
    {
        public RunWorkflowArgs(string workflow, string invoker, string message, object data)
        {
            Workflow = workflow;
            Invoker = invoker;
            Message = message;
            Data = data;
        }

        public string Workflow { get; private set; }
        public string Invoker { get; private set; }
        public string Message { get; private set; }
        public object Data { get; private set; }
        public object Result { get; set; }

        public string GetLogString()
        {
            return string.Format("Run Workflow => Workflow: {0}, Invoker: {1}, Message: {2}, Result: {3}", Workflow, Invoker, Message, Result);
        }
    }

    /// <summary>
    /// Set while the run-time is being re-initialized; the workflow worker waits while it is set.
    /// </summary>
    static class ReinitState
    {
        public static bool IsRunTimeWorking { get; set; }
    }
}
