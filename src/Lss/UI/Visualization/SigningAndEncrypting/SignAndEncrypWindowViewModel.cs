/*
 * Drives a window for signing and encrypting a document: the user picks a signing certificate, and
 * the window shows it together with document info, existing signatures and a certificates grid.
 * Whether certificates are checked for signing validity depends on the loaded document's
 * VerifyCertificate flag. The encrypt-and-sign command is enabled only while a signing certificate
 * is present. When run, it verifies the signing certificate and the grid certificates again and
 * grants access only if nothing throws; cancel denies access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Lantevan.Lss.Logic.Cryptography;
using Lantevan.Lss.UI.Visualization.Signing.Views;
using Lss.UI.Common.Mvvm;
using Lss.UI.Visualization.Certificates.Views;
using Lss.UI.Visualization.Documents.Views;
using Lss.UI.Visualization.Encrypting.Views;
using Lss.UI.Visualization.Signing.Views;
using Nelibur.Sword.Extensions;
using Lantevan.Lss.Logic;

namespace Lss.UI.Visualization.SigningAndEncrypting
{
    public sealed class SignAndEncrypWindowViewModel : ViewModelWithDesignData
    {
        private readonly ICertificateVerifier certificateVerifier;
        private readonly IDialogCertificateSelector dialogCertificateSelector;
        private readonly IOperationAccessor operationAccessor;
        private CertificatesGridViewModel certificates;
        private DocumentInfoViewModel documentInfo;
        private CertificateInfoViewModel signCertificateInfo;
        private SignaturesGridViewModel signatures;

        public SignAndEncrypWindowViewModel(IDialogCertificateSelector dialogCertificateSelector,
            IOperationAccessor operationAccessor,
            ICertificateVerifier certificateVerifier)
        {
            this.dialogCertificateSelector = dialogCertificateSelector;
            this.operationAccessor = operationAccessor;
            this.certificateVerifier = certificateVerifier;

            InitCommands();
        }

        /// <summary>
        /// Leaves the dependencies and all three commands null; FillDesignTimeData fills only the
        /// child view models.
        /// </summary>
        public SignAndEncrypWindowViewModel()
        {
        }

        public Command CancelCommand { get; private set; }

        public CertificatesGridViewModel Certificates
        {
            get { return certificates; }
            set
            {
                if (value == certificates) return;
                certificates = value;
                Notify(() => Certificates);
            }
        }

        public DocumentInfoViewModel DocumentInfo
        {
            get { return documentInfo; }
            set
            {
                if (value == documentInfo) return;
                documentInfo = value;
                Notify(() => DocumentInfo);
            }
        }

        public Command EncryptAndSignCommand { get; private set; }
        public Command SelectCertificateCommand { get; private set; }

        public CertificateInfoViewModel SignCertificateInfo
        {
            get { return signCertificateInfo; }
            set
            {
                if (value == signCertificateInfo) return;
                signCertificateInfo = value;
                Notify(() => SignCertificateInfo);
            }
        }

        public SignaturesGridViewModel Signatures
        {
            get { return signatures; }
            set
            {
                if (value == signatures) return;
                signatures = value;
                Notify(() => Signatures);
            }
        }

        public void SetSignCertificate(X509Certificate2 certificate)
        {
            // A certificate rejected by the verifier is replaced with null, so the panel shows no
            // certificate and CanSignAndEncrypt returns false.
            if (certificate.IsNotNull())
            {
                if (!certificateVerifier.IsVerified(certificate, GetVerifyFlags()))
                {
                    certificate = null;
                }
            }

            // A new panel is built every time, even for null, which also clears a previously
            // accepted certificate.
            SignCertificateInfo = new CertificateInfoViewModel(certificate, true, Headers.SignCertificate);
        }

        protected override void FillDesignTimeData()
        {
            DocumentInfo = new DocumentInfoViewModel();
            Signatures = new SignaturesGridViewModel
                         {
                             Signs = new List<SignatureRowViewModel>()
                         };
            Certificates = new CertificatesGridViewModel();
            SignCertificateInfo = new CertificateInfoViewModel();
        }

        private bool CanSignAndEncrypt()
        {
            // When the panel was set through SetSignCertificate, a non-null certificate here has
            // already passed IsVerified.
            return SignCertificateInfo != null && SignCertificateInfo.Certificate != null;
        }

        private void ExecuteSelectCertificate()
        {
            X509Certificate2 selectedCert = dialogCertificateSelector.SelectCertificate(true, GetVerifyFlags());
            // A null result leaves the current signing certificate unchanged.
            if (selectedCert == null)
            {
                return;
            }

            SetSignCertificate(selectedCert);
        }

        private CertificateVerifyFlags GetVerifyFlags()
        {
            // For example, a loaded document with VerifyCertificate true gives ValidForSign;
            // false, a missing DocumentInfo or a missing document gives Nothing.
            if (DocumentInfo.IsNotNull()
                && DocumentInfo.GetDocument().IsNotNull())
            {
                return DocumentInfo.GetDocument().VerifyCertificate ? CertificateVerifyFlags.ValidForSign : CertificateVerifyFlags.Nothing;
            }

            return CertificateVerifyFlags.Nothing;
        }

        private void InitCommands()
        {
            // CanSignAndEncrypt gates the encrypt-and-sign command and
            // VerifyCertificateAndGrantAccess is its action.
            EncryptAndSignCommand = new Command(x => CanSignAndEncrypt(), x => VerifyCertificateAndGrantAccess());
            CancelCommand = new Command(x => operationAccessor.DenyAccess());
            SelectCertificateCommand = new Command(x => ExecuteSelectCertificate());
        }

        private void VerifyCertificateAndGrantAccess()
        {
            // Access is granted only after both verification steps finish without an exception; on
            // failure neither GrantAccess nor DenyAccess is called.
            if (!VerifyCertificates())
            {
                return;
            }

            operationAccessor.GrantAccess();
        }
        private bool VerifyCertificates()
        {
            var verifyFlags = GetVerifyFlags();
            // Collects the Certificate of each entry in the certificates grid.
            var certificatesForVerify = Certificates.Certificates.Select(x => x.Certificate).ToList();
            try
            {
                // The signing certificate is checked first; if it throws, the grid certificates
                // are not checked. Any exception counts as failure and its message is shown in an
                // error box.
                certificateVerifier.Verify(SignCertificateInfo.Certificate, verifyFlags);
                certificateVerifier.Verify(certificatesForVerify, verifyFlags);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }
    }
}
