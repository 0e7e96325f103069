/*
 * Groups the names of string, object and numeric variables in three sets and answers membership
 * queries through HashSet.Contains. HasObjVar and IsObjVarName check the same set.
 */
using System;
using System.Collections.Generic;

namespace ExprParser_implementation______
{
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

  public bool HasStringVar(string name)
  {
    return this.StringVarNames.Contains(name);
  }

  public bool HasObjVar(string name)
  {
    return this.ObjVarNames.Contains(name);
  }

  public bool IsObjVarName(string name)
  {
    return this.ObjVarNames.Contains(name);
  }

  public bool HasNumVar(string name)
  {
    return this.NumVarNames.Contains(name);
  }

  /// <summary>
  /// This constructor leaves all three sets null, so they must be assigned before any query.
  /// </summary>
  protected internal TypedVarNameSet()
  {
    this.Init();
  }
}
}
