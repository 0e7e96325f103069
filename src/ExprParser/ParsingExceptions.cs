/*
 * Declares the concrete parsing error types, each deriving from ExprParsingException and so
 * sharing its Sender and ExtraInfo. Each has a parameterless constructor that runs an Init method
 * with an empty body, plus an empty static constructor. Expr.FromString throws
 * InvalidCharException when the first character is not an operand start, quote or sign, and
 * EmptyExprException when the range to parse is empty.
 */
using System;

namespace ExprParser
{
	public partial class CorrespondingCharNotFoundException : ExprParsingException
	{
		public void InitCorrespondingCharState()
		{
        }
        
        protected internal CorrespondingCharNotFoundException()
        {
            InitCorrespondingCharState();
        }
        static CorrespondingCharNotFoundException()
        {
        }
    }
	
	
	public partial class InvalidCharException : ExprParsingException
	{
		/// <summary>
		/// FromString raises this with the text and the 1-based position of the unexpected leading
		/// character.
		/// </summary>
		public void InitInvalidCharState()
		{
        }
        
        protected internal InvalidCharException()
        {
            InitInvalidCharState();
        }
        static InvalidCharException()
        {
        }
    }
	
	public partial class ExtraCharsException : ExprParsingException
	{
		public void InitExtraCharsState()
		{
        }
        
        protected internal ExtraCharsException()
        {
            InitExtraCharsState();
        }
        static ExtraCharsException()
        {
        }
    }
	
	public partial class EmptyExprException : ExprParsingException
	{
		/// <summary>
		/// FromString raises this with the text and the start position when that position lies past
		/// the range end.
		/// </summary>
		public void InitEmptyExprState()
		{
        }
        
        protected internal EmptyExprException()
        {
            InitEmptyExprState();
        }
        static EmptyExprException()
        {
        }
    }
	
	public partial class CanNotParseException : ExprParsingException
	{
		public void InitCanNotParseState()
		{
        }
        
        protected internal CanNotParseException()
        {
            InitCanNotParseState();
        }
        static CanNotParseException()
        {
        }
    }
	
	public partial class InvalidUseOfStrCut : ExprParsingException
	{
		public void InitInvalidStrCutState()
		{
        }
        
        protected internal InvalidUseOfStrCut()
        {
            InitInvalidStrCutState();
        }
        static InvalidUseOfStrCut()
        {
        }
    }
	
	public partial class InvalidVarException : ExprParsingException
	{
		public void InitInvalidVarState()
		{
        }
        
        protected internal InvalidVarException()
        {
            InitInvalidVarState();
        }
        static InvalidVarException()
        {
        }
    }
}
