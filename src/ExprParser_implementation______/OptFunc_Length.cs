/*
 * Gives the length of a string parameter as a number, so "abc" yields 3 and an empty string yields
 * 0. GetCalc runs the parameter's steps as one joined step and then Calc, and Save writes two tag
 * bytes before the base data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExprParser;

namespace ExprParser_implementation______
{
	
	public sealed class OptFunc_Length : OptNFuncExpr
	{
        public void InitLength()
        {
        }
        
        public override void CheckParams()
        {
            CheckParamsBase();
        }
        
        public override Type[] GetTps()
        {
            return new Type[]{typeof(string)};
        }
        
        public void Calc()
        {
            object o = par[0].GetRes();
            // Any non-string result, null included, throws InvalidFuncParamTypesException, and for
            // null the reported actual type is null.
            if(o is string) res=(o as string).Length;
            else throw new InvalidFuncParamTypesException(this,name,0,typeof(string),o != null ? o.GetType() : null);
        }
        
        public IEnumerable<Action> GetBaseCalc()
        {
            return base.GetCalc();
        }
        
        /// <summary>Coroutine variant</summary>
        public override IEnumerable<Action> GetCalc()
        {
		    yield return JoinSteps(par[0].GetCalc());
		    yield return Calc;
        }
        
		public override void Save(BinaryWriter bw)
		{
			bw.Write((Byte)SpecFuncId.OptFunc);
			bw.Write((Byte)OptFunc.Length);
			base.Save(bw);
		}
        
        public OptFunc_Length(BinaryReader br, Double[] nvn, String[] svn, Object[] ovn)
        : base(br, "Length", nvn, svn, ovn)
        {
            InitLength();
        }
        
        public OptFunc_Length(OptExprBase[] par)
        {
            InitLength();
            this.par = par;
            name = "Length";
            // Any exception from CheckParams surfaces at construction, before the expression is
            // calculated.
            CheckParams();
        }
		
		/// <summary>
		/// Copy goes through the same checking constructor.
		/// </summary>
		public override IOptFuncExpr Copy(OptExprBase[] par) => new OptFunc_Length(par);
        
        protected internal OptFunc_Length()
        {
            InitLength();
        }
	}
}
