/*
 * Maps a key name to a numeric key code. The static constructor fills two static tables once from
 * embedded resource files made of name=code lines. Calc handles single characters itself or
 * through the one-character table, and looks longer names up in the named table; both lookups
 * ignore case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ExprParser;

using PABCSystem;

namespace ExprParser_implementation______
{
	public sealed class OptFunc_KeyCode : OptNFuncExpr
	{
        
        /// <summary>
        /// Keys are lowered single characters, and only LoadKeys adds to this table.
        /// </summary>
        internal static Dictionary<Char,Byte> lang_spec_keys = new Dictionary<Char,Byte>();
        
        internal static Dictionary<String,Byte> named_keys = new Dictionary<String,Byte>();
        
        public void InitKeyCode()
        {
        }
        
        /// <summary>
        /// Each non-empty line is split at '='. A one-character left side goes, lowered, into
        /// lang_spec_keys; a longer one goes, lowered, into named_keys. A repeated key makes
        /// Dictionary.Add throw, and a code that is not a byte value makes Byte.Parse throw.
        /// </summary>
        internal static void LoadKeys(String fname)
        {
            using(var sr = new StreamReader(PABCSystem.PABCSystem.GetResourceStream(fname)))
        	while(!sr.EndOfStream)
        	{
        		var line = sr.ReadLine();
        		if(line=="") continue;
	        	var line_parts = line.Split('=');
        		if(line_parts[0].Length==1)
        			lang_spec_keys.Add(PABCSystem_implementation______.PABCSystem_implementation______.ToLower(line_parts[0][0]),Byte.Parse(line_parts[1]));
        		else
        			named_keys.Add(line_parts[0].ToLower(),Byte.Parse(line_parts[1]));
        	}
        }
        /// <summary>
        /// An exception here makes the type unusable, and every later use of OptFunc_KeyCode throws
        /// TypeInitializationException.
        /// </summary>
        static OptFunc_KeyCode()
        {
        	LoadKeys("RU.kkd");
        	LoadKeys("Names.kkd");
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
            Object o = par[0].GetRes();
            // A null or non-string result throws, and for null the reported actual type is null.
            if(!(o is string key)) throw new InvalidFuncParamTypesException(this,name,0,typeof(String),o != null ? o.GetType() : null);
            if(key.Length==1)
            {
				// Uppercase letters and digits give their own character code, so "A" gives 65 and
				// "7" gives 55. A lowercase letter drops by 32, so "a" also gives 65.
				var ch = key[0];
				// A..Z
				if(ch >= 'A' && ch <= 'Z')
					res=ch;
				// 0..9
				else if(ch >= '0' && ch <= '9')
					res=ch;
				// a..z, to upper
				else if(ch >= 'a' && ch <= 'z')
					res=ch-32;
				else if(lang_spec_keys.TryGetValue(PABCSystem_implementation______.PABCSystem_implementation______.ToLower(ch), out var code))
					res=code;
				else
					throw new UndefinedKeyNameException(this,key);
            }
            else
            {
            	// A name absent from the table throws UndefinedKeyNameException.
            	if(named_keys.TryGetValue(key.ToLower(), out var code)) res=code;
            	else throw new UndefinedKeyNameException(this,key);
            }
        }
        
        public IEnumerable<Action> GetBaseCalc()
        {
            return base.GetCalc();
        }
        
        /// <summary>Coroutine variant</summary>
        public override IEnumerable<Action> GetCalc()
        {
            // The key's steps run as one joined step before Calc reads the key.
            yield return JoinSteps(par[0].GetCalc());
            yield return Calc;
        }
        
		public override void Save(BinaryWriter bw)
		{
			bw.Write((Byte)SpecFuncId.OptFunc);
			bw.Write((Byte)OptFunc.KeyCode);
			base.Save(bw);
		}
        
        public OptFunc_KeyCode(BinaryReader br, Double[] nvn, String[] svn, Object[] ovn)
        : base(br, "KeyCode", nvn, svn, ovn)
        {
            InitKeyCode();
        }
        
        public OptFunc_KeyCode(OptExprBase[] par)
        {
            InitKeyCode();
            this.par = par;
            name = "KeyCode";
            CheckParams();
        }
		
		public override IOptFuncExpr Copy(OptExprBase[] par) => new OptFunc_KeyCode(par);
        
        protected internal OptFunc_KeyCode()
        {
            InitKeyCode();
        }
	}
}
