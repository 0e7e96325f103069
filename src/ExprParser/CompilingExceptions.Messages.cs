/*
 * Builds the message of each compiling and load exception from its arguments. Each constructor
 * hands the base constructor that text plus each argument again, as a pair keyed by its role. It
 * then calls its own Init…State method after the base constructor has run.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace ExprParser
{
	// The message constructors of the compiling and load exceptions; Sender is the node that
	// found the error.

	public partial class InvalidFuncParamCountException
	{
		/// <summary>
		/// CheckFuncParams passes the length of the type list as expected and the count given as
		/// found. So a name F with one listed type called with two parameters reads "F takes 1
		/// parameters, not 2".
		/// </summary>
		public InvalidFuncParamCountException(object Sender, string name, int expected, int found)
			: base(Sender, $"{name} takes {expected} parameters, not {found}", new KeyValuePair<string, object>("Name", name), new KeyValuePair<string, object>("Expected", expected), new KeyValuePair<string, object>("Found", found))
		{
			InitParamCountState();
		}
	}

	public partial class InvalidFuncParamTypesException
	{
		/// <summary>
		/// CheckFuncParams's loop counts index from zero, so the first parameter is reported as
		/// parameter 0; found is that parameter's result type.
		/// </summary>
		public InvalidFuncParamTypesException(object Sender, string name, int index, Type expected, Type found)
			: base(Sender, $"parameter {index} of {name} must be {expected}, not {found}", new KeyValuePair<string, object>("Name", name), new KeyValuePair<string, object>("Index", index), new KeyValuePair<string, object>("Expected", expected), new KeyValuePair<string, object>("Found", found))
		{
			InitParamTypesState();
		}
	}

	public partial class ExpectedNumValueException
	{
		/// <summary>
		/// ObjToNum passes the offending string itself as Sender, not a node.
		/// </summary>
		public ExpectedNumValueException(object Sender)
			: base(Sender, "a number was expected")
		{
			InitExpectedNumState();
		}
	}

	public partial class CannotConvertToIntException
	{
		/// <summary>
		/// OptMltExpr throws this when the product that would repeat a string is NaN or infinite,
		/// before any rounding.
		/// </summary>
		public CannotConvertToIntException(object Sender, double value)
			: base(Sender, $"{value} can not be converted to an integer", new KeyValuePair<string, object>("Value", value))
		{
			InitConvertToIntState();
		}
	}

	public partial class CutOutOfRangeException
	{
		public CutOutOfRangeException(object Sender, string s, BigInteger l, BigInteger r)
			: base(Sender, $"[{l}..{r}] is out of the range of \"{s}\"", new KeyValuePair<string, object>("Str", s), new KeyValuePair<string, object>("Left", l), new KeyValuePair<string, object>("Right", r))
		{
			InitCutOutOfRangeState();
		}
	}

	public partial class UnknownFunctionNameException
	{
		public UnknownFunctionNameException(object Sender, string name)
			: base(Sender, $"there is no function {name}", new KeyValuePair<string, object>("Name", name))
		{
			InitUnknownFunctionState();
		}
	}

	public partial class CannotSubStringExprException
	{
		public CannotSubStringExprException(object Sender)
			: base(Sender, "a string can not be subtracted")
		{
			InitSubStringState();
		}
	}

	public partial class CannotDivStringExprException
	{
		public CannotDivStringExprException(object Sender)
			: base(Sender, "a string can not be divided")
		{
			InitDivStringState();
		}
	}

	public partial class CannotMltALotStringsException
	{
		public CannotMltALotStringsException(object Sender)
			: base(Sender, "a string can not be multiplied by a string")
		{
			InitMultiStringState();
		}
	}

	public partial class CannotPowStringException
	{
		public CannotPowStringException(object Sender)
			: base(Sender, "a string can not be raised or be a power")
		{
			InitPowStringState();
		}
	}

	public partial class TooBigStringException
	{
		/// <summary>
		/// length is the repeat count times the string's length, which OptMltExpr found to exceed
		/// int.MaxValue; BigInteger keeps that product from overflowing.
		/// </summary>
		public TooBigStringException(object Sender, BigInteger length)
			: base(Sender, $"a string of {length} chars is too big", new KeyValuePair<string, object>("Length", length))
		{
			InitTooBigStringState();
		}
	}

	public partial class CanNotMltNegStringException
	{
		/// <summary>
		/// count is the product after OptMltExpr adds 0.5 and truncates toward zero: a product of
		/// -3 gives -2.5, so the message says -2 times.
		/// </summary>
		public CanNotMltNegStringException(object Sender, BigInteger count)
			: base(Sender, $"a string can not be repeated {count} times", new KeyValuePair<string, object>("Count", count))
		{
			InitNegMultiStringState();
		}
	}

	public partial class UndefinedKeyNameException
	{
		public UndefinedKeyNameException(object Sender, string key)
			: base(Sender, $"there is no key {key}", new KeyValuePair<string, object>("Key", key))
		{
			InitUndefinedKeyState();
		}
	}

	public partial class InvalidExprTException
	{
		/// <summary>
		/// OptExprBase.Load throws this when the first byte, or the second under a literal,
		/// variable or operator, matches no case. The bytes come from the stream, so no node is
		/// given as Sender.
		/// </summary>
		public InvalidExprTException(byte t1, byte t2)
			: base($"no expression has the type bytes {t1}, {t2}", new KeyValuePair<string, object>("T1", t1), new KeyValuePair<string, object>("T2", t2))
		{
			InitInvalidExprState();
		}
	}

	public partial class InvalidFuncTException
	{
		/// <summary>
		/// Load throws this when the first byte marks a built-in function but the second names none
		/// of the six it can read.
		/// </summary>
		public InvalidFuncTException(byte t)
			: base($"no function has the type byte {t}", new KeyValuePair<string, object>("T", t))
		{
			InitInvalidFuncState();
		}
	}
}
