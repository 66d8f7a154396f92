/*
 * Command that runs a delegate, optionally guarded by a predicate. WPF asks the predicate again
 * whenever CommandManager suggests a requery, so a button enables as soon as its condition holds.
 */
using System;
using System.Windows.Input;

namespace Lss.UI.Common.Mvvm
{
  public sealed class Command : ICommand
  {
    private readonly Predicate<object> canExecute;
    private readonly Action<object> execute;

    public Command(Action<object> execute)
      : this(null, execute)
    {
    }

    public Command(Predicate<object> canExecute, Action<object> execute)
    {
      this.canExecute = canExecute;
      this.execute = execute;
    }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    public bool CanExecute(object parameter)
    {
      return canExecute == null || canExecute(parameter);
    }

    public void Execute(object parameter)
    {
      execute(parameter);
    }
  }
}
