/*
 * Holds the certificate rows shown in the list and the row the user selected, and maps that
 * selection back to its X509Certificate2. SetCertificates replaces all rows with one item per
 * certificate, each created with false and an empty string. A null selection yields a null
 * certificate.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Lss.UI.Common.Mvvm;

namespace Lss.UI.Visualization.Certificates.Views
{
  public sealed class CertificatesListViewModel : ViewModelWithDesignData
  {
    private List<CertificateInfoViewModel> certificates;
    private CertificateInfoViewModel selectedItem;

    public List<CertificateInfoViewModel> Certificates
    {
      get { return certificates; }
      set
      {
        if (value == certificates)
        {
          return;
        }

        certificates = value;
        Notify(() => Certificates);
      }
    }

    public CertificateInfoViewModel SelectedItem
    {
      get { return selectedItem; }
      set
      {
        if (value == selectedItem)
        {
          return;
        }

        selectedItem = value;
        Notify(() => SelectedItem);
      }
    }

    public X509Certificate2 GetSelectedCertificate()
    {
      return GetCertificate(SelectedItem);
    }

    public void SetCertificates(X509Certificate2Collection collection)
    {
      // Assigns a whole new list, so the view gets one change notification; List<T> raises no item
      // events.
      Certificates = CreateCertificateList(collection);
    }

    protected override void FillDesignTimeData()
    {
      var designCertificates = new List<CertificateInfoViewModel>
                                 {
                                   new CertificateInfoViewModel(),
                                   new CertificateInfoViewModel(),
                                   new CertificateInfoViewModel(),
                                   new CertificateInfoViewModel(),
                                   new CertificateInfoViewModel()
                                 };

      // The list is assigned first and filled afterwards, and List<T> raises no change for the
      // rows added later.
      Certificates = new List<CertificateInfoViewModel>();
      foreach (CertificateInfoViewModel certInfo in designCertificates)
      {
        // Blank header, so the sample rows show no label text.
        certInfo.Header = string.Empty;
        Certificates.Add(certInfo);
      }
    }

    private static List<CertificateInfoViewModel> CreateCertificateList(X509Certificate2Collection collection)
    {
      var result = new List<CertificateInfoViewModel>();

      // An empty collection gives an empty list, not null.
      foreach (X509Certificate2 certificate in collection)
      {
        result.Add(new CertificateInfoViewModel(certificate, false, ""));
      }

      return result;
    }

    private X509Certificate2 GetCertificate(CertificateInfoViewModel viewModel)
    {
      // No selected row gives null, which keeps the Select command disabled.
      if (viewModel == null)
      {
        return null;
      }

      return viewModel.Certificate;
    }
  }
}
