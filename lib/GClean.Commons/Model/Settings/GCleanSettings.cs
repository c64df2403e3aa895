using AbDefault.Model;

namespace GClean.Commons.Model.Settings
{
    /// <summary>
    /// GClean's own settings: which warnings and dialogs are still shown. All are on until the
    /// user turns them off; every change is saved at once.
    /// </summary>
    public class GCleanSettings : ApplicationSettings
    {
        public GCleanSettings(string filePath)
            : base(filePath)
        {
        }

        public bool ShowGoogleChromePreferencesSyncWarning
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool ShowBackupDialogWarning
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool ShowAutostartDialog
        {
            get => GetValue(true);
            set => SetValue(value);
        }

        public bool ShowWizardDialog
        {
            get => GetValue(true);
            set => SetValue(value);
        }
    }
}
