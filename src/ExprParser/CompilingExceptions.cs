/*
 * Defines the exception types raised while compiling a parsed expression, plus load errors.
 * ExprCompilingException carries a Sender object and an ExtraInfo dictionary of named details. Its
 * public constructor builds the message from Sender and copies every supplied key/value pair into
 * ExtraInfo. Each concrete class derives from it, and each parameterless constructor calls an Init
 * method with an empty body after the base constructor has already created ExtraInfo.
 * LoadException and its two subclasses go through a different base and pass null as the sender.
 */
using System;
using System.Collections.Generic;

namespace ExprParser
{
	/// <summary>
	/// Abstract base, so a handler can catch every compile-time error at once and tell the error
	/// kind apart by the subclass type.
	/// </summary>
	public abstract class ExprCompilingException : System.Exception
	{
		/// <summary>
		/// The object that was being compiled when the error arose; it is interpolated into the
		/// message and stays null after the parameterless constructor.
		/// </summary>
		public object Sender;
		public System.Collections.Generic.Dictionary<string, object> ExtraInfo;
		/// <summary>
		/// Replaces ExtraInfo with a fresh empty dictionary, so calling it again discards any
		/// details already added.
		/// </summary>
		public void InitCompilingExtraInfo() => ExtraInfo = new Dictionary<string, object>();

		/// <summary>
		/// Example: Sender "x+1" and text "bad" give the message "Compiling exception in [&gt; x+1
		/// &lt;]: bad"; a null Sender leaves the brackets empty.
		/// </summary>
		public ExprCompilingException(object Sender, string text, params KeyValuePair<string, object>[] d)
: base($"Compiling exception in [> {Sender} <]: " + text)
		{
            // ExtraInfo must exist before the loop below adds to it.
            InitCompilingExtraInfo();
            this.Sender = Sender;
			// Dictionary.Add throws ArgumentException if two pairs share a key, so each key in d
			// must be unique.
			foreach (var a in d)
				ExtraInfo.Add(a.Key, a.Value);
		}

		/// <summary>
		/// Leaves Sender null and the message at System.Exception's default; only ExtraInfo is set
		/// up.
		/// </summary>
		protected internal ExprCompilingException()
		{
			InitCompilingExtraInfo();
		}
	}
	
	public partial class UnknownFunctionNameException : ExprCompilingException
	{
		/// <summary>
		/// Has an empty body; the constructor below calls it after the base constructor has
		/// prepared ExtraInfo, and the other subclasses follow the same pattern.
		/// </summary>
		public void InitUnknownFunctionState()
		{
        }
        
        protected internal UnknownFunctionNameException()
        {
            InitUnknownFunctionState();
        }
        static UnknownFunctionNameException()
        {
        }
    }
	
	public partial class InvalidFuncParamCountException : ExprCompilingException
	{
		public void InitParamCountState()
		{
        }
        
        protected internal InvalidFuncParamCountException()
        {
            InitParamCountState();
        }
        static InvalidFuncParamCountException()
        {
        }
    }
	
	public partial class InvalidFuncParamTypesException : ExprCompilingException
	{
		public void InitParamTypesState()
		{
        }
        
        protected internal InvalidFuncParamTypesException()
        {
            InitParamTypesState();
        }
        static InvalidFuncParamTypesException()
        {
        }
    }
	
	public partial class CannotSubStringExprException : ExprCompilingException
	{
		public void InitSubStringState()
		{
        }
        
        protected internal CannotSubStringExprException()
        {
            InitSubStringState();
        }
        static CannotSubStringExprException()
        {
        }
    }
	
	public partial class CannotDivStringExprException : ExprCompilingException
	{
		public void InitDivStringState()
		{
        }
        
        protected internal CannotDivStringExprException()
        {
            InitDivStringState();
        }
        static CannotDivStringExprException()
        {
        }
    }
	
	public partial class CannotMltALotStringsException : ExprCompilingException
	{
		public void InitMultiStringState()
		{
        }
        
        protected internal CannotMltALotStringsException()
        {
            InitMultiStringState();
        }
        static CannotMltALotStringsException()
        {
        }
    }
	
	public partial class CannotPowStringException : ExprCompilingException
	{
		public void InitPowStringState()
		{
        }
        
        protected internal CannotPowStringException()
        {
            InitPowStringState();
        }
        static CannotPowStringException()
        {
        }
    }
	
	public partial class TooBigStringException : ExprCompilingException
	{
		public void InitTooBigStringState()
		{
        }
        
        protected internal TooBigStringException()
        {
            InitTooBigStringState();
        }
        static TooBigStringException()
        {
        }
    }
	
	public partial class CanNotMltNegStringException : ExprCompilingException
	{
		public void InitNegMultiStringState()
		{
        }
        
        protected internal CanNotMltNegStringException()
        {
            InitNegMultiStringState();
        }
        static CanNotMltNegStringException()
        {
        }
    }
	
	public partial class ExpectedNumValueException : ExprCompilingException
	{
		public void InitExpectedNumState()
		{
        }
        
        protected internal ExpectedNumValueException()
        {
            InitExpectedNumState();
        }
        static ExpectedNumValueException()
        {
        }
    }
	
	public partial class CannotConvertToIntException : ExprCompilingException
	{
		public void InitConvertToIntState()
		{
        }
        
        protected internal CannotConvertToIntException()
        {
            InitConvertToIntState();
        }
        static CannotConvertToIntException()
        {
        }
    }
	
	public partial class CutOutOfRangeException : ExprCompilingException
	{
		public void InitCutOutOfRangeState()
		{
        }
        
        protected internal CutOutOfRangeException()
        {
            InitCutOutOfRangeState();
        }
        static CutOutOfRangeException()
        {
        }
    }
	
	public partial class UndefinedKeyNameException : ExprCompilingException
	{
		public void InitUndefinedKeyState()
		{
        }
        
        protected internal UndefinedKeyNameException()
        {
            InitUndefinedKeyState();
        }
        static UndefinedKeyNameException()
        {
        }
    }

	/// <summary>
	/// Passes null as the first argument of its base constructor and prefixes the text with
	/// "LoadException: ".
	/// </summary>
	public abstract class LoadException : InnerException
	{
		public void InitLoadState()
		{
        }
        /// <summary>
        /// Example: text "bad" becomes "LoadException: bad", and the pairs in d are forwarded
        /// unchanged.
        /// </summary>
        public LoadException(string text, params KeyValuePair<string, object>[] d)
            : base(null, $"LoadException: {text}", d)
		{
            InitLoadState();
        }
        /// <summary>
        /// The two subclasses below reach this form implicitly; it passes nothing to the base and
        /// only runs InitLoadState.
        /// </summary>
        protected internal LoadException()
        {
            InitLoadState();
        }
    }
	
	public partial class InvalidExprTException : LoadException
	{
		public void InitInvalidExprState()
		{
        }
        
        protected internal InvalidExprTException()
        {
            InitInvalidExprState();
        }
        static InvalidExprTException()
        {
        }
    }
	
	public partial class InvalidFuncTException : LoadException
	{
		public void InitInvalidFuncState()
		{
        }
        
        protected internal InvalidFuncTException()
        {
            InitInvalidFuncState();
        }
        static InvalidFuncTException()
        {
        }
    }
}
