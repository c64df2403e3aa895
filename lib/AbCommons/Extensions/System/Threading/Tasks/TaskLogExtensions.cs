using System.Threading;
using System.Threading.Tasks;

namespace AbCommons.Extensions.System.Threading.Tasks
{
    /// <summary>
    /// Writes the error of a background task to the log, so a fault that nobody awaits is not
    /// lost. The task itself is handed back unchanged: callers chain ContinueWith on it and read
    /// IsFaulted and Result there.
    /// </summary>
    public static class TaskLogExtensions
    {
        public static Task LogExceptions(this Task task, IAbLog log)
        {
            AttachLogging(task, log);
            return task;
        }

        public static Task<T> LogExceptions<T>(this Task<T> task, IAbLog log)
        {
            AttachLogging(task, log);
            return task;
        }

        /// <summary>
        /// Reading Exception also marks the fault as observed, so it does not come back later as
        /// an unobserved task exception.
        /// </summary>
        private static void AttachLogging(Task task, IAbLog log)
        {
            task.ContinueWith(faulted =>
            {
                foreach (var exception in faulted.Exception.Flatten().InnerExceptions)
                {
                    log?.Error("A background task failed", exception);
                }
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }
    }
}
