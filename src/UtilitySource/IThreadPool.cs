using System;

namespace UtilitySource
{
    /// <summary>
    /// Runs tasks away from the caller's thread and reports each finished task to its callback, on
    /// the pool's thread.
    /// </summary>
    public interface IThreadPool : IDisposable
    {
        void QueueUserWorkItem(ITaskItem task, Action<TaskResult> onFinished);
    }
}
