using System.Collections.Generic;

namespace ExprParser
{
	/// <summary>
	/// A part of the source text, made of one range (SimpleExprContextArea) or of several
	/// (ComplexExprContextArea).
	/// </summary>
	public abstract class ExprContextArea
	{
		public string debug_name = "";

		public abstract IList<ExprContextArea> GetSubAreas();
	}
}
