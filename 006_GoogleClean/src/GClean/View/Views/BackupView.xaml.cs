namespace GClean.View.Views
{
    /// <summary>
    /// The Backup page: Chrome's backups, each to restore or delete, and a button that makes a new
    /// one. BackupDialog opens it after making a backup.
    /// </summary>
    public partial class BackupView
    {
        public BackupView()
        {
            InitializeComponent();
        }
    }
}
