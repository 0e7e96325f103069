using System;
using System.Collections.Generic;
using System.Linq;
using ExprParser;

namespace ExprParser_implementation______
{
	/// <summary>
	/// The parsing steps of Expr.FromString; positions are 1-based and ranges inclusive.
	/// </summary>
	public static class ExprParser_implementation______
	{
		const string Openers = "\"([";
		const string Closers = "\")]";

		/// <summary>
		/// The position of the next ch at or after from, stepping over nested (...), "..." and
		/// [...]; inside a string only its closing quote counts.
		/// </summary>
		public static int FindNext(string text, int from, char ch)
		{
			for (int i = from; i <= text.Length; i++)
			{
				if (text[i - 1] == ch) return i;
				var k = ch == '"' ? -1 : Openers.IndexOf(text[i - 1]);
				if (k >= 0) i = FindNext(text, i + 1, Closers[k]);
			}
			throw new CorrespondingCharNotFoundException(text, from, ch);
		}

		/// <summary>
		/// The texts of first..last between the top-level matches of sep.
		/// </summary>
		public static string[] SplitTopLevel(string text, int first, int last, string sep)
		{
			var parts = new List<string>();
			var checker = new MatchChecker { source = text, Context = new MatchContext { Pattern = new StringBox(sep) } };
			int start = first;
			for (int i = first; i <= last; i++)
			{
				var k = Openers.IndexOf(text[i - 1]);
				checker.Context.Offset = i;
				if (k >= 0) i = FindNext(text, i + 1, Closers[k]);
				else if (i + sep.Length - 1 <= last && Enumerable.Range(1, sep.Length).All(checker.CharMatches))
				{
					parts.Add(text.Substring(start - 1, i - start));
					start = i + sep.Length;
					i = start - 1;
				}
			}
			parts.Add(text.Substring(start - 1, last - start + 1));
			return parts.ToArray();
		}

		/// <summary>
		/// A cut of the operand first..open-1 by the bracket that opens at open and closes at last.
		/// </summary>
		static Expr GetCut(string text, int first, int open, int last)
		{
			var bounds = SplitTopLevel(text, open + 1, last - 1, "..");
			if (bounds.Length != 2) throw new InvalidUseOfStrCut(text, open, last);
			return new FuncExpr("CutStr", new[] { text.Substring(first - 1, open - first), bounds[0], bounds[1] });
		}

		/// <summary>
		/// One operand: a parenthesised expression, a string or number literal, a function call, a
		/// variable, or a cut of a string, parenthesised expression or variable.
		/// </summary>
		public static Expr GetSimpleExpr(string text, ExprCoord c)
		{
			int first = c.FirstIndex, last = c.LastIndex;
			if (first > last) throw new EmptyExprException(text, first);
			var k = Openers.IndexOf(text[first - 1]);
			if (k == 0 || k == 1)
			{
				var close = FindNext(text, first + 1, Closers[k]);
				if (close == last) return k == 1 ? Expr.FromString(text, first + 1, last - 1) : new SLiteralExpr(text.Substring(first, last - first - 1));
				if (close < last && text[close] == '[' && FindNext(text, close + 2, ']') == last) return GetCut(text, first, close + 1, last);
				throw new ExtraCharsException(text, close + 1);
			}
			var s = text.Substring(first - 1, last - first + 1);
			double d = 0;
			if (PABCSystem_implementation______.PABCSystem_implementation______.IsDigit(s[0]) && PABCSystem.PABCSystem.TryStrToFloat(s, ref d)) return new NLiteralExpr(d);
			var i = first;
			while (i <= last && (PABCSystem_implementation______.PABCSystem_implementation______.IsLetter(text[i - 1]) || PABCSystem_implementation______.PABCSystem_implementation______.IsDigit(text[i - 1]) || text[i - 1] == '_'))
				i++;
			if (i == first) throw new CanNotParseException(text, first, last);
			if (i > last) return new VarExpr(s);
			if (text[i - 1] == '(' && FindNext(text, i + 1, ')') == last)
				return new FuncExpr(text.Substring(first - 1, i - first), SplitTopLevel(text, i + 1, last - 1, ","));
			if (text[i - 1] == '[')
			{
				if (FindNext(text, i + 1, ']') != last) throw new InvalidVarException(text, first, last);
				return GetCut(text, first, i, last);
			}
			throw new CanNotParseException(text, first, last);
		}

		/// <summary>
		/// Joins each run of operands whose operators are pos or neg into one node made by make;
		/// operands after neg go to Negative.
		/// </summary>
		static List<Tuple<ArithOp, Expr>> JoinRuns(List<Tuple<ArithOp, Expr>> ops, ArithOp pos, ArithOp neg, Func<ComplexExpr> make)
		{
			var runs = new List<List<Tuple<ArithOp, Expr>>>();
			foreach (var op in ops)
				if (runs.Count > 0 && (op.Item1 == pos || op.Item1 == neg)) runs.Last().Add(op);
				else runs.Add(new List<Tuple<ArithOp, Expr>> { op });
			return runs.ConvertAll(run =>
			{
				if (run.Count == 1) return run[0];
				var e = make();
				e.Positive.Add(run[0].Item2);
				foreach (var op in run.Skip(1)) (op.Item1 == neg ? e.Negative : e.Positive).Add(op.Item2);
				return Tuple.Create(run[0].Item1, (Expr)e);
			});
		}

		/// <summary>
		/// Builds the operands at coords in precedence order: ^, then * and /, then + and -.
		/// </summary>
		public static Expr ParseOrderedOps(string text, List<ExprCoord> coords)
		{
			var ops = coords.ConvertAll(new SimpleExprBuilder(text).BuildSimpleExpr);
			// Only the first operand has ArithOp.none, and it always opens a run, so none never
			// puts a power into Negative.
			ops = JoinRuns(ops, ArithOp.pow, ArithOp.none, () => new PowExpr());
			ops = JoinRuns(ops, ArithOp.mlt, ArithOp.divide, () => new MltExpr());
			if (ops.Count == 1 && ops[0].Item1 != ArithOp.minus) return ops[0].Item2;
			var res = new PlusExpr();
			foreach (var op in ops) (op.Item1 == ArithOp.minus ? res.Negative : res.Positive).Add(op.Item2);
			return res;
		}
	}
}
