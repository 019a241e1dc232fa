/*
 * Plays a one-shot jingle after fading out the current BGM, and stops each jingle still in the
 * manager's playing list.
 */
#region 参照.
using UnityEngine;
using System.Collections.Generic;
#endregion

/// <summary>
/// ジングルクラス.
/// </summary>
public class Jingle {

  /// <summary>
  /// 再生.
  /// </summary>
  /// <param name="path">Path.</param>
  public static void Play(string path) {

    var controller = SoundManager.Instance.controller;
    if (controller == null) {
      Debug.LogError("SoundContoroller not found");
      return;
    }

    // BGMは演出の中で停止される
    var currentBgm = SoundManager.Instance.CurrentBgm;
    // CurrentBgm stays set, so the faded track remains the manager's current one.
    if (currentBgm) {
      currentBgm.fade = true;
      currentBgm.Stop();
    }

    var sound = controller.Create();
    sound.type = SoundType.JINGLE;
    sound.LoadResource(path);
    sound.Play();
  }

  public static void Stop() {
    // GetPlayingList returns a new list, so each Stop removing itself doesn't disturb this loop.
    List<Sound> list = SoundManager.Instance.GetPlayingList(SoundType.JINGLE);
    foreach (var sound in list) sound.Stop();
  }
}
