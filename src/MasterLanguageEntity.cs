using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Rows of the language table: a SystemLanguage value, its file-name code and the digits of one number unit.
/// </summary>
public class MasterLanguageEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public int id;
    /// <summary>
    /// A UnityEngine.SystemLanguage value.
    /// </summary>
    public int systemLanguage;
    public string code;
    public int unitDigit;
  }
}
