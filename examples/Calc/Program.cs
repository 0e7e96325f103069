using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ExprParser;

/// <summary>
/// Calculates the expression in the first argument with the variables of the others, each
/// name=value: a value in double quotes is a string, otherwise a number.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: Calc.exe EXPRESSION [name=value ...]");
			return 2;
		}
		var n_vars = new Dictionary<string, double>();
		var s_vars = new Dictionary<string, string>();
		try
		{
			foreach (var a in args.Skip(1))
			{
				var name = a.Substring(0, a.IndexOf('='));
				var value = a.Substring(name.Length + 1);
				if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
					s_vars[name] = value.Substring(1, value.Length - 2);
				else
					n_vars[name] = double.Parse(value, CultureInfo.InvariantCulture);
			}
			var expr = Expr.FromString(args[0]);
			Console.WriteLine(expr);
			Console.WriteLine(OptExprBase.ObjToStr(OptExprWrapper.FromExpr(expr).Calc(n_vars, s_vars)));
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e.Message);
			return 1;
		}
	}
}
