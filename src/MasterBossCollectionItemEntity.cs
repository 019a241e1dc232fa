/*
 * ScriptableObject data: named sheets whose rows hold an id, bossId, number, collectionItemId and
 * rate, all integers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MasterBossCollectionItemEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public int id;
    public int bossId;
    public int number;
    public int collectionItemId;
    public int rate;
  }
}
