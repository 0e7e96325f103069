/*
 * Records index spans, each tagged with an operator, into Coords. Counter and Coords must be
 * assigned before AddCoord, because the constructor leaves them null.
 */
namespace ExprParser_implementation______
{
using System.Collections.Generic;

public class CoordTracker
{
  public IndexCounter Counter;
  public List<ExprCoord> Coords;
  public ExprCoord curr;
  public void ResetCurrent() => curr.Reset();

  public void AddCoord(ArithOp op)
  {
    // With Counter.Value at 4, the stored span ends at 3, the counter becomes 5 and the next span
    // starts at 5.
    curr.LastIndex = Counter.Value - 1;
    // ExprCoord is a struct, so the list keeps a copy and the edits below do not change the stored
    // span.
    Coords.Add(curr);
    Counter.Value = Counter.Value + 1;
    curr.FirstIndex = Counter.Value;
    curr.Op = op;
  }

  public CoordTracker()
  {
    ResetCurrent();
  }
}
}
