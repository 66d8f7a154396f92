/*
 * Base class for the app's windows. It sets a default font size of 13 and turns the embedded icon
 * resource into a WPF window icon.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Lantevan.Lss.UI.Properties;

namespace Lantevan.Lss.UI.Common.Controls
{
  public class BaseWindow : Window
  {
    private const int DefaultFontSize = 13;

    public BaseWindow()
    {
      FontSize = DefaultFontSize;
      Icon = ToBitmapFrame(Properties.Resources.LocalSignService);
    }

    private static BitmapFrame ToBitmapFrame(System.Drawing.Icon icon)
    {
      var memStream = new MemoryStream();
      icon.Save(memStream);
      // Rewind after Save so that BitmapFrame.Create decodes from the start of the stream, not
      // from its end.
      memStream.Position = 0;
      return BitmapFrame.Create(memStream);
    }
  }
}
