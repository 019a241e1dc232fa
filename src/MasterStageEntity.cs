using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Rows of the stage table.
/// </summary>
public class MasterStageEntity : ScriptableObject {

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
    /// 1 a normal stage, 2 the endless stage.
    /// </summary>
    public int type;
    public int bossId;
    public long money;
    /// <summary>
    /// The stage-clear reward item, 0 for none.
    /// </summary>
    public int collectionItemId;
    /// <summary>
    /// A file name under Sound/BGM/.
    /// </summary>
    public string bgm;
    /// <summary>
    /// Story ids, 0 for none.
    /// </summary>
    public int startStoryId;
    public int completeStoryId;
    public string resultMessageKey;
    /// <summary>
    /// 0xRRGGBB, made into a Color by ColorUtil.Create.
    /// </summary>
    public int backgroundColor;
  }
}
