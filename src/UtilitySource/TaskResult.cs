using System;
using System.Runtime.ExceptionServices;

namespace UtilitySource
{
    /// <summary>
    /// What a pool hands to the callback of a finished task.
    /// </summary>
    public class TaskResult
    {
        private readonly ITaskItem task;
        private readonly Exception error;

        public TaskResult(ITaskItem task, Exception error)
        {
            this.task = task;
            this.error = error;
        }

        /// <summary>
        /// Returns the task with its results; if the task threw, that exception is thrown here
        /// instead, so the callback handles it where it reads the results.
        /// </summary>
        public ITaskItem Finish()
        {
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return task;
        }
    }
}
