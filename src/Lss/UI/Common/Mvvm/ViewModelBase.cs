/*
 * Base view model that raises PropertyChanged from a lambda naming the property, so the compiler
 * checks the names. It reports no validation errors.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lss.UI.Common.Mvvm
{
  public abstract class ViewModelBase : INotifyPropertyChanged, IDataErrorInfo
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public virtual string Error
    {
      get { return null; } // Не используется WPF.
    }

    public virtual string this[string propertyName]
    {
      get { return null; } // Чтобы не выполнять валидацию каждый раз при вызове OnPropertyChanged.
    }

    protected void Notify<T>(Expression<Func<T>> action)
    {
      Notify(GetPropertyName(action));
    }

    private static string GetPropertyName<T>(Expression<Func<T>> action)
    {
      // The cast requires the lambda body to be a member access such as () => CommonName; any
      // other body throws InvalidCastException.
      var expression = (MemberExpression) action.Body;
      return expression.Member.Name;
    }

    private void Notify(string propertyName)
    {
      // With no subscribers yet, nothing is bound, so there is nothing to notify.
      if (PropertyChanged == null)
      {
        return;
      }

      PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
