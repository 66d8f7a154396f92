/*
 * Answers the operation that a dialog asks the user about: it is allowed or refused.
 */
namespace Lantevan.Lss.Logic
{
  public interface IOperationAccessor
  {
    void DenyAccess();

    void GrantAccess();
  }
}
