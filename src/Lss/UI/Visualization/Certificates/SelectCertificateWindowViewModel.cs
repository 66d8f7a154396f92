/*
 * Backs the certificate selection dialog. SetCertificates wraps the offered certificates in a
 * fresh list view model, and Select becomes enabled once a row is selected. Running Select stores
 * the certificate as the default in app settings when requested, then grants access, so the dialog
 * closes only after the setting is written. Cancel denies access.
 */
using System.Security.Cryptography.X509Certificates;
using Lantevan.Lss.Logic;
using Lss.UI.Common.Mvvm;
using Lss.UI.Visualization.Certificates.Views;

namespace Lss.UI.Visualization.Certificates
{
  public sealed class SelectCertificateWindowViewModel : ViewModelWithDesignData
  {
    private readonly IAppSettings appSettings;
    private readonly IOperationAccessor operationAccessor;
    private CertificatesListViewModel certificates;
    private bool showUseDefaultOption;
    private bool useAsDefault;

    /// <summary>
    /// Designer constructor; the commands stay null.
    /// </summary>
    public SelectCertificateWindowViewModel()
    {
    }

    public SelectCertificateWindowViewModel(IAppSettings appSettings, IOperationAccessor operationAccessor)
    {
      this.appSettings = appSettings;
      this.operationAccessor = operationAccessor;

      InitCommands();
    }

    public Command CancelCommand { get; private set; }

    public CertificatesListViewModel Certificates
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

    public Command SelectCommand { get; private set; }

    public bool ShowUseDefaultOption
    {
      get { return showUseDefaultOption; }
      set
      {
        if (value == showUseDefaultOption)
        {
          return;
        }

        showUseDefaultOption = value;
        Notify(() => ShowUseDefaultOption);
      }
    }

    public bool UseAsDefault
    {
      get { return useAsDefault; }
      set
      {
        if (value == useAsDefault)
        {
          return;
        }

        useAsDefault = value;
        Notify(() => UseAsDefault);
      }
    }

    public X509Certificate2 GetSelectedCertificate()
    {
      // Either level may still be null before SetCertificates runs, which counts as no selection.
      if (certificates == null || certificates.Certificates == null)
      {
        return null;
      }

      return certificates.GetSelectedCertificate();
    }

    public void SetCertificates(X509Certificate2Collection certificates)
    {
      // A new list view model each time drops any earlier selection.
      Certificates = new CertificatesListViewModel();
      Certificates.SetCertificates(certificates);
    }

    protected override void FillDesignTimeData()
    {
      // The list view model fills its own sample rows when in the designer.
      Certificates = new CertificatesListViewModel();
    }

    private bool CanExecuteSelectCommand()
    {
      // Select is enabled only while a row is selected.
      return GetSelectedCertificate() != null;
    }

    private void ExecuteSelectCommand()
    {
      // UseAsDefault is honoured whatever ShowUseDefaultOption says.
      if (UseAsDefault)
      {
        SetDefaultCertificate();
      }

      operationAccessor.GrantAccess();
    }

    private void InitCommands()
    {
      SelectCommand = new Command(x => CanExecuteSelectCommand(), x => ExecuteSelectCommand());
      CancelCommand = new Command(x => operationAccessor.DenyAccess());
    }

    private void SetDefaultCertificate()
    {
      appSettings.DefaultCertificate = GetSelectedCertificate();
    }
  }
}
