/*
 * View model base that fills sample data only when it is created inside a designer, so runtime
 * instances start empty.
 */
using System.ComponentModel;
using System.Windows;

namespace Lss.UI.Common.Mvvm
{
  public abstract class ViewModelWithDesignData : ViewModelBase
  {
    protected ViewModelWithDesignData()
    {
      if (IsInDesignMode())
      {
        FillDesignTimeData();
      }
    }

    private bool IsInDesignMode()
    {
      return DesignerProperties.GetIsInDesignMode(new DependencyObject());
    }

    /// <summary>
    /// Called from the base constructor, so it runs before the derived constructor body.
    /// </summary>
    protected abstract void FillDesignTimeData();
  }
}
