/*
 * Argument checks for the dialogs' constructors and initializers.
 */
using System;

namespace Lantevan.Lss.Common.Extensions
{
  public static class ObjectExtensions
  {
    public static void AssertNotNull(this object value, string name)
    {
      if (value == null)
      {
        throw new ArgumentNullException(name);
      }
    }
  }
}
