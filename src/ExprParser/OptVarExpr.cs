using System;
using System.Collections.Generic;
using System.IO;
using ExprParser_implementation______;

namespace ExprParser
{
	// A variable reads its value from the wrapper's values at its index in its calculation step.

	public sealed class OptNVarExpr : OptNExprBase
	{
		public int id;
		public double[] vals;

		public OptNVarExpr(int id, double[] vals)
		{
			this.id = id;
			this.vals = vals;
		}

		public override IEnumerable<Action> GetCalc() => new Action[] { () => res = vals[id] };

		public override OptExprBase MapVars(Func<Array, int, OptExprBase> f) => f(vals, id);

		public override void Save(BinaryWriter bw) => SaveVar(bw, TypeCode.Double, id);
	}

	public sealed class OptSVarExpr : OptSExprBase
	{
		public int id;
		public string[] vals;

		public OptSVarExpr(int id, string[] vals)
		{
			this.id = id;
			this.vals = vals;
		}

		public override IEnumerable<Action> GetCalc() => new Action[] { () => res = vals[id] };

		public override OptExprBase MapVars(Func<Array, int, OptExprBase> f) => f(vals, id);

		public override void Save(BinaryWriter bw) => SaveVar(bw, TypeCode.String, id);
	}

	public sealed class OptOVarExpr : OptOExprBase
	{
		public int id;
		public object[] vals;

		public OptOVarExpr(int id, object[] vals)
		{
			this.id = id;
			this.vals = vals;
		}

		public override IEnumerable<Action> GetCalc() => new Action[] { () => res = vals[id] };

		public override OptExprBase MapVars(Func<Array, int, OptExprBase> f) => f(vals, id);

		public override void Save(BinaryWriter bw) => SaveVar(bw, TypeCode.Object, id);
	}
}
