/*
 * Code-behind for the YouTube cookies tab: the static Instance exposes the control,
 * ShowProgressOverlay shows or hides a loading overlay on the UI thread, and hover handlers toggle
 * a help popup.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GoogleClean.Controls.Tab
{
    public partial class TabYouTubeCookies : UserControl
    {
        public static TabYouTubeCookies Instance { get; set; }

        public TabYouTubeCookies()
        {
            // Instance is set before InitializeComponent, and each new construction replaces the
            // previous reference.
            Instance = this;
            InitializeComponent();
        }

        public void ShowProgressOverlay(bool trigger, string title = "Progress_Title_LoadData")
        {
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
