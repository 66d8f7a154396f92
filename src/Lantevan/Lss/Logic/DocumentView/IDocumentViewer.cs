/*
 * Opens a document for the user to read.
 */
using Lantevan.Lss.Logic.Documents;

namespace Lantevan.Lss.Logic.DocumentView
{
  public interface IDocumentViewer
  {
    void Display(Document document);
  }
}
