/*
 * Stands in for the Nelibur.Sword package, which the package registry here does not serve: an
 * optional value. Value is default(T) when the option is empty; it does not throw.
 */
namespace Nelibur.Sword.DataStructures
{
  public struct Option<T>
  {
    private readonly bool hasValue;
    private readonly T value;

    public Option(T value)
    {
      hasValue = true;
      this.value = value;
    }

    public bool HasNoValue
    {
      get { return !hasValue; }
    }

    public bool HasValue
    {
      get { return hasValue; }
    }

    public T Value
    {
      get { return value; }
    }
  }
}
