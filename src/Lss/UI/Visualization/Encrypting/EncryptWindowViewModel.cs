namespace Lss.UI.Visualization.Encrypting
{
    using Lantevan.Lss.Common.Extensions;
    using Lantevan.Lss.Logic.Cryptography;
    using Lss.UI.Common.Mvvm;
    using Lss.UI.Visualization.Documents.Views;
    using Lss.UI.Visualization.Encrypting.Views;
    using Nelibur.Sword.Extensions;
    using System;
    using System.Linq;
    using System.Windows;
    using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

    /// <summary>
    /// Класс - модель представления для окна просмотра сведений об операции зашифрования.
    /// </summary>
    public sealed class EncryptWindowViewModel : ViewModelWithDesignData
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
        /// Сертификаты.
        /// </summary>
        private CertificatesGridViewModel certificates;

        /// <summary>
        /// Информация о документе.
        /// </summary>
        private DocumentInfoViewModel documentInfo;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public EncryptWindowViewModel()
        {
        }

        /// <summary>
        /// Конструктор для окна просмотра сведений об операции зашифрования.
        /// </summary>
        /// <param name="operationAccessor">Оператор запрашиваемой операции.</param>
        /// <param name="certificateVerifier">Сервис для проверки сертификатов.</param>
        public EncryptWindowViewModel(Lantevan.Lss.Logic.IOperationAccessor operationAccessor, ICertificateVerifier certificateVerifier)
        {
            this.operationAccessor = operationAccessor;
            this.certificateVerifier = certificateVerifier;
            InitCommands(operationAccessor);
        }

        /// <summary>
        /// Сертификаты.
        /// </summary>
        public CertificatesGridViewModel Certificates
        {
            get
            {
                return this.certificates;
            }

            set
            {
                if (value == this.certificates)
                {
                    return;
                }

                this.certificates = value;
                Notify(() => this.Certificates);
            }
        }

        /// <summary>
        /// Команда для отмены.
        /// </summary>
        public Command CloseCommand { get; private set; }

        /// <summary>
        /// Информация о документ.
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
        /// Команда для разрешения зашифрования.
        /// </summary>
        public Command EncryptCommand { get; private set; }

        /// <summary>
        /// Заполняет заранее неизвестное значение данными для дизайнера.
        /// </summary>
        protected override void FillDesignTimeData()
        {
            this.Certificates = new CertificatesGridViewModel();
            DocumentInfo = new DocumentInfoViewModel();
        }

        /// <summary>
        /// Возвращает флаги для сертификата.
        /// </summary>
        /// <returns>Флаги для сертификата.</returns>
        private CertificateVerifyFlags GetVerifyFlags()
        {
            if (DocumentInfo.IsNotNull() && DocumentInfo.GetDocument().IsNotNull())
            {
                return DocumentInfo.GetDocument().VerifyCertificate
                    ? CertificateVerifyFlags.ChainCheck | CertificateVerifyFlags.TimeCheck | CertificateVerifyFlags.TimeStampCheck
                    : CertificateVerifyFlags.ChainCheck;
            }
            else
            {
                return CertificateVerifyFlags.ChainCheck;
            }
        }

        /// <summary>
        /// Инициализирует команды.
        /// </summary>
        /// <param name="operationAccessor">Оператор запрашиваемой операции.</param>
        private void InitCommands(Lantevan.Lss.Logic.IOperationAccessor operationAccessor)
        {
            EncryptCommand = new Command(x => VerifyCertificateAndGrantAccess());
            CloseCommand = new Command(x => operationAccessor.DenyAccess());
        }

        /// <summary>
        /// Проверить сертификаты получателей и разрешить зашифрование.
        /// </summary>
        private void VerifyCertificateAndGrantAccess()
        {
            if (!VerifyCertificates())
            {
                return;
            }

            operationAccessor.GrantAccess();

        }

        /// <summary>
        /// Проверить сертификаты.
        /// </summary>
        /// <returns>True - проверка пройдена; false - не пройдена.</returns>
        private bool VerifyCertificates()
        {
            CertificateVerifyFlags flags = GetVerifyFlags();
            var certificates = this.Certificates.Certificates.Select(x => x.Certificate).ToList();
            try
            {
                certificateVerifier.Verify(certificates, flags);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }
    }
}
