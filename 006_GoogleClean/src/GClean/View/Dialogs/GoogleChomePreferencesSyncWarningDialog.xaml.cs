using System;
using System.Windows;

namespace GClean.View.Dialogs
{
    /// <summary>
    /// Asks before optimizing Chrome while a profile syncs its settings, because the sync would
    /// bring the old settings back. DataContext is the GCleanBaseViewModel.
    /// </summary>
    public partial class GoogleChomePreferencesSyncWarningDialog
    {
        /// <summary>
        /// True: turn the sync off, then optimize. False: optimize with the sync left on. Null
        /// (the window was closed): optimize nothing.
        /// </summary>
        public bool? Result { get; private set; }

        public GoogleChomePreferencesSyncWarningDialog()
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
