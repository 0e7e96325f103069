using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExprParser_implementation______;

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

		/// <summary>
		/// The built-in functions by name, in any case.
		/// </summary>
		static readonly Dictionary<string, Func<OptExprBase[], OptExprBase>> Funcs = new Dictionary<string, Func<OptExprBase[], OptExprBase>>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Length", p => new OptFunc_Length(p) },
			{ "Num", p => new OptFunc_Num(p) },
			{ "KeyCode", p => new OptFunc_KeyCode(p) },
			{ "DeflyNum", p => new OptFunc_DeflyNum(p, null) },
			{ "Str", p => new OptFunc_Str(p) },
			{ "CutStr", p => new OptFunc_CutStr(p) },
		};

		/// <summary>
		/// Compiles a parsed tree; every variable is an object variable until Optimize.
		/// </summary>
		public static OptExprWrapper FromExpr(Expr e)
		{
			var res = new OptOExprWrapper();
			var names = new List<string>();
			var main = res.Compile(e, names);
			res.ObjVarNames = names.ToArray();
			res.SetMainCalc(res.RetypeVars(main, n => false, n => false, n => true));
			return res;
		}

		OptExprBase Compile(Expr e, List<string> names)
		{
			Func<IEnumerable<Expr>, OptExprBase[]> all = a => a.Select(x => Compile(x, names)).ToArray();
			switch (e)
			{
				case NLiteralExpr n: return new OptNLiteralExpr(n.val);
				case SLiteralExpr s: return new OptSLiteralExpr(s.val);
				case VarExpr v:
					if (!names.Contains(v.name)) names.Add(v.name);
					return new OptOVarExpr(names.IndexOf(v.name), ObjVars);
				case FuncExpr f:
					if (!Funcs.TryGetValue(f.name, out var make)) throw new UnknownFunctionNameException(f, f.name);
					return make(all(f.par));
				case PlusExpr p: return new OptPlusExpr(all(p.Positive), all(p.Negative));
				case MltExpr m: return new OptMltExpr(all(m.Positive), all(m.Negative));
				default: return new OptPowExpr(all(((PowExpr)e).Positive));
			}
		}

		/// <summary>
		/// Binds each variable of main anew by its name: a number variable when is_num, else a
		/// string variable when is_str, else an object variable when is_obj, else the null
		/// literal. The names and values are made anew to match.
		/// </summary>
		protected OptExprBase RetypeVars(OptExprBase main, Predicate<string> is_num, Predicate<string> is_str, Predicate<string> is_obj)
		{
			var names = NumVarNames.Concat(StrVarNames).Concat(ObjVarNames).ToList();
			var n_names = names.FindAll(is_num);
			var s_names = names.FindAll(n => !is_num(n) && is_str(n));
			var o_names = names.FindAll(n => !is_num(n) && !is_str(n) && is_obj(n));
			var n_vals = new double[n_names.Count];
			var s_vals = new string[s_names.Count];
			var o_vals = new object[o_names.Count];
			var res = main.MapVars((vals, id) =>
			{
				var name = vals == NumVars ? NumVarNames[id] : vals == StrVars ? StrVarNames[id] : ObjVarNames[id];
				if (n_names.Contains(name)) return new OptNVarExpr(n_names.IndexOf(name), n_vals);
				if (s_names.Contains(name)) return new OptSVarExpr(s_names.IndexOf(name), s_vals);
				if (o_names.Contains(name)) return new OptOVarExpr(o_names.IndexOf(name), o_vals);
				return new OptNullLiteralExpr();
			});
			NumVarNames = n_names.ToArray();
			StrVarNames = s_names.ToArray();
			ObjVarNames = o_names.ToArray();
			NumVars = n_vals;
			StrVars = s_vals;
			ObjVars = o_vals;
			return res;
		}

		/// <summary>
		/// Types each variable by the names in nvn and svn, the others staying object variables,
		/// then optimizes Main.
		/// </summary>
		public void Optimize(HashSet<string> nvn, HashSet<string> svn)
		{
			var names = new VarNameSet(svn, nvn);
			SetMainCalc((OptExprBase)RetypeVars(GetMain(), names.HasNumVar, names.HasStringVar, n => true).Optimize());
		}

		/// <summary>
		/// Like Optimize, but a variable named in none of the sets becomes the null literal.
		/// </summary>
		public void FinalOptimize(HashSet<string> nvn, HashSet<string> svn, HashSet<string> ovn)
		{
			var names = new TypedVarNameSet(svn, ovn, nvn);
			SetMainCalc((OptExprBase)RetypeVars(GetMain(), names.HasNumVar, names.HasStringVar, names.HasObjVar).Optimize());
		}

		/// <summary>
		/// Writes the names of the number, string and object variables, then Main.
		/// </summary>
		public void Save(BinaryWriter bw)
		{
			foreach (var names in new[] { NumVarNames, StrVarNames, ObjVarNames })
			{
				bw.Write(names.Length);
				foreach (var name in names) bw.Write(name);
			}
			GetMain().Save(bw);
		}

		public static OptExprWrapper Load(BinaryReader br)
		{
			var res = new OptOExprWrapper();
			Func<string[]> read_names = () => Enumerable.Range(0, br.ReadInt32()).Select(i => br.ReadString()).ToArray();
			res.NumVarNames = read_names();
			res.StrVarNames = read_names();
			res.ObjVarNames = read_names();
			res.NumVars = new double[res.NumVarNames.Length];
			res.StrVars = new string[res.StrVarNames.Length];
			res.ObjVars = new object[res.ObjVarNames.Length];
			res.SetMainCalc(OptExprBase.Load(br, res.NumVars, res.StrVars, res.ObjVars));
			return res;
		}

		protected void SetMainCalc(OptExprBase Main)
		{
			SetMain(Main);
			MainCalc = OptExprBase.JoinSteps(Main.GetCalc());
		}
	}
}
