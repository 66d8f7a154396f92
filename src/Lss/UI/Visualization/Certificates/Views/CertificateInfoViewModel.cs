/*
 * Turns an X509 certificate into display strings for a certificate panel: owner name, validity
 * period, issuer and issue date, plus an optional validity flag. The constructors chain, so every
 * instance gets the show-certificate command, and the richest constructor also fills the fields
 * from the certificate. With a null certificate the fields stay at their defaults and Certificate
 * stays null, which callers can test to see whether a certificate is present. Design-time data
 * fills the same properties with sample values.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using Lantevan.Lss.Common.Extensions;
using Lss.UI.Common.Mvvm;
using Lss.UI.Common.Utils;

namespace Lss.UI.Visualization.Certificates.Views
{
    /// <summary>
    /// Модель для отображения информации о сертификате
    /// </summary>
    public sealed class CertificateInfoViewModel : ViewModelWithDesignData
    {
        private string header;
        private bool isCertValid;
        private string issueInfo;
        private string name;
        private bool showCertValid;
        private string validFromTo;

        public CertificateInfoViewModel()
        {
            // Every constructor reaches this one, so ShowCertificateCommand is never null.
            ShowCertificateCommand = new Command(ExecuteShowCertificate);
        }

        public CertificateInfoViewModel(string header)
            : this()
        {
            // Assigned to the field directly, so no change notification is raised during
            // construction.
            this.header = header;
        }

        public CertificateInfoViewModel(X509Certificate2 certificate, bool showCertValid, string header = "")
            : this(header)
        {
            // Runs after the chained constructor has already stored the header.
            InitCertInfo(certificate, showCertValid);
        }

        /// <summary>
        /// Set only by InitCertInfo; stays null when no certificate was supplied.
        /// </summary>
        public X509Certificate2 Certificate { get; private set; }

        public string Header
        {
            get { return header; }
            set
            {
                if (value == header) return;
                header = value;
                Notify(() => Header);
                // ShowHeader is derived from Header, so it is re-announced too.
                Notify(() => ShowHeader);
            }
        }

        /// <summary>
        /// Показывает действителен ли сертификат
        /// </summary>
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

        public string IssueInfo
        {
            get { return issueInfo; }
            set
            {
                if (value == issueInfo) return;
                issueInfo = value;
                Notify(() => IssueInfo);
            }
        }

        /// <summary>
        /// Выводит имя владельца сертификата
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (name == value) return;
                name = value;
                Notify(() => Name);
            }
        }

        public bool ShowCertValid
        {
            get { return showCertValid; }
            set
            {
                if (value == showCertValid) return;
                showCertValid = value;
                Notify(() => ShowCertValid);
            }
        }

        public Command ShowCertificateCommand { get; private set; }

        public bool ShowHeader
        {
            // False for a null or empty header, for example the default header of the certificate
            // constructor.
            get { return !string.IsNullOrEmpty(Header); }
        }

        /// <summary>
        /// Выводит дату когда он выдан и когда заканчивает действие
        /// </summary>
        public string ValidFromTo
        {
            get { return validFromTo; }
            set
            {
                if (value == validFromTo) return;
                validFromTo = value;
                Notify(() => ValidFromTo);
            }
        }

        protected override void FillDesignTimeData()
        {
            Header = Headers.SignCertificate;
            Name = "Petr Semenov";
            ValidFromTo = ComposeValidFromTo(DateTime.Parse("2013-05-06"), DateTime.Parse("2015-05-06"));
            IssueInfo = ComposeIssuedInfo("lantevan-CA", DateTime.Parse("2013-05-06"));
            ShowCertValid = true;
            IsCertValid = true;
        }

        /// <summary>
        /// Formats the period as "Действителен с {from} по {to}", passing each date through
        /// ToShortUserInterfaceDate.
        /// </summary>
        private static string ComposeValidFromTo(DateTime validFrom, DateTime validTo)
        {
            return string.Format("Действителен с {0} по {1}", validFrom.ToShortUserInterfaceDate(), validTo.ToShortUserInterfaceDate());
        }

        private string ComposeIssuedInfo(string issuerCommonName, DateTime issueDate)
        {
            // The date comes first and the issuer name second, e.g. "Выдан {date} в lantevan-CA"
            // for the design-time data.
            return string.Format("Выдан {0} в {1}", issueDate.ToShortUserInterfaceDate(), issuerCommonName);
        }

        private void ExecuteShowCertificate(object obj)
        {
            // Does nothing without a certificate; the parameter is cast to Window before Display,
            // so a parameter of another type throws.
            if (Certificate == null)
            {
                return;
            }
            Certificate.Display((Window)obj);
        }

        private void InitCertInfo(X509Certificate2 certificate, bool showCertValid)
        {
            // A null certificate leaves every field at its default, including ShowCertValid and
            // IsCertValid as false.
            if (certificate == null)
            {
                return;
            }
            Certificate = certificate;
            // Joins the subject's CN, G and SN attributes in that order, separated by single
            // spaces.
            Name = string.Format("{0} {1} {2}",
                                 certificate.GetSubjectAttribute("CN"),
                                 certificate.GetSubjectAttribute("G"),
                                 certificate.GetSubjectAttribute("SN"));
            ValidFromTo = ComposeValidFromTo(certificate.NotBefore, certificate.NotAfter);
            // The certificate's NotBefore date is shown as the issue date.
            IssueInfo = ComposeIssuedInfo(certificate.GetIssuerCommonName(), certificate.NotBefore);
            ShowCertValid = showCertValid;
            // IsCertValid is computed only when validity is to be shown; otherwise it keeps its
            // current value, false for a new instance.
            if (showCertValid)
            {
                IsCertValid = certificate.IsValid();
            }
        }
    }
}
