namespace SelvoRix
{
    /// <summary>
    /// A piece of work for a ThreadPoolManager: Run does it, ForceCancel asks it to stop early.
    /// </summary>
    public interface Task
    {
        void Run();
        void ForceCancel();
        bool IsCancelled();
    }
}
