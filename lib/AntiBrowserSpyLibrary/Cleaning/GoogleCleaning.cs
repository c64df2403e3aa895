using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.ComponentModel;
using System.Windows.Input;

namespace AntiBrowserSpyLibrary.Cleaning
{
    /// <summary>
    /// One cleaning of a Google program with its last result.
    /// </summary>
    public class GoogleCleaning : INotifyPropertyChanged
    {
        private CleaningResult _cleanNeeded;

        internal GoogleCleaning(GoogleType googleType, Actions action, string textKey)
        {
            GoogleType = googleType;
            Action = action;
            TextKey = textKey;
            CleanCommand = new LibraryCommand(() => CleanNeeded = BrowserCleaning.ToCleanNeeded(CleaningManager.CleanOption(GoogleType, Action, true)));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public GoogleType GoogleType { get; }

        public Actions Action { get; }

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
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CleanNeeded)));
            }
        }

        public ICommand CleanCommand { get; }

        public void Refresh()
        {
            CleanNeeded = BrowserCleaning.ToCleanNeeded(CleaningManager.CheckCleaningOption(GoogleType, Action));
        }
    }
}
