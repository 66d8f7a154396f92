namespace Lss.UI.Visualization.DecryptAndVerify
{
    using Lantevan.Lss.Common.Extensions;
    using Lantevan.Lss.Logic.Cryptography;
    using Lss.UI.Common.Mvvm;
    using Lss.UI.Visualization.Certificates.Views;
    using Lss.UI.Visualization.Documents.Views;
    using Lss.UI.Visualization.Signing.Views;
    using Nelibur.Sword.Extensions;
    using System;
    using System.Windows;

    /// <summary>
    /// Класс - модель представления для окна просмотра сведений об операции расшифрования и верификации.
    /// </summary>
    public sealed class DecryptAndVerifyWindowViewModel : ViewModelWithDesignData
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
        /// Информация о подписях.
        /// </summary>
        private SignaturesGridViewModel signs;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public DecryptAndVerifyWindowViewModel()
        {
        }

        /// <summary>
        /// Конструктор для окна просмотра сведений об операции расшифрования и верификации.
        /// </summary>
        /// <param name="operationAccessor">Оператор запрашиваемой операции.</param>
        /// <param name="certificateVerifier">Сервис для проверки сертификатов.</param>
        public DecryptAndVerifyWindowViewModel(
            Lantevan.Lss.Logic.IOperationAccessor operationAccessor, ICertificateVerifier certificateVerifier)
        {
            this.operationAccessor = operationAccessor;
            this.certificateVerifier = certificateVerifier;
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
        /// Команда для разрешения расшифрования и верификации.
        /// </summary>
        public Command DecryptAndVerifyCommand { get; set; }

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
                Notify(() => this.DocumentInfo);
            }
        }

        /// <summary>
        /// Информация об электронных подписях.
        /// </summary>
        public SignaturesGridViewModel Signs
        {
            get
            {
                return this.signs;
            }

            set
            {
                if (value == this.signs)
                {
                    return;
                }

                this.signs = value;
                Notify(() => this.Signs);
            }
        }

        /// <summary>
        /// Заполняет заранее неизвестное значение данными для дизайнера.
        /// </summary>
        protected override void FillDesignTimeData()
        {
            CertificateInfo = new CertificateInfoViewModel(Headers.DecryptCertificate);

            Signs = new SignaturesGridViewModel();

            DocumentInfo = new DocumentInfoViewModel();
        }

        /// <summary>
        /// Возвращает флаги для проверки сертификата.
        /// </summary>
        /// <returns>Флаги для проверки сертификата.</returns>
        private CertificateVerifyFlags GetVerifyFlags()
        {
            if (DocumentInfo.IsNotNull() && DocumentInfo.GetDocument().IsNotNull())
            {
                return DocumentInfo.GetDocument().VerifyCertificate ?
                    CertificateVerifyFlags.ChainCheck |
                        CertificateVerifyFlags.TimeCheck | CertificateVerifyFlags.TimeStampCheck :
                            CertificateVerifyFlags.None;
            }
            else
            {
                return CertificateVerifyFlags.None;
            }
        }

        /// <summary>
        /// Инициализирует команды.
        /// </summary>
        private void InitCommands()
        {
            DecryptAndVerifyCommand = new Command(x => CertificateInfo != null, x => VerifyCertificateAndGrantAccess());
            CancelCommand = new Command(x => operationAccessor.DenyAccess());
        }

        /// <summary>
        /// Проверить сертификат.
        /// </summary>
        /// <returns>True - проверка пройдена, false - не пройдена.</returns>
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
