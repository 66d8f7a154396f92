/*
 * Base class for the dialogs. It opens centered on screen and comes to the front when loaded.
 * GrantAccess and DenyAccess close it with a true or false DialogResult.
 */
using System.Windows;
using Lantevan.Lss.Logic;
using Lantevan.Lss.UI.Common.Controls;

namespace Lss.UI.Common.Controls
{
  public class AuthorizationWindow : BaseWindow, IOperationAccessor
  {
    public AuthorizationWindow()
    {
      WindowStartupLocation = WindowStartupLocation.CenterScreen;
      Loaded += OnLoaded;
    }

    public void DenyAccess()
    {
      DialogResult = false;
    }

    public void GrantAccess()
    {
      DialogResult = true;
    }

    private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
    {
      Activate();
      // Setting Topmost on and then off lifts the window above the others once, without pinning it
      // on top.
      Topmost = true;
      Topmost = false;
      Focus();
    }
  }
}
