/*
 * Shows a document's name and description and opens the document through an IDocumentViewer on
 * command. SetDocument loads the data; until it is called the open command does nothing. Errors
 * from the viewer are caught and shown in an error message box instead of propagating.
 */
using System;
using System.Windows;
using Lantevan.Lss.Logic.Documents;
using Lantevan.Lss.Logic.DocumentView;
using Lss.UI.Common.Mvvm;

namespace Lss.UI.Visualization.Documents.Views
{
    public sealed class DocumentInfoViewModel : ViewModelWithDesignData
    {
        /// <summary>
        /// Shown in place of a null or empty document name.
        /// </summary>
        private const string UnknownDocumentName = "Неизвестный документ";
        private readonly IDocumentViewer documentViewer;
        private string description;
        private Document document;
        private string name;
        private Command openDocumentCommand;

        public DocumentInfoViewModel()
        {
            // The command parameter is ignored.
            openDocumentCommand = new Command(x => ExecuteOpenDocument());
        }

        /// <summary>
        /// The parameterless constructor leaves documentViewer null, so this is the constructor to
        /// use when documents are to be opened.
        /// </summary>
        public DocumentInfoViewModel(IDocumentViewer documentViewer)
            : this()
        {
            this.documentViewer = documentViewer;
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (value == description) return;
                description = value;
                Notify(() => Description);
            }
        }

        public string Name
        {
            get { return name; }
            set
            {
                if (value == name) return;
                name = value;
                Notify(() => Name);
            }
        }

        public Command OpenDocumentCommand
        {
            get { return openDocumentCommand; }
            set
            {
                if (value == openDocumentCommand) return;
                openDocumentCommand = value;
                Notify(() => OpenDocumentCommand);
            }
        }

        public Document GetDocument()
        {
            return document;
        }

        public void SetDocument(Document document)
        {
            // FillFields reads the document's members, so the argument must not be null.
            this.document = document;
            FillFields();
        }

        protected override void FillDesignTimeData()
        {
            Name = "%Имя документа%";
            Description = "%Информация о документе%";
        }

        private void DisplaySafely()
        {
            try
            {
                // Any exception from the viewer is reported by its message text and not rethrown.
                documentViewer.Display(document);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ExecuteOpenDocument()
        {
            // Nothing happens until SetDocument has supplied a document.
            if (document == null)
            {
                return;
            }
            DisplaySafely();
        }

        private void FillFields()
        {
            Name = GetNameToDisplay(document.Name);
            Description = document.Description;
        }

        private string GetNameToDisplay(string name)
        {
            // A null or empty name yields UnknownDocumentName; any other name is returned
            // unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            return UnknownDocumentName;
        }
    }
}
