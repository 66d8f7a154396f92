/*
 * Holds one signature row for binding: the certificate, a display name, validity flags and a
 * command that displays the certificate. Each setter returns early when the value is unchanged and
 * otherwise raises change notifications, including for derived properties such as SignStatus. Rows
 * can nest through CoSignatures, which starts as an empty list.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Lss.UI.Common.Mvvm;
using Lss.UI.Common.Utils;

namespace Lantevan.Lss.UI.Visualization.Signing.Views
{
    public sealed class SignatureRowViewModel : ViewModelBase
    {
        /// <summary>
        /// Texts returned by SignStatus: the first when the signature is invalid, the second when
        /// it is valid.
        /// </summary>
        private const string NotValidStatus = "Не действительна";
        private const string ValidStatus = "Действительна";

        private string certCommonName;
        private X509Certificate2 certificate;
        private bool isCertValid;
        private bool isSignValid;
        private Command showCertificate;

        public SignatureRowViewModel()
        {
            showCertificate = new Command(ExecuteShowCertificate);
            CoSignatures = new List<SignatureRowViewModel>();
        }

        public string CertCommonName
        {
            get { return certCommonName; }
            set
            {
                if (value == certCommonName) return;
                certCommonName = value;
                Notify(() => CertCommonName);
            }
        }

        public X509Certificate2 Certificate
        {
            get { return certificate; }
            set
            {
                // Also raises a change for CertCommonName, although that property reads its own
                // field and nothing here changes it.
                if (Equals(value, certificate)) return;
                certificate = value;
                Notify(() => Certificate);
                Notify(() => CertCommonName);
            }
        }

        public bool HasCoSignatures
        {
            // True once CoSignatures holds at least one row; adding rows to the list raises no
            // change notification for this property.
            get { return CoSignatures.Count > 0; }
        }

        public bool IsCertValid
        {
            get { return isCertValid; }
            set
            {
                if (value == isCertValid) return;
                isCertValid = value;
                Notify(() => IsCertValid);
            }
        }

        public bool IsSignValid
        {
            get { return isSignValid; }
            set
            {
                if (value == isSignValid) return;
                isSignValid = value;
                Notify(() => IsSignValid);
                // SignStatus is derived from IsSignValid, so it is re-announced here.
                Notify(() => SignStatus);
            }
        }

        public Command ShowCertificate
        {
            get { return showCertificate; }
            set
            {
                if (value == showCertificate) return;
                showCertificate = value;
                Notify(() => ShowCertificate);
            }
        }

        public string SignStatus
        {
            get { return IsSignValid ? ValidStatus : NotValidStatus; }
        }

        public List<SignatureRowViewModel> CoSignatures { get; set; }

        private void ExecuteShowCertificate(object window)
        {
            // Does nothing without a certificate; otherwise the command parameter is cast to
            // Window before Display, so a parameter of any other type throws InvalidCastException.
            if (Certificate == null)
            {
                return;
            }

            Certificate.Display((Window)window);
        }
    }
}
