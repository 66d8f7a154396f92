/*
 * Shows a certificate in the standard Windows certificate dialog, owned by the given WPF window
 * through its native handle.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Interop;

namespace Lss.UI.Common.Utils
{
  public static class DisplayX509CertificateExtensions
  {
    public static void Display(this X509Certificate2 certificate, Window window)
    {
      var windowInteropHelper = new WindowInteropHelper(window);
      X509Certificate2UI.DisplayCertificate(certificate, windowInteropHelper.Handle);
    }
  }
}
