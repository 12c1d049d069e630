// Stand-in for ZalmeFen.Controls.Components' commands, which cannot be had here: an ICommand over an Action.
using System;
using System.Windows.Input;

namespace ZalmeFen.Controls.Components
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action execute) : this(parameter => execute())
        {
        }

        protected DelegateCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }

    public class DelegateCommand<T> : DelegateCommand
    {
        public DelegateCommand(Action<T> execute) : base(parameter => execute(parameter is T value ? value : default(T)))
        {
        }
    }
}
