/*
 * Produces a number from one parameter whose type is not fixed. A string operand, whether found
 * when the expression is built or when it is calculated, goes to the OnNotNumber handler, which by
 * default throws ExpectedNumValueException. Optimize drops the function when the operand is
 * already numeric and turns a null literal into 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExprParser;

using PABCSystem;

namespace ExprParser_implementation______
{
	
	public sealed class OptFunc_DeflyNum : OptNFuncExpr
	{
        /// <summary>
        /// Must be set before CheckParams runs, because CheckParams invokes it when the operand is
        /// a string expression.
        /// </summary>
        internal Action OnNotNumber;
        
        public void InitDeflyNum()
        {
        }
        
        public override void CheckParams()
        {
            if(par.Length!=1) throw new InvalidFuncParamCountException(this,name,1,par.Length);
            if(par[0] is OptSExprBase) OnNotNumber();
        }
        
        public override Type[] GetTps()
        {
            return new Type[]{typeof(Object)};
        }
        
        public void Calc()
        {
            Object o = par[0].GetRes();
            // A string is never converted; only the handler runs for it.
            if(o is String) OnNotNumber();
            else res=ObjToNumUnsafe(o);
        }
        
        internal void DefaultIfNot()
        {
            throw new ExpectedNumValueException(this);
        }
		
		public override IOptExpr Optimize()
		{
		    OptExprBase opt_par0 = par[0].Optimize() as OptExprBase;
		    // An unchanged operand reuses this instance. Otherwise a new instance is built whose
		    // handler forwards to this instance's handler.
		    OptFunc_DeflyNum optimized = opt_par0==par[0] ? this :
		    new OptFunc_DeflyNum(new OptExprBase[] {opt_par0},OnNotNumber!=null?new Action(OnNotNumber.Invoke):null);
		    
		    CheckParams();
		    
		    // A numeric operand needs no conversion, so it replaces the function outright.
		    if(optimized.par[0] is OptNExprBase) return optimized.par[0];
		    else if(optimized.par[0] is OptNullLiteralExpr) return new OptNLiteralExpr(0);
		    else return optimized;
		}
        
        public IEnumerable<Action> GetBaseCalc()
        {
            return base.GetCalc();
        }
        
        /// <summary>Coroutine variant</summary>
        public override IEnumerable<Action> GetCalc()
        {
            // The operand's steps are joined into one step, so Calc runs right after them.
            yield return JoinSteps(par[0].GetCalc());
            yield return Calc;
        }
        
		public override void Save(BinaryWriter bw)
		{
			bw.Write((Byte)SpecFuncId.OptFunc);
			bw.Write((Byte)OptFunc.DeflyNum);
			base.Save(bw);
			
			
		}
        
        public OptFunc_DeflyNum(BinaryReader br, Double[] nvn, String[] svn, Object[] ovn)
        : base(br, "DeflyNum", nvn, svn, ovn)
        {
            InitDeflyNum();
            // A loaded function takes the default handler, as copies do.
            this.OnNotNumber = DefaultIfNot;
        }
        
        public OptFunc_DeflyNum(OptExprBase[] par,Action ifnot)
        {
            InitDeflyNum();
            this.par = par;
            name = "DeflyNum";
            // A null handler falls back to DefaultIfNot. This assignment has to come before
            // CheckParams, which may call the handler.
            this.OnNotNumber = ifnot!=null ? ifnot : DefaultIfNot;
            CheckParams();
        }
		
		public override IOptFuncExpr Copy(OptExprBase[] par) => new OptFunc_DeflyNum(par,null);
        
        protected internal OptFunc_DeflyNum()
        {
            InitDeflyNum();
        }
	}
}
