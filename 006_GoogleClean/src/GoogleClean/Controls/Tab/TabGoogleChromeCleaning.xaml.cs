/*
 * Code-behind for the Chrome cleaning tab: it records itself in the static Instance, binds to the
 * shared GCleanBaseViewModel.Instance outside the designer, and lets any thread show or hide a
 * loading overlay.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using GoogleClean.ViewModel;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleChromeCleaning : UserControl
    {
        public static TabGoogleChromeCleaning Instance { get; set; }

        public TabGoogleChromeCleaning()
        {
            InitializeComponent();

            Instance = this;

            // In design mode the constructor returns before the view model is assigned, so the
            // designer never reads GCleanBaseViewModel.Instance.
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
                    // Asks WPF to re-run CanExecute on commands once the overlay hides, so buttons
                    // bound to commands refresh their enabled state.
                    CommandManager.InvalidateRequerySuggested();
                }
            });
        }
    }
}
