using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AbCommons.ViewModels
{
    /// <summary>
    /// Base of every view model of the current programs: tells the view which property changed.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged, but only when the value differs, so a
        /// caller can use the result to run follow-up work on a real change only.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            InvokePropertyChanged(name);
            return true;
        }

        protected void InvokePropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
