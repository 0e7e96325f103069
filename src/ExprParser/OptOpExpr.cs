using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using ExprParser_implementation______;

namespace ExprParser
{
	/// <summary>
	/// An operator over operands of any type: Positive are added or multiplied, Negative
	/// subtracted or divided by. The rules are checked when it is calculated.
	/// </summary>
	public abstract class OptOpExpr : OptOExprBase
	{
		public OptExprBase[] Positive, Negative;

		public OptOpExpr(OptExprBase[] Positive, OptExprBase[] Negative)
		{
			this.Positive = Positive;
			this.Negative = Negative;
		}

		public abstract void Calc();

		public override IEnumerable<Action> GetCalc() => Positive.Concat(Negative).Select(p => JoinSteps(p.GetCalc())).Append(Calc);

		public override IOptExpr Optimize() => OptimizeChildren();

		protected IEnumerable<OptExprBase> Strings() => Positive.Concat(Negative).Where(p => p.GetRes() is string);

	}

	/// <summary>
	/// With a string operand the added terms are joined as strings; otherwise numbers, null
	/// as 0.
	/// </summary>
	public sealed class OptPlusExpr : OptOpExpr
	{
		public OptPlusExpr(OptExprBase[] Positive, OptExprBase[] Negative) : base(Positive, Negative)
		{
		}

		public override void Calc()
		{
			if (!Strings().Any())
				res = Positive.Sum(p => ObjToNumUnsafe(p.GetRes())) - Negative.Sum(p => ObjToNumUnsafe(p.GetRes()));
			else if (Negative.Length > 0)
				throw new CannotSubStringExprException(this);
			else
				res = string.Concat(Positive.Select(p => ObjToStr(p.GetRes())));
		}

		public override OptExprBase MapChildren(Func<OptExprBase, OptExprBase> f) => new OptPlusExpr(Positive.Select(f).ToArray(), Negative.Select(f).ToArray());

		public override void Save(BinaryWriter bw) => SaveOp(bw, ArithOp.plus, Positive, Negative);
	}

	/// <summary>
	/// With a string operand the string is repeated by the product of the other factors, rounded
	/// as CutStr rounds its bounds; otherwise the product of the factors divided by the divisors.
	/// </summary>
	public sealed class OptMltExpr : OptOpExpr
	{
		public OptMltExpr(OptExprBase[] Positive, OptExprBase[] Negative) : base(Positive, Negative)
		{
		}

		public override void Calc()
		{
			var strings = Strings().ToList();
			var product = Positive.Where(p => !(p.GetRes() is string)).Aggregate(1.0, (a, p) => a * ObjToNumUnsafe(p.GetRes()));
			if (strings.Count == 0)
			{
				res = Negative.Aggregate(product, (a, p) => a / ObjToNumUnsafe(p.GetRes()));
				return;
			}
			if (Negative.Length > 0) throw new CannotDivStringExprException(this);
			if (strings.Count > 1) throw new CannotMltALotStringsException(this);
			if (double.IsNaN(product) || double.IsInfinity(product)) throw new CannotConvertToIntException(this, product);
			var count = new BigInteger(product + 0.5);
			var s = (string)strings[0].GetRes();
			if (count < 0) throw new CanNotMltNegStringException(this, count);
			if (count * s.Length > int.MaxValue) throw new TooBigStringException(this, count * s.Length);
			res = s.Length == 0 ? "" : string.Concat(Enumerable.Repeat(s, (int)count));
		}

		public override OptExprBase MapChildren(Func<OptExprBase, OptExprBase> f) => new OptMltExpr(Positive.Select(f).ToArray(), Negative.Select(f).ToArray());

		public override void Save(BinaryWriter bw) => SaveOp(bw, ArithOp.mlt, Positive, Negative);
	}

	/// <summary>
	/// Numbers raised from left to right; a string operand can not be raised.
	/// </summary>
	public sealed class OptPowExpr : OptNExprBase
	{
		public OptExprBase[] Positive;

		public OptPowExpr(OptExprBase[] Positive)
		{
			this.Positive = Positive;
		}

		public void Calc()
		{
			if (Positive.Any(p => p.GetRes() is string)) throw new CannotPowStringException(this);
			res = Positive.Skip(1).Aggregate(ObjToNumUnsafe(Positive[0].GetRes()), (a, p) => Math.Pow(a, ObjToNumUnsafe(p.GetRes())));
		}

		public override IEnumerable<Action> GetCalc() => Positive.Select(p => JoinSteps(p.GetCalc())).Append(Calc);

		public override IOptExpr Optimize() => OptimizeChildren();

		public override OptExprBase MapChildren(Func<OptExprBase, OptExprBase> f) => new OptPowExpr(Positive.Select(f).ToArray());

		public override void Save(BinaryWriter bw) => SaveOp(bw, ArithOp.pow, Positive);
	}
}
