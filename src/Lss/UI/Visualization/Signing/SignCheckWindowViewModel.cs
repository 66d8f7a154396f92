/*
 * Backs a signature-check window that pairs document information with a signature grid; its close
 * command grants access through the operation accessor.
 */
using Lss.UI.Common.Mvvm;
using Lss.UI.Visualization.Documents.Views;
using Lss.UI.Visualization.Signing.Views;
using Lantevan.Lss.Logic;

namespace Lss.UI.Visualization.Signing
{
    public sealed class SignCheckWindowViewModel : ViewModelBase
    {
        private readonly IOperationAccessor operationAccessor;
        private DocumentInfoViewModel documentInfo;
        private SignaturesGridViewModel signatures;

        public SignCheckWindowViewModel()
        {
            // Only this constructor creates the child view models; the other leaves DocumentInfo
            // and Signatures null until they are assigned.
            documentInfo = new DocumentInfoViewModel();
            signatures = new SignaturesGridViewModel();
        }

        public SignCheckWindowViewModel(IOperationAccessor operationAccessor)
        {
            // This constructor does not chain to the parameterless one, and it is the only one
            // that creates CloseCommand.
            this.operationAccessor = operationAccessor;
            InitCommands();
        }

        public Command CloseCommand { get; private set; }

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

        private void InitCommands()
        {
            // Closing calls GrantAccess, not DenyAccess.
            CloseCommand = new Command(x => operationAccessor.GrantAccess());
        }
    }
}
