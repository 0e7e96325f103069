/*
 * Computes CutStr(text, from, to). The two numeric bounds are rounded to integers, put in
 * ascending order and checked against the text, and the inclusive substring between them becomes
 * the result. GetCalc yields all parameter steps before Calc, and Save writes two tag bytes before
 * the base data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using ExprParser;

using PABCSystem;

namespace ExprParser_implementation______
{
	
	public sealed class OptFunc_CutStr : OptSFuncExpr
	{
        public void InitCutStr()
        {
        }
        
        public override void CheckParams()
        {
            CheckParamsBase();
        }
        
        public override Type[] GetTps()
        {
            return new Type[]{typeof(String),typeof(Double),typeof(Double)};
        }
        
        public void Calc()
        {
            // Both bounds are converted before the text is read, so a NaN or infinite bound throws
            // CannotConvertToIntException even when the text is empty.
            Double db=ObjToNum(par[1].GetRes());
            Double eb=ObjToNum(par[2].GetRes());
            if(Double.IsNaN(db) || Double.IsInfinity(db))
            	throw new CannotConvertToIntException(this,db);
            if(Double.IsNaN(eb) || Double.IsInfinity(eb))
            	throw new CannotConvertToIntException(this,eb);
            
            // Adding 0.5 and letting BigInteger truncate toward zero rounds halves up: 2.5 gives 3
            // and 2.4 gives 2, while -0.7 becomes 0 and passes the range check.
            BigInteger l = new BigInteger(db + 0.5);
            BigInteger r = new BigInteger(eb + 0.5);
            // Reversed bounds are accepted, so bounds of 3 and 1 cut the same text as 1 and 3.
            if(r < l)
            	PABCSystem.PABCSystem.Swap(ref l, ref r);
            
            res=ObjToStr(par[0].GetRes());
            
            // Both bounds must lie between 0 and Length-1 inclusive, as the Substring call is
            // zero-based, so for "abcdef" with 1 and 3 the result is "bcd".
            if(l < 0 || r < 0)
            	throw new CutOutOfRangeException(this, res, l, r);
            if(l >= res.Length || r >= res.Length)
            	throw new CutOutOfRangeException(this, res, l, r);
            
            // The range checks above keep both bounds below Length, so these casts always fit in
            // an int.
            int lint = (int)l;
            int rint = (int)r;
            
            res=res.Substring(lint,rint-lint+1);
        }
        
        public IEnumerable<Action> GetBaseCalc()
        {
            return base.GetCalc();
        }
        
        /// <summary>Coroutine variant</summary>
        public override IEnumerable<Action> GetCalc()
        {
            // The steps of the text and of both bounds are yielded, so all three are calculated
            // before Calc reads them.
            foreach(var step in GetBaseCalc())
            	yield return step;
            yield return Calc;
        }
        
		public override void Save(BinaryWriter bw)
		{
			bw.Write((Byte)SpecFuncId.OptFunc);
			bw.Write((Byte)OptFunc.CutStr);
			base.Save(bw);
		}
        
        public OptFunc_CutStr(BinaryReader br, Double[] nvn, String[] svn, Object[] ovn)
        : base(br, "CutStr", nvn, svn, ovn)
        {
            InitCutStr();
        }
        
        public OptFunc_CutStr(OptExprBase[] par)
        {
            InitCutStr();
            this.par = par;
            name = "CutStr";
            // Any exception from CheckParams surfaces here, when the expression is built, before
            // any calculation.
            CheckParams();
        }
		
		/// <summary>
		/// Copy goes through the checking constructor, so a copied parameter list is checked again.
		/// </summary>
		public override IOptFuncExpr Copy(OptExprBase[] par) => new OptFunc_CutStr(par);
        
        protected internal OptFunc_CutStr()
        {
            InitCutStr();
        }
	}
}
