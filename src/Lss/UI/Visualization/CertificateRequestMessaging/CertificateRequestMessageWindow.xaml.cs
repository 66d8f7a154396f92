/*
 * Code-behind for the certificate request confirmation dialog; granting and denying come from
 * AuthorizationWindow.
 */
using Lss.UI.Common.Controls;

namespace Lss.UI.Visualization.CertificateRequestMessaging
{
  public partial class CertificateRequestMessageWindow : AuthorizationWindow
  {
    public CertificateRequestMessageWindow()
    {
      InitializeComponent();
    }
  }
}
