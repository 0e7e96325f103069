// Stand-in for the implementation part of the Pascal runtime library, which no registry serves.
// It holds only the members that ExprParser calls.
using System;
using System.Collections.Generic;

namespace PABCSystem_implementation______
{
	public static class PABCSystem_implementation______
	{
		public static string JoinIntoString<T>(IEnumerable<T> a, string delim) => string.Join(delim, a);

		public static bool IsDigit(char c) => char.IsDigit(c);

		public static bool IsLetter(char c) => char.IsLetter(c);

		public static T2[] ConvertAll<T, T2>(T[] a, Func<T, T2> f) => Array.ConvertAll(a, new Converter<T, T2>(f));

		public static char ToLower(char c) => char.ToLower(c);
	}
}
