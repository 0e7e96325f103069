using System.IO;
using ExprParser_implementation______;
using Xunit;

namespace ExprParser.Tests
{
	public class FunctionTests
	{
		internal static object Run(OptExprBase e)
		{
			OptExprBase.JoinSteps(e.GetCalc())();
			return e.GetRes();
		}

		internal static OptExprBase SaveLoad(OptExprBase e)
		{
			var ms = new MemoryStream();
			e.Save(new BinaryWriter(ms));
			ms.Position = 0;
			return OptExprBase.Load(new BinaryReader(ms), new double[0], new string[0], new object[0]);
		}

		static OptExprBase[] Par(params object[] a) => System.Array.ConvertAll(a, o => o is string ? new OptSLiteralExpr((string)o) : o == null ? (OptExprBase)new OptNullLiteralExpr() : new OptNLiteralExpr((double)o));

		[Fact]
		public void CalculatesOptimizesSavesAndLoadsFunctions()
		{
			var funcs = new OptExprBase[] { new OptFunc_Length(Par("abc")), new OptFunc_Num(Par("2.5")), new OptFunc_Str(Par(2.5)), new OptFunc_DeflyNum(Par(new object[] { null }), null), new OptFunc_CutStr(Par("abcdef", 1.0, 3.0)) };
			var expected = new object[] { 3.0, 2.5, "2.5", 0.0, "bcd" };
			for (int i = 0; i < funcs.Length; i++)
			{
				Assert.Equal(expected[i], Run(funcs[i]));
				Assert.Equal(expected[i], ((OptExprBase)Assert.IsAssignableFrom<IOptLiteralExpr>(funcs[i].Optimize())).GetRes());
				Assert.Equal(expected[i], Run(SaveLoad(funcs[i])));
			}
		}

		[Fact]
		public void RejectsWrongParameters()
		{
			var count = Assert.Throws<InvalidFuncParamCountException>(() => new OptFunc_Length(Par("a", "b")));
			Assert.Equal(1, count.ExtraInfo["Expected"]);
			Assert.Equal(2, count.ExtraInfo["Found"]);
			Assert.Throws<InvalidFuncParamCountException>(() => new OptFunc_Num(Par()));
			var types = Assert.Throws<InvalidFuncParamTypesException>(() => new OptFunc_CutStr(Par("a", "b", 1.0)));
			Assert.Equal(1, types.ExtraInfo["Index"]);
			Assert.Equal(typeof(string), types.ExtraInfo["Found"]);
			Assert.Throws<ExpectedNumValueException>(() => new OptFunc_DeflyNum(Par("1"), null));
			Assert.Throws<InvalidFuncParamTypesException>(() => Run(new OptFunc_Num(Par("x"))));
		}

		[Fact]
		public void RejectsBadCutBounds()
		{
			Assert.Throws<CannotConvertToIntException>(() => Run(new OptFunc_CutStr(Par("abc", double.NaN, 1.0))));
			Assert.Throws<CutOutOfRangeException>(() => Run(new OptFunc_CutStr(Par("abc", 1.0, 3.0))));
			Assert.Equal("bc", Run(new OptFunc_CutStr(Par("abc", 2.4, 0.6))));
			Assert.Equal("abc", Run(new OptFunc_CutStr(Par("abcdef", 0.0, 2.0))));
		}

		[Fact]
		public void GivesKeyCodes()
		{
			var keys = new object[] { "a", 65.0, "A", 65.0, "7", 55.0, "й", 81.0, "Ж", 186.0, "sHIFT", 16.0, "backspace", 8.0 };
			for (int i = 0; i < keys.Length; i += 2)
				Assert.Equal(keys[i + 1], Run(new OptFunc_KeyCode(Par(keys[i]))));
			Assert.Equal("Meta", Assert.Throws<UndefinedKeyNameException>(() => Run(new OptFunc_KeyCode(Par("Meta")))).ExtraInfo["Key"]);
			Assert.Throws<UndefinedKeyNameException>(() => Run(new OptFunc_KeyCode(Par("%"))));
		}

		[Fact]
		public void RejectsUnknownTypeBytes()
		{
			var e = Assert.Throws<InvalidExprTException>(() => OptExprBase.Load(new BinaryReader(new MemoryStream(new byte[] { 0, 99 })), null, null, null));
			Assert.Equal((byte)99, e.ExtraInfo["T2"]);
			Assert.Throws<InvalidExprTException>(() => OptExprBase.Load(new BinaryReader(new MemoryStream(new byte[] { 77, 0 })), null, null, null));
			Assert.Throws<InvalidFuncTException>(() => OptExprBase.Load(new BinaryReader(new MemoryStream(new byte[] { 1, 99 })), null, null, null));
		}
	}
}
