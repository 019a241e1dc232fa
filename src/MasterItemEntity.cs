/*
 * A ScriptableObject holding the item table as named sheets, each a list of rows carrying only an
 * integer id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Rows of the item table.
/// </summary>
public class MasterItemEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public int id;
  }
}
