using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Rows of the serial code table; the code's text is the text of nameKey.
/// </summary>
public class MasterSerialCodeEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    /// <summary>
    /// Id 0 marks a memo row, which is skipped.
    /// </summary>
    public int id;
    public string nameKey;
    public string messageKey;
  }
}
