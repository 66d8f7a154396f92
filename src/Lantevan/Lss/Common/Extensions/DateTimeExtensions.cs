/*
 * The date forms the dialogs show, fixed whatever the culture of the machine.
 */
using System;
using System.Globalization;

namespace Lantevan.Lss.Common.Extensions
{
  public static class DateTimeExtensions
  {
    public static string ToLongUserInterfaceDate(this DateTime dateTime)
    {
      return dateTime.ToString("dd.MM.yy HH:mm", CultureInfo.InvariantCulture);
    }

    public static string ToShortUserInterfaceDate(this DateTime dateTime)
    {
      return dateTime.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
    }
  }
}
