/*
 * Wraps one string in a class, so holders of the same instance, such as MatchContext through
 * Pattern, see the same text.
 */
namespace ExprParser_implementation______
{
	public class StringBox
{
  public string str;
  public void EnsureStr()
  {
    if (string.IsNullOrEmpty(this.str))
      this.str = "";
  }

  public StringBox(string _str)
  {
    this.EnsureStr();
    this.str = _str;
  }
  
  protected internal StringBox()
  {
    this.EnsureStr();
  }
}
}
