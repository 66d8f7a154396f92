/*
 * A crypto provider that keeps the private key of a new certificate.
 */
namespace Lantevan.Lss.Logic.CryptoProviders
{
  public interface ICryptoProvider
  {
    /// <summary>
    /// The name that the key container gets with this provider, built from the current one.
    /// </summary>
    IPrivateKeyContainerName CreatePrivateKeyContainerName(IPrivateKeyContainerName current);
  }
}
