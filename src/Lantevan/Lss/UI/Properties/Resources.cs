/*
 * Hand-written resource class: it reads the window icon embedded in this assembly from
 * Resources/LocalSignService.ico, a blank placeholder.
 */
using System.Drawing;

namespace Lantevan.Lss.UI.Properties
{
  internal static class Resources
  {
    internal static Icon LocalSignService
    {
      get
      {
        var stream = typeof(Resources).Assembly.GetManifestResourceStream("Lantevan.Lss.UI.Resources.LocalSignService.ico");
        return new Icon(stream);
      }
    }
  }
}
