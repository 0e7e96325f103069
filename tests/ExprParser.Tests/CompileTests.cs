using System.Collections.Generic;
using Xunit;

namespace ExprParser.Tests
{
	public class CompileTests
	{
		static object Calc(string text, double x = 0, string s = "") =>
			OptExprWrapper.FromExpr(Expr.FromString(text)).Calc(new Dictionary<string, double> { { "x", x } }, new Dictionary<string, string> { { "s", s } });

		[Fact]
		public void CalculatesWithNumberAndStringVariables()
		{
			Assert.Equal(4.0, Calc("x*2^2/4+length(s)-1", 3, "ab"));
			Assert.Equal("ab3!", Calc("s+x+\"!\"", 3, "ab"));
			Assert.Equal("cd", Calc("(s+\"cdef\")[2..3]", 0, "ab"));
			Assert.Equal("bcd", Calc("s[x..x+2]", 1, "abcdef"));
		}

		[Fact]
		public void AddsNumbersOrJoinsStrings()
		{
			Assert.Equal(2.0, Calc("x+missing-1", 3));
			Assert.Equal("ab", Calc("s+missing", 0, "ab"));
			Assert.Throws<CannotSubStringExprException>(() => Calc("s-1"));
		}

		[Fact]
		public void MultipliesNumbersOrRepeatsStrings()
		{
			Assert.Equal(2.0, Calc("x*4/2/3", 3));
			Assert.Equal("ababab", Calc("s*x", 2.6, "ab"));
			Assert.Throws<CannotDivStringExprException>(() => Calc("s*2/x", 1));
			Assert.Throws<CannotMltALotStringsException>(() => Calc("s*s"));
			Assert.Throws<CanNotMltNegStringException>(() => Calc("s*x", -2));
			Assert.Throws<CannotConvertToIntException>(() => Calc("s*x", double.PositiveInfinity));
			Assert.Throws<TooBigStringException>(() => Calc("s*x", 2e9, "ab"));
		}

		[Fact]
		public void RaisesNumbersLeftToRight()
		{
			Assert.Equal(64.0, Calc("2^x^2", 3));
			Assert.Throws<CannotPowStringException>(() => Calc("2^s"));
		}

		[Fact]
		public void RejectsUnknownFunctionName()
		{
			Assert.Equal("Foo", Assert.Throws<UnknownFunctionNameException>(() => Calc("1+Foo(1)")).ExtraInfo["Name"]);
		}
	}
}
