/*
 * Lets the user pick a certificate in a dialog of its own.
 */
using System.Security.Cryptography.X509Certificates;
using Lantevan.Lss.Logic.Cryptography;

namespace Lantevan.Lss.Logic
{
  public interface IDialogCertificateSelector
  {
    /// <summary>
    /// Null when the user cancels.
    /// </summary>
    X509Certificate2 SelectCertificate(bool showUseDefaultOption, CertificateVerifyFlags flags);
  }
}
