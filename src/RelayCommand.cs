using System;
using System.Windows.Input;

namespace WwiseSetupUX
{
    /// <summary>
    /// The ICommand behind every command of the view models: runs a delegate, and asks another
    /// whether it may run.
    /// </summary>
    public class RelayCommand : ICommand
    {
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate means the command can always run.
            return null == this.canExecute || this.canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }

        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;
    }
}
