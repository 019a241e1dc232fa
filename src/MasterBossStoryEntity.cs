/*
 * ScriptableObject data: named sheets of rows with id, bossId and storyId, all stored as double
 * rather than int.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MasterBossStoryEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public double id;
    public double bossId;
    public double storyId;
  }
}
