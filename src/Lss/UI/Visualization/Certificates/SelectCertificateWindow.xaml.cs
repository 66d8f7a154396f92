/*
 * Code-behind for the certificate selection dialog, closed through AuthorizationWindow's grant and
 * deny.
 */
using Lss.UI.Common.Controls;

namespace Lss.UI.Visualization.Certificates
{
  public sealed partial class SelectCertificateWindow : AuthorizationWindow
  {
    public SelectCertificateWindow()
    {
      InitializeComponent();
    }
  }
}
