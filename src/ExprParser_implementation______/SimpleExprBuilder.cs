/*
 * Holds the expression text and turns an ExprCoord into a pair: the coordinate's operator and the
 * expression GetSimpleExpr builds from that text for the coordinate.
 */
using System;

namespace ExprParser_implementation______
{
	public class SimpleExprBuilder
{
  public string text;
  public void EnsureText()
  {
    if (string.IsNullOrEmpty(this.text))
      this.text = "";
  }

  public SimpleExprBuilder(string _text)
  {
    this.EnsureText();
    this.text = _text;
  }

  public System.Tuple<ArithOp, ExprParser.Expr> BuildSimpleExpr(ExprCoord coord)
  {
    return System.Tuple.Create(coord.Op, ExprParser_implementation______.GetSimpleExpr(this.text, coord));
  }
  
  protected internal SimpleExprBuilder()
  {
    this.EnsureText();
  }
}
}
