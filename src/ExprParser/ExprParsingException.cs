/*
 * Abstract base for errors raised while parsing expression text, carrying the offending Sender and
 * an ExtraInfo dictionary of named details.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using PABCSystem_implementation______;

namespace ExprParser 
{
	/// <summary>
	/// содержит информацию об ошибке при компиляции/парсинге
	/// </summary>
	abstract public class ExprParsingException : System.Exception
	{
		public object Sender;
		public System.Collections.Generic.Dictionary<string, object> ExtraInfo;
		public void InitExtraInfo() => ExtraInfo = new Dictionary<string, object>();

		#region Constructors

		/// <summary>
		/// The message embeds Sender, as in "Error parsing [&gt; 1+ &lt;]: " followed by text;
		/// duplicate keys in d make Dictionary.Add throw.
		/// </summary>
		public ExprParsingException(object Sender, string text, params KeyValuePair<string, object>[] d)
: base($"Error parsing [> {Sender} <]: " + text)
		{
            InitExtraInfo();
            this.Sender = Sender;
			foreach (var a in d)
				ExtraInfo.Add(a.Key, a.Value);
		}

		protected internal ExprParsingException()
		{
			InitExtraInfo();
		}

		#endregion

	}
}
