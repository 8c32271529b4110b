namespace UtilitySource
{
    /// <summary>
    /// Work for an IThreadPool. AsyncProcessTask runs on the pool's thread and keeps its result in
    /// the task; Cancel asks a running task to stop early.
    /// </summary>
    public interface ITaskItem
    {
        void AsyncProcessTask();
        void Cancel();
    }
}
