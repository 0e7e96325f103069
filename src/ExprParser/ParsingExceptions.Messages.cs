using System.Collections.Generic;

namespace ExprParser
{
	// The message constructors of the parsing exceptions; Sender is the whole source text and
	// positions are 1-based.

	public partial class CorrespondingCharNotFoundException
	{
		public CorrespondingCharNotFoundException(string text, int pos, char ch)
			: base(text, $"no '{ch}' found from {pos}", new KeyValuePair<string, object>("Pos", pos), new KeyValuePair<string, object>("Char", ch))
		{
			InitCorrespondingCharState();
		}
	}

	public partial class InvalidCharException
	{
		public InvalidCharException(string text, int pos)
			: base(text, $"invalid char '{text[pos - 1]}' at {pos}", new KeyValuePair<string, object>("Pos", pos))
		{
			InitInvalidCharState();
		}
	}

	public partial class ExtraCharsException
	{
		public ExtraCharsException(string text, int pos)
			: base(text, $"extra chars from {pos}", new KeyValuePair<string, object>("Pos", pos))
		{
			InitExtraCharsState();
		}
	}

	public partial class EmptyExprException
	{
		public EmptyExprException(string text, int pos)
			: base(text, $"empty expression at {pos}", new KeyValuePair<string, object>("Pos", pos))
		{
			InitEmptyExprState();
		}
	}

	public partial class CanNotParseException
	{
		public CanNotParseException(string text, int first, int last)
			: base(text, $"can not parse {first}..{last}", new KeyValuePair<string, object>("FirstIndex", first), new KeyValuePair<string, object>("LastIndex", last))
		{
			InitCanNotParseState();
		}
	}

	public partial class InvalidUseOfStrCut
	{
		public InvalidUseOfStrCut(string text, int first, int last)
			: base(text, $"a cut must be [a..b] at {first}..{last}", new KeyValuePair<string, object>("FirstIndex", first), new KeyValuePair<string, object>("LastIndex", last))
		{
			InitInvalidStrCutState();
		}
	}

	public partial class InvalidVarException
	{
		public InvalidVarException(string text, int first, int last)
			: base(text, $"invalid variable at {first}..{last}", new KeyValuePair<string, object>("FirstIndex", first), new KeyValuePair<string, object>("LastIndex", last))
		{
			InitInvalidVarState();
		}
	}
}
