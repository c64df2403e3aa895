using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GoogleRadar.ViewModel
{
    /// <summary>
    /// Base of every view model: tells the view which property changed.
    /// </summary>
    public abstract class ViewModelBase : IViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The same as OnPropertyChanged, under the name the notification view models use.
        /// </summary>
        protected void InvokePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
