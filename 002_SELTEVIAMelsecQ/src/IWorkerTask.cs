namespace SELTEVIA.MelsecQ
{
    /// <summary>
    /// A unit of work run by WorkerQueue; qCount is the number of tasks still waiting.
    /// </summary>
    public interface IWorkerTask
    {
        void DoWork(int qCount);
    }

    public delegate void WorkEventHandler(object sender, object param, int qCount);
}
