/*
 * Binding converter that turns true into the Valid.png image and false into NotValid.png. Both
 * load through pack URIs from this assembly's Resources/Images folder. Only one-way use is
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Lantevan.Lss.UI.Common.Converters
{
  public sealed class BooleanToValidationImageConverter : IValueConverter
  {
    private const string PathToImagesFolder = "/Resources/Images/";
    /// <summary>
    /// Read once when the type loads and reused by every conversion.
    /// </summary>
    private static readonly string AssemblyName = typeof(BooleanToValidationImageConverter).Assembly.GetName().Name;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null or non-bool value throws on this unboxing cast.
      bool boolean = (bool) value;
      Uri path = boolean ? GetUri("Valid.png") : GetUri("NotValid.png");

      var bitmapImage = new BitmapImage();
      // BeginInit and EndInit must bracket setting UriSource; a new image is built on each call.
      bitmapImage.BeginInit();
      bitmapImage.UriSource = path;
      bitmapImage.EndInit();

      return bitmapImage;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }

    private static Uri GetUri(string imageName)
    {
      var image = string.Format("pack://application:,,,/{0};component{1}{2}", AssemblyName, PathToImagesFolder,
                                imageName);
      return new Uri(image, UriKind.Absolute);
    }
  }
}
