using System;
using System.Windows;

namespace GClean.View.Dialogs
{
    /// <summary>
    /// Asks, when GRadar is switched on, whether it should also start with Windows. DataContext
    /// is the GCleanBaseViewModel.
    /// </summary>
    public partial class GRadarAutostartDialog
    {
        /// <summary>
        /// True: switch GRadar on and start it with Windows. False: switch it on only. Null (the
        /// window was closed): leave GRadar as it is.
        /// </summary>
        public bool? Result { get; private set; }

        public GRadarAutostartDialog()
        {
            InitializeComponent();
            // Turned off again in OnClosed; keep the two paired.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }

        private void OnYesClick(object sender, RoutedEventArgs e)
        {
            Result = true;
            Close();
        }

        private void OnNoClick(object sender, RoutedEventArgs e)
        {
            Result = false;
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = false;
            base.OnClosed(e);
        }
    }
}
