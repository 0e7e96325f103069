using System;
using System.Collections.Generic;

namespace ExprParser_implementation______
{
	/// <summary>
	/// Like VarNameSet with a third set for object variables; HasObjVar and IsObjVarName give the
	/// same answer.
	/// </summary>
	public class TypedVarNameSet
{
  public HashSet<string> StringVarNames;
  public HashSet<string> ObjVarNames;
  public HashSet<string> NumVarNames;
  public void Init()
  {
  }

  public TypedVarNameSet(HashSet<string> _svn, HashSet<string> _ovn, HashSet<string> _nvn)
  {
    this.Init();
    this.StringVarNames = _svn;
    this.ObjVarNames = _ovn;
    this.NumVarNames = _nvn;
  }

  public bool HasStringVar(string a)
  {
    string b = a;
    return this.StringVarNames.Contains(b);
  }

  public bool HasObjVar(string a)
  {
    string b = a;
    return this.ObjVarNames.Contains(b);
  }

  public bool IsObjVarName(string a)
  {
    string b = a;
    return this.ObjVarNames.Contains(b);
  }

  public bool HasNumVar(string a)
  {
    string b = a;
    return this.NumVarNames.Contains(b);
  }

  protected internal TypedVarNameSet()
  {
    this.Init();
  }
}
}
