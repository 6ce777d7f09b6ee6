// Stand-in for Xamarin.CommunityToolkit's AsyncCommand and IAsyncCommand: ICommands that run an
// async delegate from Execute; the generic form passes the command parameter as a T. A fault in
// the delegate is rethrown, as from any event handler.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand : ICommand
    {
    }

    public interface IAsyncCommand<T> : ICommand
    {
    }

    public class AsyncCommand : IAsyncCommand
    {
        private readonly Func<Task> _execute;

        public AsyncCommand(Func<Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public async void Execute(object parameter) => await _execute();
    }

    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;

        public AsyncCommand(Func<T, Task> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => parameter == null || parameter is T;

        public async void Execute(object parameter)
        {
            if (parameter != null && !(parameter is T))
                throw new InvalidCastException($"The command parameter {parameter.GetType()} is not a {typeof(T)}.");
            await _execute(parameter == null ? default : (T)parameter);
        }
    }
}
