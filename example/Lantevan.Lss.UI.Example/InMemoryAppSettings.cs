/*
 * The example's settings: kept in memory for the run, so the dialog's default certificate can be
 * printed after it closes.
 */
using System.Security.Cryptography.X509Certificates;
using Lantevan.Lss.Logic;

namespace Lantevan.Lss.UI.Example
{
  public sealed class InMemoryAppSettings : IAppSettings
  {
    public X509Certificate2 DefaultCertificate { get; set; }
  }
}
