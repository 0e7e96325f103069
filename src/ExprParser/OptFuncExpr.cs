/*
 * Abstract bases for built-in functions, one for number results and one for string results, with
 * the same parameter handling. Their steps run each parameter's steps in order, and these bases
 * add no step of their own. Optimize folds a call whose parameters are all literals into a
 * literal, and MapChildren keeps the same object unless a parameter changes. Save and the loading
 * constructor agree on a parameter count followed by each parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ExprParser
{
	/// <summary>
	/// A built-in function with a number result; par are its parameters.
	/// </summary>
	public abstract class OptNFuncExpr : OptNExprBase, IOptFuncExpr
	{
		public string name;
		public OptExprBase[] par;

		public abstract Type[] GetTps();

		public abstract void CheckParams();

		/// <summary>
		/// Checks the count, then each parameter's result type against GetTps; an object-typed
		/// parameter passes for any expected type.
		/// </summary>
		public void CheckParamsBase() => CheckFuncParams(this, name, par, GetTps());

		public override IEnumerable<Action> GetCalc() => par.Select(p => JoinSteps(p.GetCalc()));

		public override IOptExpr Optimize() => OptimizeChildren();

		public override OptExprBase MapChildren(Func<OptExprBase, OptExprBase> f) => MapParams(this, par, f);

		public abstract IOptFuncExpr Copy(OptExprBase[] par);

		/// <summary>
		/// Writes the parameter count, then each parameter.
		/// </summary>
		public override void Save(BinaryWriter bw) => SaveAll(bw, par);

		/// <summary>
		/// Reads the layout SaveAll writes: the count, then each parameter through
		/// OptExprBase.Load.
		/// </summary>
		public OptNFuncExpr(BinaryReader br, string name, double[] nvn, string[] svn, object[] ovn)
		{
			this.name = name;
			par = LoadAll(br, nvn, svn, ovn);
		}

		protected internal OptNFuncExpr()
		{
		}
	}

	/// <summary>
	/// A built-in function with a string result; par are its parameters.
	/// </summary>
	public abstract class OptSFuncExpr : OptSExprBase, IOptFuncExpr
	{
		public string name;
		public OptExprBase[] par;

		public abstract Type[] GetTps();

		public abstract void CheckParams();

		public void CheckParamsBase() => CheckFuncParams(this, name, par, GetTps());

		public override IEnumerable<Action> GetCalc() => par.Select(p => JoinSteps(p.GetCalc()));

		public override IOptExpr Optimize() => OptimizeChildren();

		public override OptExprBase MapChildren(Func<OptExprBase, OptExprBase> f) => MapParams(this, par, f);

		public abstract IOptFuncExpr Copy(OptExprBase[] par);

		public override void Save(BinaryWriter bw) => SaveAll(bw, par);

		public OptSFuncExpr(BinaryReader br, string name, double[] nvn, string[] svn, object[] ovn)
		{
			this.name = name;
			par = LoadAll(br, nvn, svn, ovn);
		}

		protected internal OptSFuncExpr()
		{
		}
	}
}
