/*
 * Turns one parameter of any type into a string through ObjToStr. Optimize returns a string
 * operand unchanged, converts a literal operand once into a string literal, and otherwise keeps
 * the function. As a result, only operands that are neither literals nor strings are converted
 * during calculation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExprParser;

namespace ExprParser_implementation______
{
	
	public sealed class OptFunc_Str : OptSFuncExpr
	{
        public void InitStr()
        {
        }
        
        public override void CheckParams()
        {
            // Only the count is checked; any operand type is accepted, as GetTps lists Object.
            if(par.Length!=1) throw new InvalidFuncParamCountException(this,name,1,par.Length);
        }
        
        public override Type[] GetTps()
        {
            return new Type[]{typeof(Object)};
        }
        
        public void Calc()
        {
            res=ObjToStr(par[0].GetRes());
        }
		
		public override IOptExpr Optimize()
		{
		    OptExprBase opt_par0 = par[0].Optimize() as OptExprBase;
		    // A new instance is built only when optimizing changed the operand.
		    OptFunc_Str optimized = opt_par0==par[0]?this : new OptFunc_Str(new OptExprBase[] {opt_par0});
		    
		    // A string operand already gives the result, so the function is dropped.
		    if(optimized.par[0] is OptSExprBase) return optimized.par[0];
		    else if(optimized.par[0] is IOptLiteralExpr) return new OptSLiteralExpr(ObjToStr(optimized.par[0].GetRes()));
		    else return optimized;
		}
        
        public IEnumerable<Action> GetBaseCalc()
        {
            return base.GetCalc();
        }
        
        /// <summary>Coroutine variant</summary>
        public override IEnumerable<Action> GetCalc()
        {
            // The operand's steps run as one joined step before Calc reads its result.
            yield return JoinSteps(par[0].GetCalc());
            yield return Calc;
        }
        
		public override void Save(BinaryWriter bw)
		{
			bw.Write((Byte)SpecFuncId.OptFunc);
			bw.Write((Byte)OptFunc.Str);
			base.Save(bw);
		}
        
        public OptFunc_Str(BinaryReader br, Double[] nvn, String[] svn, Object[] ovn)
        : base(br, "Str", nvn, svn, ovn)
        {
            InitStr();
        }
        
        public OptFunc_Str(OptExprBase[] par)
        {
            InitStr();
            this.par = par;
            name = "Str";
            CheckParams();
        }
		
		public override IOptFuncExpr Copy(OptExprBase[] par) => new OptFunc_Str(par);
        
        protected internal OptFunc_Str()
        {
            InitStr();
        }
	}
}
