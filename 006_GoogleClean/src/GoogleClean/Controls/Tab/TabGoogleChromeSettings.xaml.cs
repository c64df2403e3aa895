/*
 * Code-behind for the Chrome settings tab: it stores itself in the static Instance and binds to
 * GCleanBaseViewModel.Instance outside the designer. ShowProgressOverlay marshals overlay changes
 * to the UI thread, and two mouse handlers show a help popup only while the pointer is over its
 * trigger.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using GoogleClean.ViewModel;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleChromeSettings : UserControl
    {
        public static TabGoogleChromeSettings Instance { get; set; }

        public TabGoogleChromeSettings()
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so Instance points at a control whose named
            // elements already exist; the last instance constructed replaces any earlier one.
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
                // A null or whitespace title keeps whatever title the overlay showed last.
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
            // Hidden, unlike Collapsed, keeps the popup's layout space, so the surrounding layout
            // does not shift when it disappears.
            AnswerPopup.Visibility = Visibility.Hidden;
        }
    }
}
