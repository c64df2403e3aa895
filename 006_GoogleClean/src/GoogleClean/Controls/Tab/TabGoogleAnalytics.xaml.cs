/*
 * Code-behind for the analytics tab: the static Instance field gives other code a reference to the
 * control, and ShowProgressOverlay shows or hides its progress overlay from any thread.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleAnalytics : UserControl
    {
        public static TabGoogleAnalytics Instance;

        public TabGoogleAnalytics()
        {
            Instance = this;
            InitializeComponent();
        }

        public void ShowProgressOverlay(bool trigger, string title = "Progress_Title_PerformAction")
        {
            // Invoke runs the change synchronously on the UI thread, so worker threads can call
            // this method, and a blank title leaves the previous title in place.
            Dispatcher.Invoke(() =>
            {
                ProgressOverlay.Visibility = trigger ? Visibility.Visible : Visibility.Collapsed;
                if (trigger && !string.IsNullOrWhiteSpace(title))
                {
                    ProgressOverlay.ContainerTitle = title;
                }

                if (!trigger)
                {
                    CommandManager.InvalidateRequerySuggested();
                }
            });
        }
    }
}
