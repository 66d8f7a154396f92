namespace Lss.UI.Visualization.Encrypting.Views
{
    using Lantevan.Lss.Common.Extensions;
    using Lss.UI.Common.Mvvm;
    using Lss.UI.Common.Utils;
    using System;
    using System.Windows;
    using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

    /// <summary>
    /// Класс - модель представления для строк таблицы с сертификатами.
    /// </summary>
    public class CertificateRowViewModel : ViewModelBase
    {
        /// <summary>
        /// Сертификат.
        /// </summary>
        private readonly X509Certificate2 certificate;

        /// <summary>
        /// Имя сертификата.
        /// </summary>
        private string commonName;

        /// <summary>
        /// Действителен ли сертификат.
        /// </summary>
        private bool isValid;

        /// <summary>
        /// Эмитент сертификата.
        /// </summary>
        private string issuer;

        /// <summary>
        /// Начало действия сертификата.
        /// </summary>
        private string notBefore;

        /// <summary>
        /// Команда для отображения информации о выбранном сертификате.
        /// </summary>
        private Command showCertificateCommand;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public CertificateRowViewModel()
        {
        }

        /// <summary>
        /// Конструктор для моделей представлений для строк таблицы с сертификатами.
        /// </summary>
        /// <param name="certificate">Сертификат.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Генерируется в случае, если не задан сертификат.
        /// </exception>
        public CertificateRowViewModel(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate");
            }

            this.certificate = certificate;
            this.commonName = certificate.GetSubjectAttribute("CN");
            this.isValid = certificate.IsValid();
            this.issuer = certificate.GetIssuerCommonName();
            this.notBefore = certificate.NotBefore.ToLongUserInterfaceDate();
            this.showCertificateCommand = new Command(this.ExecuteShowCertificate);
        }

        /// <summary>
        /// Сертификат.
        /// </summary>
        public X509Certificate2 Certificate { get { return this.certificate; } }

        /// <summary>
        /// Имя сертификата.
        /// </summary>
        public string CommonName
        {
            get
            {
                return this.commonName;
            }

            set
            {
                if (value == this.commonName)
                {
                    return;
                }

                this.commonName = value;
                Notify(() => this.CommonName);
            }
        }

        /// <summary>
        /// Действителен ли сертификат.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }

            set
            {
                if (value == this.isValid)
                {
                    return;
                }

                this.isValid = value;
                Notify(() => this.IsValid);
            }
        }

        /// <summary>
        /// Эмитент сертификата.
        /// </summary>
        public string Issuer
        {
            get
            {
                return this.issuer;
            }

            set
            {
                if (value == this.issuer)
                {
                    return;
                }

                this.issuer = value;
                Notify(() => this.Issuer);
            }
        }

        /// <summary>
        /// Начало действия сертификата.
        /// </summary>
        public string NotBefore
        {
            get
            {
                return this.notBefore;
            }

            set
            {
                if (value == this.notBefore)
                {
                    return;
                }

                this.notBefore = value;
                Notify(() => this.NotBefore);
            }
        }

        /// <summary>
        /// Команда для отображения информации о выбранном сертификате.
        /// </summary>
        public Command ShowCertificateCommand
        {
            get
            {
                return this.showCertificateCommand;
            }

            set
            {
                if (value == this.showCertificateCommand)
                {
                    return;
                }

                this.showCertificateCommand = value;
                Notify(() => this.ShowCertificateCommand);
            }
        }

        /// <summary>
        /// Выполнить команду для отображения информации о выбранном сертификате.
        /// </summary>
        /// <param name="obj">Окно, в котором находится данный сертификат.</param>
        private void ExecuteShowCertificate(object obj)
        {
            if (this.Certificate == null)
            {
                return;
            }

            this.Certificate.Display((Window)obj);
        }
    }
}
