namespace GClean.View.Dialogs
{
    /// <summary>
    /// Asks before optimizing Chrome while a profile syncs its settings, because the sync would
    /// bring the old settings back. DataContext is the GCleanBaseViewModel.
    /// True: turn the sync off, then optimize. False: optimize with the sync left on. Null: optimize
    /// nothing.
    /// </summary>
    public partial class GoogleChromePreferencesSyncWarningDialog
    {
        public GoogleChromePreferencesSyncWarningDialog()
        {
            InitializeComponent();
        }
    }
}
