/*
 * Code-behind for the cookies tab: the static Instance holds the most recently constructed
 * control. ShowProgressOverlay shows or hides its loading overlay through the Dispatcher, and two
 * mouse handlers toggle a help popup.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleCookies : UserControl
    {
        public static TabGoogleCookies Instance { get; set; }

        public TabGoogleCookies()
        {
            // Instance is assigned before InitializeComponent, so during that call it refers to a
            // control whose named elements are not yet created.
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
