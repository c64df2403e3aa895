using System;
using System.Windows;

namespace GClean.View.Dialogs
{
    public partial class BackupDialog
    {
        /// <summary>
        /// Stays null unless the backup button closes the dialog.
        /// </summary>
        public bool? Result { get; set; }

        public BackupDialog()
        {
            InitializeComponent();
            // Turned off again in OnClosed; keep the two paired.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }

        /// <summary>
        /// Shown before GClean changes Chrome's settings or data, while the user wants to be
        /// reminded of a backup; true when the user went to make one, so the change is not made.
        /// </summary>
        public static bool RemindOfBackup()
        {
            if (!App.Settings.ShowBackupDialogWarning)
            {
                return false;
            }

            var backupDialog = new BackupDialog { Owner = Application.Current.MainWindow };
            backupDialog.ShowDialog();
            return backupDialog.Result == true;
        }

        private void ShowBackupSectionClicked(object sender, RoutedEventArgs e)
        {
            App.GCleanBaseViewModel.BackupViewModel.CreateCommand.Execute(null);
            App.GCleanBaseViewModel.MainWindowViewModel.ShowViewCommand.Execute(App.GCleanBaseViewModel.MainWindowViewModel.BackupView);
            Result = true;
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clears the blur on every close path, not only the button.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = false;
            base.OnClosed(e);
        }
    }
}
