/*
 * Code-behind for the toolbar tab, reachable through the static Instance field, with a progress
 * overlay that any thread can toggle and a help popup tied to mouse hover.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleToolbar : UserControl
    {
        public static TabGoogleToolbar Instance;

        public TabGoogleToolbar()
        {
            InitializeComponent();

            Instance = this;
        }

        public void ShowProgressOverlay(bool trigger, string title = "Progress_Title_PerformAction")
        {
            // Dispatcher.Invoke blocks the caller until the UI thread has applied the change. With
            // trigger true and the default title, the overlay shows
            // "Progress_Title_PerformAction"; with trigger false it collapses and command states
            // are refreshed.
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


        private void QuestionPopup_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Visible;
        }

        private void QuestionPopup_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Hidden;
        }
    }
}
