using System;
using System.Windows;

namespace GClean.View.Dialogs
{
    /// <summary>
    /// Asks before cleaning an item whose cleaning the suggestions advise against.
    /// ShowDialog() == true means clean anyway; Cancel or closing gives false.
    /// </summary>
    public partial class NotPreferredCleaningWarningDialog
    {
        public NotPreferredCleaningWarningDialog()
        {
            InitializeComponent();
            // Turned off again in OnClosed; keep the two paired.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }

        private void OnYesClick(object sender, RoutedEventArgs e)
        {
            // Closes the dialog and makes ShowDialog return true.
            DialogResult = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = false;
            base.OnClosed(e);
        }
    }
}
