/*
 * Code-behind for the start tab: it stores itself in the static Instance, binds to
 * GCleanBaseViewModel.Instance outside the designer, and offers ShowProgressOverlay for a loading
 * overlay that other threads can call. It can also swap its main content for a lite overlay,
 * manages two hover help popups, and opens a buy dialog when the stamp is clicked.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using GoogleClean.View;
using GoogleClean.ViewModel;

namespace GoogleClean.Controls.Tab
{
    public partial class TabStart : UserControl
    {
        public static TabStart Instance;

        public TabStart()
        {
            InitializeComponent();

            Instance = this;

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            DataContext = GCleanBaseViewModel.Instance;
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

        /// <summary>
        /// GoogleRadarContent is set to Hidden rather than Collapsed, so it still takes its layout
        /// space while GoogleRadarLiteOverlay is visible.
        /// </summary>
        public void ShowGoogleRadarLiteContent()
        {
            GoogleRadarLiteOverlay.Visibility = Visibility.Visible;
            GoogleRadarContent.Visibility = Visibility.Hidden;
        }

        private void QuestionPopup_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Visible;
        }

        private void QuestionPopup_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Hidden;
        }

        private void QuestionPopup2_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup2.Visibility = Visibility.Visible;
        }

        private void QuestionPopup2_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Builds a new BuyFormViewer on each click and hides its progress bar. It sets the two
        /// price strings before calling ShowDialog, which blocks this handler until the dialog
        /// closes.
        /// </summary>
        private void Stamp_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var buyFormViewer = new BuyFormViewer();
            buyFormViewer.HideProgressBar();
            buyFormViewer.SetPrize("9,90 €", "14,90 €");
            buyFormViewer.ShowDialog();
        }
    }
}
