/*
 * Adapts a delegate to WPF's ICommand. The command parameter is cast to T before it is passed to
 * the action or the optional predicate. Requery notifications come from WPF's CommandManager, not
 * from the command itself.
 */
using System;
using System.Windows.Input;

namespace Fennetor.Ui.Localization.View.Commands
{
    public class RelayCommand<T> : ICommand
    {
        /// <summary>
        /// Not readonly, because ExecuteAction can replace the action after construction.
        /// </summary>
        private Action<T> _execute;
        private readonly Predicate<T> _canExecute;

        public Action<T> ExecuteAction
        {
            get { return _execute; }
            set { _execute = value; }
        }

        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));

            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers attach to CommandManager.RequerySuggested, so CanExecute is re-evaluated
            // whenever WPF suggests a requery, not when the predicate's inputs change.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // A parameter that is not a T throws InvalidCastException; a null parameter passes
            // through for reference types.
            _execute((T)parameter);
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate, the command is always enabled.
            return _canExecute == null ? true : _canExecute((T)parameter);
        }
    }
}
