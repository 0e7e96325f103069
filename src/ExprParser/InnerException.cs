/*
 * Base for the library's inner errors: the message starts with the sender inside "[> <]", and each
 * named pair is stored in ExtraInfo under its key. Two errors derive from it, one for reading past
 * a range and one for an area that ends before it starts.
 */
using System;
using System.Collections.Generic;

namespace ExprParser
{
	/// <summary>
	/// An error inside the library's own work (reading past the range, bad area data, loading),
	/// with the same Sender and ExtraInfo layout as ExprParsingException.
	/// </summary>
	public abstract class InnerException : System.Exception
	{
		public object Sender;
		public System.Collections.Generic.Dictionary<string, object> ExtraInfo;
		public void InitInnerExtraInfo() => ExtraInfo = new Dictionary<string, object>();

		/// <summary>
		/// ExtraInfo is created first because the loop fills it; Dictionary.Add throws on a
		/// repeated key.
		/// </summary>
		public InnerException(object Sender, string text, params KeyValuePair<string, object>[] d)
: base($"Inner exception in [> {Sender} <]: " + text)
		{
			InitInnerExtraInfo();
			this.Sender = Sender;
			foreach (var a in d)
				ExtraInfo.Add(a.Key, a.Value);
		}

		protected internal InnerException()
		{
			InitInnerExtraInfo();
		}
	}

	public partial class ReadingOutOfRangeException : InnerException
	{
		public void InitReadingOutOfRangeState()
		{
		}

		/// <summary>
		/// The text itself is passed as Sender, so it appears in the message.
		/// </summary>
		public ReadingOutOfRangeException(string text, int pos)
			: base(text, $"reading at {pos}, past the end of the range", new KeyValuePair<string, object>("Pos", pos))
		{
			InitReadingOutOfRangeState();
		}
	}

	public partial class UnexpectedExprContextDataException : InnerException
	{
		public void InitUnexpectedContextState()
		{
		}

		public UnexpectedExprContextDataException(SimpleExprContextArea area)
			: base(area, $"the area ends at {area.EndPos}, before its start {area.StartPos}", new KeyValuePair<string, object>("Area", area))
		{
			InitUnexpectedContextState();
		}
	}
}
