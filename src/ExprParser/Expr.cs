/*
 * Turns expression text into a tree of Expr nodes and renders that tree back as text. FromString
 * scans a 1-based range once, cutting it at top-level + - * / ^ while jumping over parenthesised,
 * quoted and square-bracketed parts, and records each segment with its operator in a CoordTracker.
 * A single segment becomes a node through GetSimpleExpr, wrapped in a PlusExpr when negated;
 * several segments go to ParseOrderedOps. FuncExpr parses its argument strings by calling
 * FromString again, so nesting is handled recursively. Each ToString writes a bracketed form, and
 * numbers use the shared NumberFormat.
 */
using System;
using System.Numerics;
using System.Collections.Generic;
using System.Linq;

using PABCSystem_implementation______;
using ExprParser_impl = ExprParser_implementation______;

namespace ExprParser
{
	/// <summary>
	/// Базовый класс для представления различных выражений (выражения с +/-, /*/, ^, вызовы функций)
	/// </summary>
	abstract public class Expr
	{
		/// <summary>
		/// Shared by every NLiteralExpr.ToString; a freshly constructed NumberFormatInfo is
		/// culture-independent, so 2.5 prints as "2.5" whatever the machine's locale.
		/// </summary>
		public static System.Globalization.NumberFormatInfo NumberFormat = new System.Globalization.NumberFormatInfo();
		
		/// <summary>
		/// Конструирует выражение из строки и проверяет корректность выражения.
		/// </summary>
		/// <param name="text">Строка с исходным выражением</param>
		public static Expr FromString(string text)
		{
			// Positions are 1-based, so the whole string is 1..Length; an empty string gives i1 =
			// 1 > i2 = 0 and throws EmptyExprException.
			return FromString(text,1,text.Length);
		}
        public void InitExpr()
        {
        }

        /// <summary>
        /// Конструирует выражение из части строки с позиции i1 по позицию i2 (позиции считаются с 1)
        /// </summary>
        /// <param name="text">Строка с исходным выражением</param>
        /// <param name="i1">Начало полезной области</param>
        /// <param name="i2">Конец полезной области</param>
        public static Expr FromString(string text,int i1,int i2)
		{
            // The tracker holds the scan position (Counter), the segment being built (curr) and
            // the finished segments (Coords).
            var tracker = new ExprParser_impl.CoordTracker();
            tracker.Counter = new ExprParser_impl.IndexCounter(i1);
            tracker.Coords = new List<ExprParser_impl.ExprCoord>();

			// An empty range, such as i1 = 5 and i2 = 4, has nothing to parse.
			if (tracker.Counter.Value > i2)
				throw new EmptyExprException(text, tracker.Counter.Value);

			// The first character decides how the first segment starts; the text index is Counter
			// - 1 because Counter is 1-based.
			if (text[tracker.Counter.Value - 1] == '\"')
			{
				// A leading string literal is skipped as a whole, so operator characters inside
				// the quotes are not taken as cuts.
				tracker.curr.Op = ExprParser_impl.ArithOp.none; tracker.curr.FirstIndex = tracker.Counter.Value;
				tracker.Counter.Value = ExprParser_impl.ExprParser_implementation______.FindNext(text, tracker.Counter.Value + 1, '\"') + 1;
			}
			else
				if (PABCSystem_implementation______.PABCSystem_implementation______.IsDigit(text[tracker.Counter.Value - 1]) || text[tracker.Counter.Value - 1] == '_' || PABCSystem_implementation______.PABCSystem_implementation______.IsLetter(text[tracker.Counter.Value - 1]) || text[tracker.Counter.Value - 1] == '(' || text[tracker.Counter.Value - 1] == ')')
			{
				// Operand characters start the segment without advancing; the main loop then walks
				// over them.
				tracker.curr.Op = ExprParser_impl.ArithOp.none; tracker.curr.FirstIndex = tracker.Counter.Value;
			}
			else
				if (text[tracker.Counter.Value - 1] == '+')
			{
				// Unary plus is dropped: the segment starts after it with no operator.
				tracker.curr.Op = ExprParser_impl.ArithOp.none; tracker.Counter.Value++; tracker.curr.FirstIndex = tracker.Counter.Value;
			}
			else
				if (text[tracker.Counter.Value - 1] == '-')
			{
				// Unary minus marks the first segment with minus, which the single-segment case
				// below turns into a negated PlusExpr.
				tracker.curr.Op = ExprParser_impl.ArithOp.minus; tracker.Counter.Value++; tracker.curr.FirstIndex = tracker.Counter.Value;
			}
			else throw new InvalidCharException(text, tracker.Counter.Value);

			// Each top-level operator is passed, by kind, to tracker.AddCoord.
			Action<ExprParser_impl.ArithOp> put = op => tracker.AddCoord(op);

            // The scan must land exactly on i2 + 1; a jump past a closing character beyond i2
            // overshoots and throws.
            while (tracker.Counter.Value != i2 + 1)
			{
				if (tracker.Counter.Value > i2 + 1) throw new ReadingOutOfRangeException(text, tracker.Counter.Value);
				switch (text[tracker.Counter.Value - 1])
				{
					case '+': put(ExprParser_impl.ArithOp.plus); break;
					case '-': put(ExprParser_impl.ArithOp.minus); break;
					case '*': put(ExprParser_impl.ArithOp.mlt); break;
					case '/': put(ExprParser_impl.ArithOp.divide); break;
					case '^': put(ExprParser_impl.ArithOp.pow); break;
					// Jumps to just past the matching ')', so in "f(a+b)*2" the '+' is never cut
					// and only '*' splits the text into two segments.
					case '(': tracker.Counter.Value = ExprParser_impl.ExprParser_implementation______.FindNext(text, tracker.Counter.Value + 1, ')') + 1; break;
					case '\"': tracker.Counter.Value = ExprParser_impl.ExprParser_implementation______.FindNext(text, tracker.Counter.Value + 1, '\"') + 1; break;
					case '[': tracker.Counter.Value = ExprParser_impl.ExprParser_implementation______.FindNext(text, tracker.Counter.Value + 1, ']') + 1; break;
					default:
						// Any other character belongs to the current operand.
						tracker.Counter.Value++;
						break;
				}
			}
			// The last segment has no operator after it, so it is closed at i2 here.
			tracker.curr.LastIndex = i2; tracker.Coords.Add(tracker.curr);

			// Example: "-x" yields one minus segment, so the result is a PlusExpr whose only term
			// is in Negative.
			if (tracker.Coords.Count > 1) return ExprParser_impl.ExprParser_implementation______.ParseOrderedOps(text, tracker.Coords);
			else
				if (tracker.Coords[0].Op == ExprParser_impl.ArithOp.minus)
			{
				var res = new PlusExpr();
				res.Negative.Add(ExprParser_impl.ExprParser_implementation______.GetSimpleExpr(text, tracker.Coords[0]));
				return res;
			}
			else return ExprParser_impl.ExprParser_implementation______.GetSimpleExpr(text, tracker.Coords[0]);
		}
		#region Constructors
		/// <summary>
		/// Every node type runs InitExpr, an empty hook, on construction.
		/// </summary>
		public Expr()
		{
            InitExpr();
		}
		#endregion
	}


	#region Simple expressions (literals)
	/// <summary>
	/// Представляет собой числовой литерал
	/// </summary>
	public sealed class NLiteralExpr : Expr
	{
		/// <summary>
		/// The numeric value, formatted through the shared NumberFormat.
		/// </summary>
		internal double val;
		public void InitNumberLiteral()
		{
        }
        
		internal NLiteralExpr(double val) {
            InitNumberLiteral();
            this.val = val;
        }

		public override string ToString()
		{
			var res = "";
			res = val.ToString(NumberFormat);
			return res;
		}
        protected internal NLiteralExpr()
        {
            InitNumberLiteral();
            // default
        }

    }

	/// <summary>
	/// Представляет собой строковый литерал
	/// </summary>
	public sealed class SLiteralExpr : Expr
	{
		internal string val;
		/// <summary>
		/// Runs in the constructor before val is assigned, so it sees null and sets "", which the
		/// argument then overwrites; only the parameterless constructor keeps the "" default.
		/// </summary>
		public void InitStringLiteral()
		{
			if (string.IsNullOrEmpty(val)) val = "";
		}
        
		internal SLiteralExpr(string val) {
            InitStringLiteral();
            this.val = val;
        }

		public override string ToString()
		{
			var res = "";
			// Wraps val in double quotes as it stands, so val ab renders as "ab" with the quotes.
			res = string.Format("\"{0}\"", val);
			return res;
		}
        protected internal SLiteralExpr()
        {
            InitStringLiteral();
            // default
        }

    }
	#endregion

	#region Complex expressions
	/// <summary>
	/// Базовый класс для сложных выражений (выражений с оператором вида (Expr+Expr), (Expr*Expr), (Expr ^ Expr))
	/// </summary>
	abstract public class ComplexExpr : Expr
	{
        /// <summary>
        /// Terms added or factors multiplied (Positive), and terms subtracted or divided
        /// (Negative); PowExpr uses only Positive, as the base followed by the exponents.
        /// </summary>
        internal List<Expr> Positive;
        internal List<Expr> Negative;
        /// <summary>
        /// Called from the constructor, so both lists exist, empty, before any subclass fills them.
        /// </summary>
        public void InitOperandLists()
        {
			Positive = new List<Expr>();
			Negative = new List<Expr>();
        }
        
        #region Constructors
        public ComplexExpr() : base( )
		{
            InitOperandLists();
		}
		#endregion
	}

	/// <summary>
	/// Сложное выражение вида ((Expr + Expr) - (Expr + Expr))
	/// </summary>
	public sealed class PlusExpr : ComplexExpr
	{
		public void InitPlusExpr()
		{
        }
        
		public override string ToString()
		{
			var res = "";
			// The Positive terms joined by "+" and the Negative terms joined by "-" sit on either
			// side of one "-", inside parentheses.
			res = string.Format("({0}-{1})", PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(Positive, "+"), PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(Negative, "-"));
			return res;
		}
        
        #region Constructors
        public PlusExpr() : base( )
		{
            InitPlusExpr();
		}
		#endregion
	}

	/// <summary>
	/// Сложное выражение вида ((Expr * Expr) / (Expr * Expr))
	/// </summary>
	public sealed class MltExpr : ComplexExpr
	{
		public void InitMltExpr()
		{
        }
        
		public override string ToString()
		{
			var res = "";
			// Same layout as PlusExpr, with "*" between factors and "/" before the divisors.
			res = string.Format("({0}/{1})", PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(Positive, "*"), PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(Negative, "/"));
			return res;
		}
        
        #region Constructors
        public MltExpr() : base( )
		{
            InitMltExpr();
		}
		#endregion
	}

	/// <summary>
	/// Сложное выражение вида (Expr ^ Expr ^ ... ^ Expr)
	/// </summary>
	public sealed class PowExpr : ComplexExpr
	{
		public void InitPowExpr()
		{
        }
        
		public override string ToString()
		{
			var res = "";
			// First() throws InvalidOperationException when Positive is empty; otherwise the first
			// operand is the base and the rest follow joined by "^".
			res = string.Format("({0}^{1})", Positive.First(), PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(Positive.Skip(1), "^"));
			return res;
		}
        
        #region Constructors
        public PowExpr() : base( )
		{
            InitPowExpr();
        }
        #endregion

    }

	/// <summary>
	/// Выражение, содержащее вызов функции
	/// </summary>
	public sealed class FuncExpr : Expr
	{
		internal string name;
		internal Expr[] par;
		/// <summary>
		/// As with SLiteralExpr, this runs before the constructor assigns name.
		/// </summary>
		public void InitFuncExpr()
		{
			if (string.IsNullOrEmpty(name)) name = "";
		}

        #region Constructors
        internal FuncExpr(string name, string[] par)
		{
            InitFuncExpr();
            this.name = name;
			// Each argument string is parsed by a fresh FromString call, so an invalid argument
			// makes this constructor throw that parsing exception.
			this.par = PABCSystem_implementation______.PABCSystem_implementation______.ConvertAll<string, Expr>(par, ParseArgument);
		}
        #endregion

		public override string ToString()
		{
			var res = "";
			// Each argument is rendered by its own ToString and joined with "," inside the call
			// parentheses.
			res = string.Format("{0}({1})", name, PABCSystem_implementation______.PABCSystem_implementation______.JoinIntoString(par, ","));
			return res;
		}
        protected internal FuncExpr()
        {
            InitFuncExpr();
        }

        /// <summary>
        /// An empty argument string reaches FromString with the range 1..0 and raises
        /// EmptyExprException.
        /// </summary>
        protected internal Expr ParseArgument(string text)
        {
            return Expr.FromString(text);
        }

    }

	/// <summary>
	/// Выражение, содержащее имя переменной
	/// </summary>
	public sealed class VarExpr : Expr {
		internal string name;
		public void InitVarExpr()
		{
			if (string.IsNullOrEmpty(name)) name = "";
		}
		/// <summary>
		/// Stores name as given; InitVarExpr's "" default survives only in the parameterless
		/// constructor.
		/// </summary>
		internal VarExpr(string name) {
            InitVarExpr();
            this.name = name;
        }

		public override string ToString()
		{
			var res = "";
			res = name;
			return res;
		}
        protected internal VarExpr()
        {
            InitVarExpr();
            // default
        }

    }
	#endregion
}
