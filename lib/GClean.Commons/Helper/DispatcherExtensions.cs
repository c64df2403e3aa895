using System;
using System.Windows.Threading;

namespace GClean.Commons.Helper
{
    /// <summary>
    /// Extensions for running code on a dispatcher's thread.
    /// </summary>
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Runs the action at once when called on the dispatcher's thread, else waits for it
        /// there at the given priority.
        /// </summary>
        public static void InvokeIfRequired(this Dispatcher dispatcher, Action action, DispatcherPriority priority)
        {
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action, priority);
            }
        }
    }
}
