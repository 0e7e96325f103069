using System;
using System.Collections.Generic;

namespace ExprParser
{
	/// <summary>
	/// A compiled expression with its variables: the values that its variable nodes read, by
	/// kind, and their names at the same indices.
	/// </summary>
	public abstract class OptExprWrapper
	{
		public double[] NumVars = new double[0];
		public string[] StrVars = new string[0];
		public object[] ObjVars = new object[0];
		public string[] NumVarNames = new string[0];
		public string[] StrVarNames = new string[0];
		public string[] ObjVarNames = new string[0];

		/// <summary>
		/// All the calculation steps of Main in one.
		/// </summary>
		public Action MainCalc;

		public abstract OptExprBase GetMain();

		public abstract void SetMain(OptExprBase Main);

		public abstract object Calc(Dictionary<string, double> n_vars, Dictionary<string, string> s_vars);

		/// <summary>
		/// Fills each variable by name (missing: 0, "" or null; an object variable takes the
		/// number if there is one, else the string), then runs the calculation.
		/// </summary>
		public void StartCalc(Dictionary<string, double> n_vars, Dictionary<string, string> s_vars)
		{
			for (int i = 0; i < NumVars.Length; i++)
				NumVars[i] = n_vars.TryGetValue(NumVarNames[i], out var d) ? d : 0;
			for (int i = 0; i < StrVars.Length; i++)
				StrVars[i] = s_vars.TryGetValue(StrVarNames[i], out var s) ? s : "";
			for (int i = 0; i < ObjVars.Length; i++)
				ObjVars[i] = n_vars.TryGetValue(ObjVarNames[i], out var d) ? d : s_vars.TryGetValue(ObjVarNames[i], out var s) ? (object)s : null;
			MainCalc();
		}

		protected void SetMainCalc(OptExprBase Main)
		{
			SetMain(Main);
			MainCalc = OptExprBase.ChangeOp(Main.GetCalc());
		}
	}
}
