/*
 * Wraps one integer in a class, so every holder of the same instance sees updates to Value.
 */
namespace ExprParser_implementation______
{
	public class IndexCounter
{
  public int Value;
  public void Init()
  {
  }

  public IndexCounter(int _i1)
  {
    this.Init();
    this.Value = _i1;
  }
  
  protected internal IndexCounter()
  {
    this.Init();
  }
}
}
