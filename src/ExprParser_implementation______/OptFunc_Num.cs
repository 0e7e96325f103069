/*
 * Converts one parameter of any type to a number. Numbers pass through, null becomes 0, strings
 * are parsed by TryStrToFloat, and any other outcome throws InvalidFuncParamTypesException.
 * Optimize removes the conversion for a numeric operand and folds a literal operand into a numeric
 * literal ahead of calculation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExprParser;

namespace ExprParser_implementation______
{
	
	public sealed class OptFunc_Num : OptNFuncExpr
	{
        public void InitNum()
        {
        }
        
        /// <summary>
        /// Only the count is checked here; the operand's type is settled in Calc.
        /// </summary>
        public override void CheckParams()
        {
            if(par.Length!=1) throw new InvalidFuncParamCountException(this,name,1,par.Length);
        }
        
        public override Type[] GetTps()
        {
            return new Type[]{typeof(Object)};
        }
        
        public void Calc()
        {
            Object o = par[0].GetRes();
            if(o is Double) res=(Double)o;
            else if(o==null) res=0;
            else if(!PABCSystem.PABCSystem.TryStrToFloat(o as String, ref res)) throw new InvalidFuncParamTypesException(this,name,0,typeof(Double),o.GetType());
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
		
		public override IOptExpr Optimize()
		{
		    OptExprBase opt_par0 = par[0].Optimize() as OptExprBase;
		    // An unchanged operand keeps this instance, so the folding below may run Calc on this
		    // instance and overwrite its res.
		    OptFunc_Num optimized = opt_par0==par[0]?this:new OptFunc_Num(new OptExprBase[] {opt_par0});
		    
		    if(optimized.par[0] is OptNExprBase) return optimized.par[0];
		    else if(optimized.par[0] is IOptLiteralExpr)
		    {
		        // A literal operand is calculated now, so a literal that cannot be converted
		        // throws during Optimize rather than during calculation.
		        optimized.Calc();
		        return new OptNLiteralExpr(optimized.res);
		    }
		    else return optimized;
		}
        
		public override void Save(BinaryWriter bw)
		{
			bw.Write((Byte)SpecFuncId.OptFunc);
			bw.Write((Byte)OptFunc.Num);
			base.Save(bw);
		}
        
        public OptFunc_Num(BinaryReader br, Double[] nvn, String[] svn, Object[] ovn)
        : base(br, "Num", nvn, svn, ovn)
        {
            InitNum();
        }
        
        public OptFunc_Num(OptExprBase[] par)
        {
            InitNum();
            this.par = par;
            name="Num";
            // Any parameter count other than one throws here, at construction.
            CheckParams();
        }
		
		public override IOptFuncExpr Copy(OptExprBase[] par) => new OptFunc_Num(par);
        
        protected internal OptFunc_Num()
        {
            InitNum();
        }
	}
}
