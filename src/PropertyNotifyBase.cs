/*
 * Base for bindable view models: SetValue stores a value and raises PropertyChanged only when it
 * changed, and GetCommand creates a RelayCommand once per name and hands back that same instance
 * later.
 */
namespace WwiseSetupUX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Input;

    public abstract class PropertyNotifyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Keyed by command name; the first execute and canExecute given for a name stick, and
        /// later ones are ignored.
        /// </summary>
        Dictionary<string, ICommand> commands = new Dictionary<string, ICommand>();

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this)[propertyName];
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps the null check valid if a handler unsubscribes between check
            // and call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void SetValue<T>(ref T target, T value, string propertyName)
        {
            // object.Equals accepts nulls, so replacing null with null raises nothing.
            if (!object.Equals(target, value))
            {
                target = value;
                this.OnPropertyChanged(propertyName);
            }
        }

        protected ICommand GetCommand(string name, Action<object> execute)
        {
            return this.GetCommand(name, execute, null);
        }

        protected ICommand GetCommand(string name, Action<object> execute, Predicate<object> canExecute)
        {
            ICommand command;

            if (!this.commands.TryGetValue(name, out command))
            {
                command = new RelayCommand(execute, canExecute);
                this.commands.Add(name, command);
            }

            return command;
        }
    }
}
