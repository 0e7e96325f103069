/*
 * Holds the root of an optimized expression tree and evaluates it. Calc first passes the numeric
 * and string variable tables to StartCalc, then returns whatever the root reports from GetRes.
 */
using System.Collections.Generic;

namespace ExprParser
{
	public sealed class OptOExprWrapper : OptExprWrapper
	{
        public OptExprBase Main;
        
        public void InitWrapper()
        {
        }
        
        public override OptExprBase GetMain()
        {
            return Main;
        }
        
        public override void SetMain(OptExprBase Main)
        {
            this.Main = Main;
        }
        
        public override object Calc(Dictionary<string,double> n_vars, Dictionary<string,string> s_vars)
        {
            StartCalc(n_vars,s_vars);
            return Main.GetRes();
        }
        
        /// <summary>
        /// The constructor accepts only an OptOExprBase root, while SetMain accepts any
        /// OptExprBase.
        /// </summary>
        public OptOExprWrapper(OptOExprBase Main)
        {
            InitWrapper();
            this.Main = Main;
        }
        
        protected internal OptOExprWrapper()
        {
            InitWrapper();
        }
	}
}
