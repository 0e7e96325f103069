namespace ExprParser_implementation______
{
	public class MatchChecker
{
  public MatchContext Context;
  public string self_copy;
  public void EnsureSource()
  {
    if (string.IsNullOrEmpty(this.self_copy))
      this.self_copy = "";
  }

  public bool CharMatches(int a)
  {
    int b = a;
    // Index a is one-based in the pattern; the source index subtracts two, so with Offset 5 and a
    // 1 it reads self_copy[4] against Pattern.str[0].
    return (int) (this.self_copy[this.Context.Offset + b - 1 - 1]) == (int) (this.Context.Pattern.str[b - 1]);
  }

  public MatchChecker()
  {
    this.EnsureSource();
  }
}
}
