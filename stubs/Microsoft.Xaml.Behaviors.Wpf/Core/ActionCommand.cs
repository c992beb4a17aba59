// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): Core.ActionCommand, an
// ICommand that runs an action (with or without the command parameter) and can always run.
using System;
using System.Windows.Input;

namespace Microsoft.Xaml.Behaviors.Core
{
    public sealed class ActionCommand : ICommand
    {
        private readonly Action<object> _action;

        public ActionCommand(Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            _action = parameter => action();
        }

        public ActionCommand(Action<object> action)
        {
            _action = action ?? throw new ArgumentNullException(nameof(action));
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _action(parameter);
    }
}
