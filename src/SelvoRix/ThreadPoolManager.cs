using System;
using System.Collections.Generic;
using System.Threading;

namespace SelvoRix
{
    /// <summary>
    /// Runs queued tasks on a fixed number of worker threads, in the order they were added. An
    /// exception from a task is passed to OnException and the worker goes on.
    /// </summary>
    public class ThreadPoolManager<T> : IDisposable where T : Task
    {
        private readonly Queue<T> queue = new Queue<T>();
        private readonly List<Thread> workers = new List<Thread>();
        private bool disposed;

        public event Action<T, Exception> OnException;

        public ThreadPoolManager(int workerCount)
        {
            for (int i = 0; i < workerCount; i++)
            {
                Thread worker = new Thread(Work);
                worker.IsBackground = true;
                worker.Name = typeof(T).Name + " worker " + i;
                workers.Add(worker);
                worker.Start();
            }
        }

        public void AddTask(T task)
        {
            lock (queue)
            {
                queue.Enqueue(task);
                Monitor.Pulse(queue);
            }
        }

        private void Work()
        {
            while (true)
            {
                T task;
                lock (queue)
                {
                    while (queue.Count == 0 && !disposed)
                    {
                        Monitor.Wait(queue);
                    }
                    if (disposed)
                    {
                        return;
                    }
                    task = queue.Dequeue();
                }
                try
                {
                    task.Run();
                }
                catch (Exception e)
                {
                    OnException?.Invoke(task, e);
                }
            }
        }

        /// <summary>
        /// Cancels the tasks still queued and lets the workers end after their current task.
        /// </summary>
        public void Dispose()
        {
            lock (queue)
            {
                disposed = true;
                foreach (T task in queue)
                {
                    task.ForceCancel();
                }
                queue.Clear();
                Monitor.PulseAll(queue);
            }
        }
    }
}
