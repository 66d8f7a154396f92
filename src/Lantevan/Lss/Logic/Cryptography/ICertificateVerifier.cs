/*
 * Checks certificates before an operation uses them.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Lantevan.Lss.Logic.Cryptography
{
  public interface ICertificateVerifier
  {
    bool IsVerified(X509Certificate2 certificate, CertificateVerifyFlags flags);

    /// <summary>
    /// Throws InvalidOperationException, with a message for the user, when a check fails.
    /// </summary>
    void Verify(X509Certificate2 certificate, CertificateVerifyFlags flags);

    /// <summary>
    /// Throws InvalidOperationException, with a message for the user, when a check fails.
    /// </summary>
    void Verify(IEnumerable<X509Certificate2> certificates, CertificateVerifyFlags flags);
  }
}
