using System;
using System.Windows;

namespace GClean.View.Dialogs
{
    /// <summary>
    /// Base of the dialogs that ask a yes-or-no question: Result is true for yes, false for no and
    /// null when the window was closed. The main window is blurred while the dialog is open.
    /// </summary>
    public class QuestionDialog : Window
    {
        public bool? Result { get; private set; }

        public QuestionDialog()
        {
            // Turned off again in OnClosed; keep the two paired.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }

        protected void OnYesClick(object sender, RoutedEventArgs e)
        {
            Result = true;
            Close();
        }

        protected void OnNoClick(object sender, RoutedEventArgs e)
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
