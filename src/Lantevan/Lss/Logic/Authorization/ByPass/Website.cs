/*
 * The site from which a request for an operation comes.
 */
namespace Lantevan.Lss.Logic.Authorization.ByPass
{
  public class Website
  {
    public string Host { get; set; }
  }
}
