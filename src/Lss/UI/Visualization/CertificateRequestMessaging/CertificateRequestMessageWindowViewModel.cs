/*
 * Backs the certificate request dialog. Initialize copies the request's subject, common name, site
 * and key container name, loads every crypto provider and preselects the request's provider.
 * Choosing a provider rebuilds the key container name from the current one and refreshes the
 * container fields. The provider list is shown when the request names no provider or when the user
 * opens the details. Create grants access only once a provider is selected, and Cancel denies
 * access. Build it with the two-argument constructor and call Initialize before the view reads the
 * container properties.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Lantevan.Lss.Common.Extensions;
using Lantevan.Lss.Logic;
using Lantevan.Lss.Logic.CryptoProviders;
using Lss.UI.Common.Mvvm;
using Nelibur.Sword.DataStructures;
using Nelibur.Sword.Extensions;

namespace Lss.UI.Visualization.CertificateRequestMessaging
{
  public sealed class CertificateRequestMessageWindowViewModel : ViewModelWithDesignData
  {
    private readonly ICryptoProviderInformer cryptoProviderInformer;
    private readonly IOperationAccessor operationAccessor;
    private string commonName;
    private ObservableCollection<ICryptoProvider> cryptoProviders = new ObservableCollection<ICryptoProvider>();
    /// <summary>
    /// True when the request named no provider; the provider choice then stays visible even while
    /// details are hidden.
    /// </summary>
    private bool hasNoDefaultCryptoProvider;
    /// <summary>
    /// This field is replaced, never changed in place, on each provider change. The container
    /// properties read through it, so Initialize must set it before they are read.
    /// </summary>
    private IPrivateKeyContainerName privateKeyContainerName;
    private ICryptoProvider selectedCryptoProvider;
    private bool showDetailsInfo;
    private string siteName;
    private string subjectInfo;

    /// <summary>
    /// Designer constructor: it creates no commands and no services, so only design data is usable.
    /// </summary>
    public CertificateRequestMessageWindowViewModel()
    {
    }

    public CertificateRequestMessageWindowViewModel(IOperationAccessor operationAccessor, 
                                                    ICryptoProviderInformer cryptoProviderInformer)
    {
      operationAccessor.AssertNotNull(@"operationAccessor");
      cryptoProviderInformer.AssertNotNull(@"cryptoProviderInformer");

      this.operationAccessor = operationAccessor;
      this.cryptoProviderInformer = cryptoProviderInformer;

      InitializeCommands();
    }

    public Command CancelCommand { get; private set; }

    public string CommonName
    {
      get { return commonName; }
      set
      {
        if (value == commonName)
        {
          return;
        }

        commonName = value;
        Notify(() => CommonName);
      }
    }

    public string ContainerFolder
    {
      // Pair this with HasContainerFolder, which tells whether Folder holds a value.
      get { return PrivateKeyContainerName.Folder.Value; }
    }

    public string ContainerName
    {
      get { return PrivateKeyContainerName.Name; }
    }

    public Command CreateRequestCommand { get; private set; }

    public ObservableCollection<ICryptoProvider> CryptoProviders
    {
      get { return cryptoProviders; }
      set
      {
        if (value == cryptoProviders)
        {
          return;
        }

        cryptoProviders = value;
        Notify(() => CryptoProviders);
      }
    }

    public bool HasContainerFolder
    {
      get { return PrivateKeyContainerName.Folder.HasValue; }
    }

    public IPrivateKeyContainerName PrivateKeyContainerName
    {
      get { return privateKeyContainerName; }
    }

    public ICryptoProvider SelectedCryptoProvider
    {
      get { return selectedCryptoProvider; }
      set
      {
        if (value == selectedCryptoProvider)
        {
          return;
        }

        selectedCryptoProvider = value;
        // The new name is built from the current one by the chosen provider, so successive
        // switches chain from the previous name.
        privateKeyContainerName = selectedCryptoProvider.CreatePrivateKeyContainerName(PrivateKeyContainerName);

        Notify(() => SelectedCryptoProvider);
        // The container values come from the new name, so their bindings are refreshed as well.
        Notify(() => ContainerName);
        Notify(() => ContainerFolder);
        Notify(() => HasContainerFolder);
      }
    }

    /// <summary>
    /// Computed. ShowDetailsInfo's setter and SetSelectedCryptoProvider raise its change.
    /// </summary>
    public bool ShowCryptoProviderSelection
    {
      get { return hasNoDefaultCryptoProvider || ShowDetailsInfo; }
    }

    public bool ShowDetailsInfo
    {
      get { return showDetailsInfo; }
      set
      {
        if (value == showDetailsInfo)
        {
          return;
        }

        showDetailsInfo = value;
        Notify(() => ShowDetailsInfo);
        Notify(() => ShowCryptoProviderSelection);
      }
    }

    public string SiteName
    {
      get { return siteName; }
      set
      {
        if (value == siteName)
        {
          return;
        }

        siteName = value;
        Notify(() => SiteName);
      }
    }

    public string SubjectInfo
    {
      get { return subjectInfo; }
      set
      {
        if (value == subjectInfo)
        {
          return;
        }

        subjectInfo = value;
        Notify(() => SubjectInfo);
      }
    }

    public void Initialize(ICertificateRequestInitialData certificateRequestInitialData)
    {
      certificateRequestInitialData.AssertNotNull(@"certificateRequestInitialData");

      SubjectInfo = certificateRequestInitialData.SubjectForUI;
      CommonName = GetCommonNameToDisplay(certificateRequestInitialData);
      SiteName = certificateRequestInitialData.SiteName;
      // Must be set before a provider is selected, because selecting one builds the new container
      // name from this one.
      privateKeyContainerName = certificateRequestInitialData.PrivateKeyContainerName;

      var providers = cryptoProviderInformer.GetAll();
      // Assigns through the property, so a view bound earlier gets the new collection.
      FillCryptoProviders(providers);
      SetSelectedCryptoProvider(providers, certificateRequestInitialData.CryptoProvider.ToOption());
    }

    /// <summary>
    /// Writes the fields directly with no notifications; this runs from the base constructor,
    /// before any binding exists.
    /// </summary>
    protected override void FillDesignTimeData()
    {
      showDetailsInfo = true;
      siteName = "%Имя сайта%";
      commonName = "%значение CN в subject%";
      subjectInfo =
        "Иванов Иван Иванович, Директор, ООО \"Пример\", ivanov@mail.example, Примерная область, Примерск, RU, 000000000, 00000000000, 0000000000000, 000000000000, Примерная ул., 1, Иван Иванович Иванов";
    }

    /// <summary>
    /// An empty or null common name falls back to the full subject: CommonName "" shows
    /// SubjectForUI instead.
    /// </summary>
    private static string GetCommonNameToDisplay(ICertificateRequestInitialData certificateRequestInitialData)
    {
      return string.IsNullOrEmpty(certificateRequestInitialData.CommonName)
               ? certificateRequestInitialData.SubjectForUI
               : certificateRequestInitialData.CommonName;
    }

    private void FillCryptoProviders(IList<ICryptoProvider> providers)
    {
      CryptoProviders = new ObservableCollection<ICryptoProvider>(providers);
    }

    private void InitializeCommands()
    {
      // Create stays disabled until a provider is selected.
      CreateRequestCommand = new Command(x => SelectedCryptoProvider != null, x => operationAccessor.GrantAccess());
      CancelCommand = new Command(x => operationAccessor.DenyAccess());
    }

    private void SetSelectedCryptoProvider(IList<ICryptoProvider> providers, Option<ICryptoProvider> cryptoProvider)
    {
      // An empty option means the request named no provider.
      hasNoDefaultCryptoProvider = cryptoProvider.HasNoValue;
      Notify(() => ShowCryptoProviderSelection);
      // Matches by Equals against the loaded list so the selection is an instance from
      // CryptoProviders. If nothing matches the result is null, the setter returns early because
      // the selection is already null, and Create stays disabled.
      SelectedCryptoProvider = providers.FirstOrDefault(x => x.Equals(cryptoProvider.Value));
    }
  }
}
