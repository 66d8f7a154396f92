/*
 * Example caller: does the signing service's part for the certificate selection dialog. It takes
 * the certificates from the .cer files named on the command line, or from the current user's
 * personal store when none is named, shows the dialog and prints what the user chose.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Lss.UI.Visualization.Certificates;

namespace Lantevan.Lss.UI.Example
{
  public static class Program
  {
    [STAThread]
    public static void Main(string[] args)
    {
      var certificates = new X509Certificate2Collection();
      foreach (string path in args)
      {
        certificates.Add(new X509Certificate2(path));
      }

      if (args.Length == 0)
      {
        using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
        {
          store.Open(OpenFlags.ReadOnly);
          certificates.AddRange(store.Certificates);
        }
      }

      var appSettings = new InMemoryAppSettings();
      var window = new SelectCertificateWindow();
      var viewModel = new SelectCertificateWindowViewModel(appSettings, window);
      viewModel.ShowUseDefaultOption = true;
      viewModel.SetCertificates(certificates);
      window.DataContext = viewModel;

      if (window.ShowDialog() != true)
      {
        Console.WriteLine("Пользователь отменил выбор.");
        return;
      }

      Console.WriteLine("Выбран сертификат: {0}", viewModel.GetSelectedCertificate().Subject);
      Console.WriteLine("Сертификат по умолчанию: {0}",
                        appSettings.DefaultCertificate == null ? "не задан" : appSettings.DefaultCertificate.Subject);
    }
  }
}
