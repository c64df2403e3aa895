using System;
using System.Windows.Input;

namespace AbCommons.Commands
{
    /// <summary>
    /// A command whose parameter arrives typed: the bound CommandParameter is handed to the
    /// action as T (a value that is not a T arrives as default(T)). It can always run.
    /// </summary>
    public class RelayCommandGeneric<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommandGeneric(Action<T> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter is T typed ? typed : default);
        }
    }
}
