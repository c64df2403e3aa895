using System.ComponentModel;

namespace AntiBrowserSpyLibrary.Cookies
{
    /// <summary>
    /// One cookie host in a cookie list, with the check mark the user sets on it.
    /// </summary>
    public class CookieListItem : INotifyPropertyChanged
    {
        private bool _isChecked;

        public CookieListItem(string source)
        {
            Source = source;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Source { get; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        public override string ToString() => Source;
    }
}
