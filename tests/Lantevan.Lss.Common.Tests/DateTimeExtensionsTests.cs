/*
 * The date forms that the dialogs show.
 */
using System;
using Lantevan.Lss.Common.Extensions;
using Xunit;

namespace Lantevan.Lss.Common.Tests
{
  public class DateTimeExtensionsTests
  {
    [Fact]
    public void UserInterfaceDates_HaveTheShortAndTheLongForm()
    {
      // Day 26 and month 5 differ, so swapped fields would show, and month 5 checks the zero
      // padding.
      var dateTime = new DateTime(2014, 5, 26, 11, 30, 45);

      Assert.Equal("26.05.2014", dateTime.ToShortUserInterfaceDate());
      // The long form keeps two year digits and drops the seconds: 2014 becomes 14, and the 45
      // seconds vanish.
      Assert.Equal("26.05.14 11:30", dateTime.ToLongUserInterfaceDate());
    }
  }
}
