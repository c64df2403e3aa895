using System;

namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The legacy programs' name for the framework's command: runs the given action, when the
    /// optional check allows it.
    /// </summary>
    public class RelayCommand : AbCommons.Commands.RelayCommand
    {
        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
            : base(execute, canExecute)
        {
        }
    }
}
