using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Rows of a text table: a key and its text.
/// </summary>
public class TextTableEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public string key;
    public string value;
  }
}
