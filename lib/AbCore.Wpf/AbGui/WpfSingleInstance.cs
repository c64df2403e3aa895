using System;
using System.Threading;
using System.Windows;

namespace AbGui
{
    /// <summary>
    /// Lets one instance of a program run at a time: the first takes a named mutex and keeps it
    /// until it exits; any later one ends at once.
    /// </summary>
    public static class WpfSingleInstance
    {
        private static Mutex _mutex;

        /// <summary>
        /// app may be null for a program without a WPF Application.
        /// </summary>
        public static void Make(string name, Application app)
        {
            _mutex = new Mutex(true, name, out var createdNew);
            if (createdNew)
            {
                return;
            }

            app?.Shutdown();
            Environment.Exit(0);
        }
    }
}
