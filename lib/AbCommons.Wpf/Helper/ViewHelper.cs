using System;
using System.Windows;

namespace AbCommons.Helper
{
    /// <summary>
    /// Runs code on the GUI thread, which alone may touch bound collections and controls.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Runs the action at once when the caller is already on the GUI thread (or there is no
        /// application, as in a console or test run); otherwise waits until the GUI thread has
        /// run it.
        /// </summary>
        public static void ExecuteOnGuiThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
