/*
 * The signing service's settings that the dialogs read and write.
 */
using System.Security.Cryptography.X509Certificates;

namespace Lantevan.Lss.Logic
{
  public interface IAppSettings
  {
    X509Certificate2 DefaultCertificate { get; set; }
  }
}
