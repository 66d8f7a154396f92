/*
 * Feeds the signatures table: the list of signature rows, a header text chosen by whether any rows
 * exist, and a flag for hiding the panel. HasNoSigns and Header are computed from Signs on every
 * read.
 */
using System.Collections.Generic;
using Lantevan.Lss.UI.Visualization.Signing.Views;
using Lss.UI.Common.Mvvm;

namespace Lss.UI.Visualization.Signing.Views
{
    public sealed class SignaturesGridViewModel : ViewModelWithDesignData
    {
        private const string NoSignsHeader = "Данный документ не заверен ни одной электронной подписью.";
        private const string RegularHeader = "Подписи, которыми заверен данный документ:";
        private bool hideSignaturesPanel;
        private List<SignatureRowViewModel> signs;
        public bool HasNoSigns
        {
            // A null list counts the same as an empty one.
            get { return Signs == null || Signs.Count == 0; }
        }

        public string Header
        {
            // For example, with Signs null or empty the no-signatures message is returned; with
            // one or more rows the regular caption is returned.
            get { return HasNoSigns ? NoSignsHeader : RegularHeader; }
        }

        public bool HideSignaturesPanel
        {
            get { return hideSignaturesPanel; }
            set
            {
                if (value == hideSignaturesPanel)
                {
                    return;
                }
                hideSignaturesPanel = value;
                Notify(() => HideSignaturesPanel);
            }
        }

        public List<SignatureRowViewModel> Signs
        {
            get { return signs; }
            set
            {
                if (value == signs) return;
                signs = value;
                Notify(() => Signs);
                // HasNoSigns and Header are announced only when the list itself is replaced;
                // adding or removing rows in place raises none of these notifications.
                Notify(() => HasNoSigns);
                Notify(() => Header);
            }
        }

        protected override void FillDesignTimeData()
        {
            // Sample rows for the designer: all four certificates valid, two signatures valid and
            // two invalid.
            Signs = new List<SignatureRowViewModel>
            {
                new SignatureRowViewModel
                {
                    CertCommonName = "Sidorov Sidor",
                    IsCertValid = true,
                    IsSignValid = true
                },
                new SignatureRowViewModel
                {
                    CertCommonName = "Olegov Oleg",
                    IsCertValid = true,
                    IsSignValid = true
                },
                new SignatureRowViewModel
                {
                    CertCommonName = "Ivanov Ivan",
                    IsCertValid = true,
                    IsSignValid = false
                },
                new SignatureRowViewModel
                {
                    CertCommonName = "Petrov Petr",
                    IsCertValid = true,
                    IsSignValid = false
                }
            };
        }
    }
}
