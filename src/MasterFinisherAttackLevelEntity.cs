/*
 * ScriptableObject data: named sheets of level rows with id, level, attack and a cost held as
 * long.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MasterFinisherAttackLevelEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public int id;
    public int level;
    public int attack;
    public long cost;
  }
}
