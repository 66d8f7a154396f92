/*
 * Russian header texts telling the user whether the chosen certificate will create a signature or
 * decrypt a document.
 */
namespace Lss.UI.Visualization.Certificates.Views
{
  public static class Headers
  {
    public static readonly string SignCertificate = "Сертификат, с помощью которого будет создана электронная подпись:";
    public static readonly string DecryptCertificate = "Сертификат, с помощью которого будет расшифрован документ:";
  }
}
