namespace ExprParser_implementation______
{
	/// <summary>
	/// The operator that opens an operand's range; the first operand has none, or minus when the
	/// text starts with "-".
	/// </summary>
	public enum ArithOp { none, plus, minus, mlt, divide, pow }

	/// <summary>
	/// The first type byte that Save writes for a node. The second byte is the OptFunc of a
	/// function, the System.TypeCode of a literal or variable, and the ArithOp of an operator.
	/// </summary>
	public enum SpecFuncId : byte { Literal, OptFunc, Var, Operator }

	public enum OptFunc : byte { Length, Num, KeyCode, DeflyNum, Str, CutStr }
}
