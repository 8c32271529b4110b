/*
 * Runs queued tasks one at a time, in the order they were queued, on a single background thread
 * that reads a blocking queue of task and callback pairs. A task's exception is caught and handed
 * to its callback inside the TaskResult, on the worker thread. The worker and Dispose share
 * runningTask, so Dispose can cancel the task in progress. The disposed flag refuses new work and
 * stops callbacks from running.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UtilitySource
{
    /// <summary>
    /// One background thread that runs the queued tasks in order, one at a time.
    /// </summary>
    public class SingleThreadPool : IThreadPool
    {
        private readonly BlockingCollection<Tuple<ITaskItem, Action<TaskResult>>> queue =
            new BlockingCollection<Tuple<ITaskItem, Action<TaskResult>>>();
        private readonly Thread worker;
        private ITaskItem runningTask;
        private volatile bool disposed;

        public SingleThreadPool()
        {
            worker = new Thread(Work);
            worker.IsBackground = true;
            worker.Name = "SingleThreadPool";
            worker.Start();
        }

        /// <summary>
        /// Throws ObjectDisposedException after Dispose.
        /// </summary>
        public void QueueUserWorkItem(ITaskItem task, Action<TaskResult> onFinished)
        {
            if (task == null) throw new ArgumentNullException("task");
            if (disposed) throw new ObjectDisposedException("SingleThreadPool");
            queue.Add(Tuple.Create(task, onFinished));
        }

        private void Work()
        {
            // Blocks while the queue is empty and ends the loop, and with it the thread, once
            // CompleteAdding has been called and the queue is drained.
            foreach (var item in queue.GetConsumingEnumerable())
            {
                runningTask = item.Item1;
                Exception error = null;
                try
                {
                    item.Item1.AsyncProcessTask();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // Cleared before the callback, so a Dispose that runs during the callback does not
                // cancel a task that has already finished.
                runningTask = null;
                if (!disposed && item.Item2 != null)
                {
                    item.Item2(new TaskResult(item.Item1, error));
                }
            }
        }

        /// <summary>
        /// Cancels the running task and drops the queued ones; no callback runs after this.
        /// </summary>
        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            // Marks the queue complete so that the worker's loop ends after the remaining items
            // are taken.
            queue.CompleteAdding();
            ITaskItem running = runningTask;
            if (running != null)
            {
                running.Cancel();
            }
            Tuple<ITaskItem, Action<TaskResult>> pending;
            // Removes the pending items so the worker never starts them. Each one gets Cancel and
            // no callback.
            while (queue.TryTake(out pending))
            {
                pending.Item1.Cancel();
            }
        }
    }
}
