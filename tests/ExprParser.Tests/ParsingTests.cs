using System.Linq;
using Xunit;

namespace ExprParser.Tests
{
	public class ParsingTests
	{
		[Fact]
		public void ParsesTextIntoTree()
		{
			Assert.Equal("(1+(2*(3^x)/y)-f(a,\"s+t\"))", Expr.FromString("1+2*3^x/y-f(a,\"s+t\")").ToString());
			Assert.Equal("(-(a+b-))", Expr.FromString("-(a+b)").ToString());
			Assert.Equal("CutStr(s,1,(x+1-))", Expr.FromString("s[1..x+1]").ToString());
			Assert.Equal("CutStr(\"a.b\",2,0)", Expr.FromString("\"a.b\"[2..0]").ToString());
			Assert.Equal("2.5", Expr.FromString("=2.5=", 2, 4).ToString());
		}

		[Fact]
		public void RejectsBadText()
		{
			Assert.Throws<EmptyExprException>(() => Expr.FromString(""));
			Assert.Throws<EmptyExprException>(() => Expr.FromString("a+"));
			Assert.Equal(1, Assert.Throws<InvalidCharException>(() => Expr.FromString("#a")).ExtraInfo["Pos"]);
			Assert.Throws<CorrespondingCharNotFoundException>(() => Expr.FromString("(a+\")\""));
			Assert.Equal(5, Assert.Throws<ExtraCharsException>(() => Expr.FromString("\"ab\"c")).ExtraInfo["Pos"]);
			Assert.Throws<ReadingOutOfRangeException>(() => Expr.FromString("(a)+b", 1, 2));
			Assert.Throws<InvalidUseOfStrCut>(() => Expr.FromString("s[1]"));
			Assert.Throws<InvalidUseOfStrCut>(() => Expr.FromString("s[1..2..3]"));
			Assert.Throws<InvalidVarException>(() => Expr.FromString("s[1..2]x"));
			Assert.Throws<CanNotParseException>(() => Expr.FromString("f(a)b"));
		}

		[Fact]
		public void CombinesContextAreas()
		{
			var a = ComplexExprContextArea.Combine(new SimpleExprContextArea(1, 3, "a"), new SimpleExprContextArea(9, 10, "b"), new SimpleExprContextArea(4, 6));
			Assert.Equal("a+b", a.debug_name);
			Assert.Equal(new[] { "1..6", "9..10" }, SimpleExprContextArea.GetAllSimpleAreas(a).Select(s => s.StartPos + ".." + s.EndPos).OrderBy(s => s));
			var one = ComplexExprContextArea.Combine("x", new SimpleExprContextArea(1, 3), new SimpleExprContextArea(2, 8));
			Assert.Equal(8, Assert.IsType<SimpleExprContextArea>(one).EndPos);
			var apart = new SimpleExprContextArea(1, 3);
			Assert.False(SimpleExprContextArea.TryCombine(ref apart, new SimpleExprContextArea(5, 6)));
			Assert.Throws<UnexpectedExprContextDataException>(() => new SimpleExprContextArea(5, 3));
		}
	}
}
