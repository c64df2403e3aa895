using System;
using System.Windows.Input;

namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The command the engine's own objects offer to a view: it runs the given action.
    /// </summary>
    internal class LibraryCommand : ICommand
    {
        private readonly Action _execute;

        public LibraryCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }
}
