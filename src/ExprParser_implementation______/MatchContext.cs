/*
 * Holds a pattern and the offset at which it is compared against a source.
 */
namespace ExprParser_implementation______
{
	public class MatchContext
{
  public StringBox Pattern;
  public int Offset;
  public void Init()
  {
  }

  public MatchContext()
  {
    this.Init();
  }
}
}
