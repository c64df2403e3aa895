using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.ComponentModel;
using System.Windows.Input;

namespace AntiBrowserSpyLibrary.Cleaning
{
    /// <summary>
    /// One cleaning of a browser with its last result: Warning while traces are found, Cleaned
    /// when there are none.
    /// </summary>
    public class BrowserCleaning : INotifyPropertyChanged
    {
        private CleaningResult _cleanNeeded;
        private bool _isCleaningNow;

        internal BrowserCleaning(BrowserType browserType, BrowserCleaningType cleaningType, string textKey)
        {
            BrowserType = browserType;
            CleaningType = cleaningType;
            TextKey = textKey;
            CleanCommand = new LibraryCommand(Clean);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BrowserType BrowserType { get; }

        public BrowserCleaningType CleaningType { get; }

        public string TextKey { get; }

        /// <summary>
        /// Language keys of the cleaning's texts.
        /// </summary>
        public string Title => "Title_" + TextKey;

        public string Description => "Description_" + TextKey;

        public CleaningResult CleanNeeded
        {
            get { return _cleanNeeded; }
            set
            {
                _cleanNeeded = value;
                OnPropertyChanged(nameof(CleanNeeded));
            }
        }

        public bool IsCleaningNow
        {
            get { return _isCleaningNow; }
            private set
            {
                _isCleaningNow = value;
                OnPropertyChanged(nameof(IsCleaningNow));
            }
        }

        public ICommand CleanCommand { get; }

        public void Refresh()
        {
            CleanNeeded = ToCleanNeeded(CleaningManager.CheckCleaningOption(BrowserType, CleaningType));
        }

        public void RefreshLanguage()
        {
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(Description));
        }

        private void Clean()
        {
            IsCleaningNow = true;
            CleanNeeded = ToCleanNeeded(CleaningManager.CleanOption(BrowserType, CleaningType, true));
            IsCleaningNow = false;
        }

        /// <summary>
        /// Found traces are a Warning to the views; the other results stay as they are.
        /// </summary>
        internal static CleaningResult ToCleanNeeded(CleaningResult result)
        {
            return result == CleaningResult.NeedsTobeCleaned ? CleaningResult.Warning : result;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
