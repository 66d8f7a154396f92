/*
 * Backs the signing window by holding the document, the signing certificate and the signatures
 * grid it shows, and turning the user's decision into a grant or a denial on the injected
 * operation accessor. A certificate comes in through SetSignCertificate or the select command, is
 * checked with the verifier and is stored as a new CertificateInfo. Sign is enabled only while
 * that info holds a certificate; it verifies the certificate again and then grants access, while
 * Cancel denies access. Verification flags are recomputed from the current DocumentInfo on every
 * check.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Lantevan.Lss.Logic;
using Lantevan.Lss.Logic.Cryptography;
using Lantevan.Lss.UI.Visualization.Signing.Views;
using Lss.UI.Common.Mvvm;
using Lss.UI.Visualization.Certificates.Views;
using Lss.UI.Visualization.Documents.Views;
using Lss.UI.Visualization.Signing.Views;
using Nelibur.Sword.Extensions;

namespace Lss.UI.Visualization.Signing
{
    public sealed class SignWindowViewModel : ViewModelBase
    {
        private readonly ICertificateVerifier certificateVerifier;
        private readonly IDialogCertificateSelector dialogCertificateSelector;
        private readonly IOperationAccessor operationAccessor;
        private CertificateInfoViewModel certificateInfo;
        private DocumentInfoViewModel documentInfo;
        private SignaturesGridViewModel signatures;
        private string title;

        /// <summary>
        /// Fills the bound properties with empty view models but leaves the three services null and
        /// creates no commands; only the three-argument constructor calls InitCommands.
        /// </summary>
        public SignWindowViewModel()
        {
            documentInfo = new DocumentInfoViewModel();
            certificateInfo = new CertificateInfoViewModel(Headers.SignCertificate);
            signatures = new SignaturesGridViewModel
            {
                Signs = new List<SignatureRowViewModel>(),
            };
        }

        public SignWindowViewModel(IDialogCertificateSelector dialogCertificateSelector,
                                   IOperationAccessor operationAccessor,
                                   ICertificateVerifier certificateVerifier)
        {
            this.dialogCertificateSelector = dialogCertificateSelector;
            this.operationAccessor = operationAccessor;
            this.certificateVerifier = certificateVerifier;
            // DocumentInfo and CertificateInfo stay null here until they are set from outside;
            // CanSign and GetVerifyFlags both handle that null.
            Signatures = new SignaturesGridViewModel();

            InitCommands();
        }

        public Command CancelCommand { get; private set; }

        public CertificateInfoViewModel CertificateInfo
        {
            get
            {
                return certificateInfo;
            }
            set
            {
                if(Equals(value, certificateInfo)) return;
                certificateInfo = value;
                Notify(() => CertificateInfo);
            }
        }

        public DocumentInfoViewModel DocumentInfo
        {
            get
            {
                return documentInfo;
            }
            set
            {
                if(Equals(value, documentInfo)) return;
                documentInfo = value;
                Notify(() => DocumentInfo);
            }
        }

        public Command SelectCertificateCommand { get; private set; }

        public Command SignCommand { get; private set; }

        public SignaturesGridViewModel Signatures
        {
            get
            {
                return signatures;
            }
            set
            {
                // Compared by reference, unlike the other setters that use Equals, so any new grid
                // instance raises the notification.
                if(ReferenceEquals(value, signatures)) return;
                signatures = value;
                Notify(() => Signatures);
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                if(value == title) return;
                title = value;
                Notify(() => Title);
            }
        }

        /// <summary>
        /// A non-null certificate that fails the boolean check under the current flags is dropped
        /// to null. In every case a new CertificateInfo replaces the old one, and when its
        /// certificate is null CanSign returns false.
        /// </summary>
        public void SetSignCertificate(X509Certificate2 certificate)
        {
            if(certificate.IsNotNull() && !certificateVerifier.IsVerified(certificate, GetVerifyFlags())) certificate = null;
            CertificateInfo = new CertificateInfoViewModel(certificate, true, Headers.SignCertificate);
        }

        private bool CanSign()
        {
            return CertificateInfo != null && CertificateInfo.Certificate != null;
        }

        /// <summary>
        /// Example: a document with VerifyCertificate true gives All, while false, a null
        /// DocumentInfo or a null document gives NoChecks.
        /// </summary>
        private CertificateVerifyFlags GetVerifyFlags()
        {
            if(DocumentInfo.IsNotNull() && DocumentInfo.GetDocument().IsNotNull())
            {
                return DocumentInfo.GetDocument().VerifyCertificate ? CertificateVerifyFlags.All : CertificateVerifyFlags.NoChecks;
            }
            return CertificateVerifyFlags.NoChecks;
        }

        private void InitCommands()
        {
            SelectCertificateCommand = new Command(x => SelectCertificate());
            // CanSign is paired with the sign action; it returns false while no certificate is
            // held.
            SignCommand = new Command(x => CanSign(), x => VerifyCertificateAndGrantAccess());
            CancelCommand = new Command(x => operationAccessor.DenyAccess());
        }

        private void SelectCertificate()
        {
            X509Certificate2 certificate = dialogCertificateSelector.SelectCertificate(true, GetVerifyFlags());
            // A null result from the dialog leaves the current certificate in place instead of
            // clearing it.
            if(certificate == null) return;
            SetSignCertificate(certificate);
        }

        /// <summary>
        /// Runs the throwing check at sign time with freshly computed flags. Only
        /// InvalidOperationException is caught and shown in an error box with its message; any
        /// other exception propagates to the command's caller.
        /// </summary>
        private bool VerifyCertificate()
        {
            try
            {
                certificateVerifier.Verify(CertificateInfo.Certificate, GetVerifyFlags());
            }
            catch(InvalidOperationException exception)
            {
                MessageBox.Show(exception.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        private void VerifyCertificateAndGrantAccess()
        {
            // On failed verification neither GrantAccess nor DenyAccess is called.
            if(!VerifyCertificate()) return;
            operationAccessor.GrantAccess();
        }
    }
}
