/*
 * The document that an operation works on, as the dialogs describe it.
 */
namespace Lantevan.Lss.Logic.Documents
{
  public class Document
  {
    public string Description { get; set; }

    public string Name { get; set; }

    /// <summary>
    /// Whether the certificates used on this document are checked in full.
    /// </summary>
    public bool VerifyCertificate { get; set; }
  }
}
