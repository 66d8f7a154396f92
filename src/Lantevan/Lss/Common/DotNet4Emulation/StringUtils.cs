/*
 * String checks under the names that the code written for older frameworks calls.
 */
namespace Lantevan.Lss.Common.DotNet4Emulation
{
  public static class StringUtils
  {
    public static bool IsNullOrWhiteSpace(string value)
    {
      return string.IsNullOrWhiteSpace(value);
    }
  }
}
