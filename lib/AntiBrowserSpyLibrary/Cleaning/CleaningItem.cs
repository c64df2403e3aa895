using AntiBrowserSpyLibrary.Utils;
using System.ComponentModel;
using System.Windows.Input;

namespace AntiBrowserSpyLibrary.Cleaning
{
    /// <summary>
    /// One cleaning of the legacy programs with its last result: Warning while traces are found,
    /// Cleaned when there are none. What is checked and cleaned is up to the cleaning.
    /// </summary>
    public abstract class CleaningItem : INotifyPropertyChanged
    {
        private CleaningResult _cleanNeeded;

        protected CleaningItem(string textKey)
        {
            TextKey = textKey;
            CleanCommand = new LibraryCommand(Clean);
        }

        public event PropertyChangedEventHandler PropertyChanged;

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

        public ICommand CleanCommand { get; }

        public void Refresh()
        {
            CleanNeeded = ToCleanNeeded(Check());
        }

        protected abstract CleaningResult Check();

        protected abstract void Clean();

        /// <summary>
        /// Found traces are a Warning to the views; the other results stay as they are.
        /// </summary>
        protected static CleaningResult ToCleanNeeded(CleaningResult result)
        {
            return result == CleaningResult.NeedsTobeCleaned ? CleaningResult.Warning : result;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
