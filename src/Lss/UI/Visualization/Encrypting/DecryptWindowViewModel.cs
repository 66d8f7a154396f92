namespace Lss.UI.Visualization.Encrypting
{
    using Lantevan.Lss.Common.Extensions;
    using Lantevan.Lss.Logic.Cryptography;
    using Lss.UI.Common.Mvvm;
    using Lss.UI.Visualization.Certificates.Views;
    using Lss.UI.Visualization.Documents.Views;
    using Nelibur.Sword.Extensions;
    using System;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows;

    /// <summary>
    /// Класс - модель представления для окна просмотра сведений об операции расшифрования.
    /// </summary>
    public sealed class DecryptWindowViewModel : ViewModelWithDesignData
    {
        /// <summary>
        /// Сервис для проверки сертификатов.
        /// </summary>
        private readonly ICertificateVerifier certificateVerifier;

        /// <summary>
        /// Оператор запрашиваемой операции.
        /// </summary>
        private readonly Lantevan.Lss.Logic.IOperationAccessor operationAccessor;

        /// <summary>
        /// Информация о сертификате.
        /// </summary>
        private CertificateInfoViewModel certificateInfo;

        /// <summary>
        /// Информация о документе.
        /// </summary>
        private DocumentInfoViewModel documentInfo;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public DecryptWindowViewModel()
        {
        }

        /// <summary>
        /// Конструктор для окна просмотра сведений об операции расшифрования.
        /// </summary>
        /// <param name="certificate">Необходимый сертификат.</param>
        /// <param name="operationAccessor">Оператор запрашиваемой операции.</param>
        /// <param name="certificateVerifier">Сервис для проверки сертификатов.</param>
        public DecryptWindowViewModel(
            X509Certificate2 certificate, Lantevan.Lss.Logic.IOperationAccessor operationAccessor, 
            ICertificateVerifier certificateVerifier)
        {
            this.operationAccessor = operationAccessor;
            this.certificateVerifier = certificateVerifier;
            InitCertificateInfo(certificate);
            InitCommands();
        }

        /// <summary>
        /// Команда для отказа.
        /// </summary>
        public Command CancelCommand { get; private set; }

        /// <summary>
        /// Информация о сертификате.
        /// </summary>
        public CertificateInfoViewModel CertificateInfo
        {
            get
            {
                return this.certificateInfo;
            }

            set
            {
                if (value == this.certificateInfo)
                {
                    return;
                }

                this.certificateInfo = value;
                Notify(() => this.CertificateInfo);
            }
        }

        /// <summary>
        /// Команда для разрешения расшифрования.
        /// </summary>
        public Command DecryptCommand { get; private set; }

        /// <summary>
        /// Информация о документе.
        /// </summary>
        public DocumentInfoViewModel DocumentInfo
        {
            get
            {
                return this.documentInfo;
            }

            set
            {
                if (value == this.documentInfo)
                {
                    return;
                }

                this.documentInfo = value;
                Notify(() => DocumentInfo);
            }
        }

        /// <summary>
        /// Заполняет заранее неизвестное значение данными для дизайнера.
        /// </summary>
        protected override void FillDesignTimeData()
        {
            DocumentInfo = new DocumentInfoViewModel();
            CertificateInfo = new CertificateInfoViewModel(Headers.DecryptCertificate);
        }

        /// <summary>
        /// Возвращает флаги.
        /// </summary>
        /// <returns>Флаги.</returns>
        private CertificateVerifyFlags GetVerifyFlags()
        {
            if (DocumentInfo.IsNotNull() && DocumentInfo.GetDocument().IsNotNull())
            {
                return DocumentInfo.GetDocument().VerifyCertificate
                    ? CertificateVerifyFlags.ChainCheck | CertificateVerifyFlags.TimeCheck | CertificateVerifyFlags.TimeStampCheck
                    : CertificateVerifyFlags.None;
            }
            else
            {
                return CertificateVerifyFlags.None;
            }
        }

        /// <summary>
        /// Инициализирует информацию о сертификате.
        /// </summary>
        /// <param name="certificate">Необходимый сертификат.</param>
        private void InitCertificateInfo(X509Certificate2 certificate)
        {
            if (certificate != null)
            {
                CertificateInfo = new CertificateInfoViewModel(certificate, true, Headers.DecryptCertificate);
            }
        }

        /// <summary>
        /// Инициализирует команды.
        /// </summary>
        private void InitCommands()
        {
            CancelCommand = new Command(x => this.operationAccessor.DenyAccess());
            DecryptCommand = new Command(x => CertificateInfo != null, x => VerifyCertificateAndGrantAccess());
        }

        /// <summary>
        /// Проверить сертификат.
        /// </summary>
        /// <returns>True - если не выброшено исключение; false - в противном случае.</returns>
        private bool VerifyCertificate()
        {
            try
            {
                certificateVerifier.Verify(CertificateInfo.Certificate, GetVerifyFlags());
                return true;
            }
            catch (InvalidOperationException invalidOperationException)
            {
                MessageBox.Show(invalidOperationException.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Проверить сертификат отправителя и расшифровать файл.
        /// </summary>
        private void VerifyCertificateAndGrantAccess()
        {
            if (!VerifyCertificate())
            {
                return;
            }

            operationAccessor.GrantAccess();
        }
    }
}
