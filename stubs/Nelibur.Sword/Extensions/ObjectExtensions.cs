/*
 * Stands in for the Nelibur.Sword package, which the package registry here does not serve: the
 * null checks and the wrapping into Option that the dialogs call on any object.
 */
using Nelibur.Sword.DataStructures;

namespace Nelibur.Sword.Extensions
{
  public static class ObjectExtensions
  {
    public static bool IsNotNull(this object value)
    {
      return value != null;
    }

    /// <summary>
    /// Null gives an empty option.
    /// </summary>
    public static Option<T> ToOption<T>(this T value)
    {
      return value == null ? new Option<T>() : new Option<T>(value);
    }
  }
}
