/*
 * Plays voice clips the same way as SE, reusing an idle cached Sound for the path when cache is
 * on, but with no mute or volume handling of its own.
 */
using UnityEngine;

public class Voice {

  /// <summary>
  /// 再生.
  /// </summary>
  /// <param name="path">Path.</param>
  public static Sound Play(string path, bool cache = true) {

    var controller = SoundManager.Instance.controller;
    if (controller == null) {
      Debug.LogError("SoundContoroller not found");
      return null;
    }

    Sound sound = null;
    // A cached voice that is still playing isn't reused, so repeats of one path overlap in new
    // Sounds.
    if (cache) sound = SoundManager.Instance.GetSoundCache(path, false);

    if (sound == null) {
      sound = controller.Create();
      sound.type = SoundType.VOICE;
      sound.LoadResource(path);

      if (cache) SoundManager.Instance.AddSoundCache(sound);
    }

    sound.Play();
    return sound;
  }
}
