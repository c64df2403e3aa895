namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The sync warning: whether the user asked not to see it again.
    /// </summary>
    public class GoogleChromeSyncWarningDialogViewModel : ViewModelBase
    {
        private bool _ignoreChecked;

        public bool IgnoreChecked
        {
            get { return _ignoreChecked; }
            set
            {
                _ignoreChecked = value;
                OnPropertyChanged();
            }
        }
    }
}
