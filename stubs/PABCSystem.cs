// Stand-in for the Pascal runtime library's PABCSystem unit, which no registry serves.
// It holds only the members that ExprParser calls.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace PABCSystem
{
	public static class PABCSystem
	{
		public static int Min(int a, int b) => Math.Min(a, b);

		public static int Max(int a, int b) => Math.Max(a, b);

		public static void Swap<T>(ref T a, ref T b)
		{
			var c = a;
			a = b;
			b = c;
		}

		/// <summary>
		/// The stream of the embedded resource of that name in the assembly that calls it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Stream GetResourceStream(string name) => Assembly.GetCallingAssembly().GetManifestResourceStream(name);

		/// <summary>
		/// Parses with '.' as decimal point; false for null or bad text, res is then left as it was.
		/// </summary>
		public static bool TryStrToFloat(string s, ref double res)
		{
			if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
				return false;
			res = d;
			return true;
		}
	}
}
