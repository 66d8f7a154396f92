/*
 * Holds the rows of the certificate grid: the constructor wraps each given certificate in a
 * CertificateRowViewModel, which reads its name, issuer, validity and start date once, and
 * EncryptWindowViewModel later reads this list back to collect the certificates it verifies.
 * Bindings are told of a change only when a different list is assigned.
 */
namespace Lss.UI.Visualization.Encrypting.Views
{
    using Lss.UI.Common.Mvvm;
    using System.Collections.Generic;
    using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

    /// <summary>
    /// Класс - модель представления для просмотра сведений об операции зашифрования.
    /// </summary>
    public sealed class CertificatesGridViewModel : ViewModelWithDesignData
    {
        /// <summary>
        /// Сертификаты.
        /// </summary>
        private List<CertificateRowViewModel> certificates;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public CertificatesGridViewModel()
        {
        }

        /// <summary>
        /// Конструктор для просмотра сведений об операции зашифрования.
        /// </summary>
        /// <param name="certificates">Сертификаты.</param>
        public CertificatesGridViewModel(IEnumerable<X509Certificate2> certificates)
        {
            // The list is created before the loop, so an empty sequence yields an empty grid
            // rather than a null list; a null sequence makes the foreach throw.
            this.certificates = new List<CertificateRowViewModel>();

            foreach (var certificate in certificates)
            {
                // A null entry makes the row constructor throw ArgumentNullException, which aborts
                // building the whole grid.
                this.certificates.Add(
                    new CertificateRowViewModel(certificate));
            }
        }
        /// <summary>
        /// Сертификаты.
        /// </summary>
        public List<CertificateRowViewModel> Certificates
        {
            get
            {
                return this.certificates;
            }

            set
            {
                // This is a reference comparison, and List is not observable, so adding to or
                // removing from the current list never refreshes the view; assign a new list
                // instead.
                if (value == this.certificates)
                {
                    return;
                }

                this.certificates = value;
                Notify(() => this.Certificates);
            }
        }

        /// <summary>
        /// Заполняет заранее неизвестное значение данными для дизайнера.
        /// </summary>
        protected override void FillDesignTimeData()
        {
            // These rows come from the parameterless constructor, so their Certificate and
            // ShowCertificateCommand are null and their fields are set through the property
            // setters.
            this.Certificates = new List<CertificateRowViewModel>
            {
                new CertificateRowViewModel
                {
                    CommonName = "Ivanov Ivan",
                    IsValid = true,
                    Issuer = "lantevan-ca",
                    NotBefore = "26.05.14 11:30"
                },
                new CertificateRowViewModel
                {
                    CommonName = "Ivanov Ivan",
                    IsValid = true,
                    Issuer = "lantevan-ca",
                    NotBefore = "26.05.14 11:30"
                },
                new CertificateRowViewModel
                {
                    CommonName = "Ivanov Ivan",
                    IsValid = true,
                    Issuer = "lantevan-ca",
                    NotBefore = "26.05.14 11:30"
                },
                new CertificateRowViewModel
                {
                    CommonName = "Ivanov Ivan",
                    IsValid = true,
                    Issuer = "lantevan-ca",
                    NotBefore = "26.05.14 11:30"
                }
            };
        }
    }
}
