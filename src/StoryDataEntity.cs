/*
 * A ScriptableObject holding named sheets of story lines. Each row gives music to play or stop, a
 * sound, the words, an image path, and the balloon's target and type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lines of one story, in playing order.
/// </summary>
public class StoryDataEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public string bgm;
    public bool bgmStop;
    public string se;
    public string words;
    public string imagePath;
    public int balloonTarget;
    public int balloonType;
  }
}
