/*
 * ScriptableObject data: named sheets of item rows with an id, a long value, a goodId and nameKey,
 * descriptionKey and haveDescriptionKey strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MasterCollectionItemEntity : ScriptableObject {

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
    public long value;
    public string descriptionKey;
    public string haveDescriptionKey;
    public int goodId;
  }
}
