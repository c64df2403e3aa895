using System;

namespace GClean.View.Dialogs
{
    /// <summary>
    /// The setup wizard. DataContext is the GCleanBaseViewModel; its WizardViewModel switches the
    /// pages, and SaveAndCloseWizardCommand applies the choices and closes this window.
    /// </summary>
    public partial class WizardDialog
    {
        public WizardDialog()
        {
            InitializeComponent();
            // Turned off again in OnClosed; keep the two paired.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = false;
            base.OnClosed(e);
        }
    }
}
