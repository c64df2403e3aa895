using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// Base of every view model: tells the view which property changed.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
