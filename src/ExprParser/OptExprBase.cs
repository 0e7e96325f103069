using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ExprParser_implementation______;

namespace ExprParser
{
	public interface IOptExpr
	{
	}

	/// <summary>
	/// A literal: its result is known without calculation.
	/// </summary>
	public interface IOptLiteralExpr : IOptExpr
	{
	}

	public interface IOptFuncExpr : IOptExpr
	{
		IOptFuncExpr Copy(OptExprBase[] par);
	}

	/// <summary>
	/// A node of a compiled expression. GetCalc gives the steps that calculate it, its operands'
	/// first; GetRes reads the result after they have run.
	/// </summary>
	public abstract class OptExprBase : IOptExpr
	{
		public abstract object GetRes();

		public abstract Type GetResType();

		public virtual IOptExpr Optimize() => this;

		public virtual IEnumerable<Action> GetCalc() => Enumerable.Empty<Action>();

		public abstract void Save(BinaryWriter bw);

		/// <summary>
		/// The same node over f of each operand; a node without operands is itself.
		/// </summary>
		public virtual OptExprBase MapChildren(Func<OptExprBase, OptExprBase> f) => this;

		/// <summary>
		/// The same tree with each variable, given by its values and index, replaced by f.
		/// </summary>
		public virtual OptExprBase MapVars(Func<Array, int, OptExprBase> f) => MapChildren(c => c.MapVars(f));

		/// <summary>
		/// Optimizes the operands; when all of them are literals, the node is calculated once and
		/// its literal returned.
		/// </summary>
		protected OptExprBase OptimizeChildren()
		{
			var literals = true;
			var e = MapChildren(c =>
			{
				var o = (OptExprBase)c.Optimize();
				literals &= o is IOptLiteralExpr;
				return o;
			});
			if (!literals) return e;
			JoinSteps(e.GetCalc())();
			var r = e.GetRes();
			if (r is double) return new OptNLiteralExpr((double)r);
			if (r is string) return new OptSLiteralExpr((string)r);
			return new OptNullLiteralExpr();
		}

		public static string ObjToStr(object o)
		{
			if (o == null) return "";
			if (o is double) return ((double)o).ToString(CultureInfo.InvariantCulture);
			return (string)o;
		}

		public static double ObjToNum(object o)
		{
			if (o is string) throw new ExpectedNumValueException(o);
			return ObjToNumUnsafe(o);
		}

		public static double ObjToNumUnsafe(object o) => o == null ? 0 : (double)o;

		/// <summary>
		/// One step that runs the given steps in order.
		/// </summary>
		public static Action JoinSteps(IEnumerable<Action> steps)
		{
			var a = steps.ToArray();
			return () =>
			{
				foreach (var s in a) s();
			};
		}

		/// <summary>
		/// The count of par against tps; a parameter whose result type is neither the expected one
		/// nor object is of the wrong type.
		/// </summary>
		protected static void CheckFuncParams(OptExprBase sender, string name, OptExprBase[] par, Type[] tps)
		{
			if (par.Length != tps.Length) throw new InvalidFuncParamCountException(sender, name, tps.Length, par.Length);
			for (int i = 0; i < par.Length; i++)
				if (par[i].GetResType() != tps[i] && par[i].GetResType() != typeof(object))
					throw new InvalidFuncParamTypesException(sender, name, i, tps[i], par[i].GetResType());
		}

		/// <summary>
		/// The function over f of each parameter; a changed list goes through Copy.
		/// </summary>
		protected static OptExprBase MapParams(IOptFuncExpr e, OptExprBase[] par, Func<OptExprBase, OptExprBase> f)
		{
			var p = par.Select(f).ToArray();
			return (OptExprBase)(p.SequenceEqual(par) ? e : e.Copy(p));
		}

		protected static void SaveAll(BinaryWriter bw, OptExprBase[] a)
		{
			bw.Write(a.Length);
			foreach (var e in a) e.Save(bw);
		}

		/// <summary>
		/// Writes an operator's type bytes, then each list of operands.
		/// </summary>
		protected static void SaveOp(BinaryWriter bw, ArithOp op, params OptExprBase[][] operands)
		{
			bw.Write((byte)SpecFuncId.Operator);
			bw.Write((byte)op);
			foreach (var a in operands) SaveAll(bw, a);
		}

		protected static void SaveVar(BinaryWriter bw, TypeCode kind, int id)
		{
			bw.Write((byte)SpecFuncId.Var);
			bw.Write((byte)kind);
			bw.Write(id);
		}

		protected static OptExprBase[] LoadAll(BinaryReader br, double[] nvn, string[] svn, object[] ovn)
		{
			var a = new OptExprBase[br.ReadInt32()];
			for (int i = 0; i < a.Length; i++) a[i] = Load(br, nvn, svn, ovn);
			return a;
		}

		/// <summary>
		/// Reads a node that Save wrote; its variables read nvn, svn and ovn.
		/// </summary>
		public static OptExprBase Load(BinaryReader br, double[] nvn, string[] svn, object[] ovn)
		{
			var t1 = br.ReadByte();
			var t2 = br.ReadByte();
			switch ((SpecFuncId)t1)
			{
				case SpecFuncId.Literal:
					switch ((TypeCode)t2)
					{
						case TypeCode.Double: return new OptNLiteralExpr(br.ReadDouble());
						case TypeCode.String: return new OptSLiteralExpr(br.ReadString());
						case TypeCode.Empty: return new OptNullLiteralExpr();
					}
					break;
				case SpecFuncId.OptFunc:
					switch ((OptFunc)t2)
					{
						case OptFunc.Length: return new OptFunc_Length(br, nvn, svn, ovn);
						case OptFunc.Num: return new OptFunc_Num(br, nvn, svn, ovn);
						case OptFunc.KeyCode: return new OptFunc_KeyCode(br, nvn, svn, ovn);
						case OptFunc.DeflyNum: return new OptFunc_DeflyNum(br, nvn, svn, ovn);
						case OptFunc.Str: return new OptFunc_Str(br, nvn, svn, ovn);
						case OptFunc.CutStr: return new OptFunc_CutStr(br, nvn, svn, ovn);
					}
					throw new InvalidFuncTException(t2);
				case SpecFuncId.Var:
					switch ((TypeCode)t2)
					{
						case TypeCode.Double: return new OptNVarExpr(br.ReadInt32(), nvn);
						case TypeCode.String: return new OptSVarExpr(br.ReadInt32(), svn);
						case TypeCode.Object: return new OptOVarExpr(br.ReadInt32(), ovn);
					}
					break;
				case SpecFuncId.Operator:
					switch ((ArithOp)t2)
					{
						case ArithOp.plus: return new OptPlusExpr(LoadAll(br, nvn, svn, ovn), LoadAll(br, nvn, svn, ovn));
						case ArithOp.mlt: return new OptMltExpr(LoadAll(br, nvn, svn, ovn), LoadAll(br, nvn, svn, ovn));
						case ArithOp.pow: return new OptPowExpr(LoadAll(br, nvn, svn, ovn));
					}
					break;
			}
			throw new InvalidExprTException(t1, t2);
		}
	}

	public abstract class OptNExprBase : OptExprBase
	{
		public double res;
		public override object GetRes() => res;
		public override Type GetResType() => typeof(double);
	}

	public abstract class OptSExprBase : OptExprBase
	{
		public string res;
		public override object GetRes() => res;
		public override Type GetResType() => typeof(string);
	}

	public abstract class OptOExprBase : OptExprBase
	{
		public object res;
		public override object GetRes() => res;
		public override Type GetResType() => typeof(object);
	}

	public sealed class OptNLiteralExpr : OptNExprBase, IOptLiteralExpr
	{
		public OptNLiteralExpr(double res)
		{
			this.res = res;
		}

		public override void Save(BinaryWriter bw)
		{
			bw.Write((byte)SpecFuncId.Literal);
			bw.Write((byte)TypeCode.Double);
			bw.Write(res);
		}
	}

	public sealed class OptSLiteralExpr : OptSExprBase, IOptLiteralExpr
	{
		public OptSLiteralExpr(string res)
		{
			this.res = res;
		}

		public override void Save(BinaryWriter bw)
		{
			bw.Write((byte)SpecFuncId.Literal);
			bw.Write((byte)TypeCode.String);
			bw.Write(res);
		}
	}

	public sealed class OptNullLiteralExpr : OptOExprBase, IOptLiteralExpr
	{
		public override void Save(BinaryWriter bw)
		{
			bw.Write((byte)SpecFuncId.Literal);
			bw.Write((byte)TypeCode.Empty);
		}
	}
}
