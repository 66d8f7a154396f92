/*
 * What a site asks for in a certificate request, as the confirmation dialog shows it.
 */
using Lantevan.Lss.Logic.CryptoProviders;

namespace Lantevan.Lss.Logic
{
  public interface ICertificateRequestInitialData
  {
    string CommonName { get; }

    ICryptoProvider CryptoProvider { get; }

    IPrivateKeyContainerName PrivateKeyContainerName { get; }

    string SiteName { get; }

    string SubjectForUI { get; }
  }
}
