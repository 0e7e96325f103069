/*
 * Holds the names of string and numeric variables in two sets and answers membership queries
 * through HashSet.Contains.
 */
using System;
using System.Collections.Generic;

namespace ExprParser_implementation______
{
	public class VarNameSet
{
  public HashSet<string> StringVarNames;
  public HashSet<string> NumVarNames;
  public void Init()
  {
  }

  public VarNameSet(HashSet<string> _svn, HashSet<string> _nvn)
  {
    this.Init();
    this.StringVarNames = _svn;
    this.NumVarNames = _nvn;
  }

  public bool HasStringVar(string name)
  {
    return this.StringVarNames.Contains(name);
  }

  public bool HasNumVar(string name)
  {
    return this.NumVarNames.Contains(name);
  }

  /// <summary>
  /// Leaves both sets null, so assign them before calling HasStringVar or HasNumVar.
  /// </summary>
  protected internal VarNameSet()
  {
    this.Init();
  }
}
}
