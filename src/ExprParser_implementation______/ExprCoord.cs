/*
 * A value holding an operator and the first and last index of its span. Both == and != compare all
 * three fields and return as soon as one field differs.
 */
namespace ExprParser_implementation______
{
	public struct ExprCoord
  {
    public ArithOp Op;
    public int FirstIndex;
    public int LastIndex;
    public void Reset()
    {
    }

    public void Clear()
    {
    }

    public static bool operator==(ExprCoord a, ExprCoord b)
    {
      if (!(a.Op == b.Op))
        return false;
      if (a.FirstIndex != b.FirstIndex)
        return false;
      if (a.LastIndex != b.LastIndex)
        return false;
      return true;
    }

    public static bool operator!=(ExprCoord a, ExprCoord b)
    {
      if (a.Op != b.Op)
        return true;
      if (a.FirstIndex != b.FirstIndex)
        return true;
      if (a.LastIndex != b.LastIndex)
        return true;
      return false;
    }
  }
}
