namespace ExprParser_implementation______
{
	public class MatchChecker
{
  public MatchContext Context;
  public string source;
  public void EnsureSource()
  {
    if (string.IsNullOrEmpty(this.source))
      this.source = "";
  }

  public bool CharMatches(int index)
  {
    // The index is one-based in the pattern; the source index subtracts two, so with Offset 5
    // and index 1 it reads source[4] against Pattern.str[0].
    return this.source[this.Context.Offset + index - 1 - 1] == this.Context.Pattern.str[index - 1];
  }

  public MatchChecker()
  {
    this.EnsureSource();
  }
}
}
