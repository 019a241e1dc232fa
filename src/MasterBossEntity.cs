/*
 * ScriptableObject data: named sheets whose rows pair an integer id with a nameKey string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MasterBossEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public int id;
    public string nameKey;
  }
}
