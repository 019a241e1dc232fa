/*
 * Plays sound effects. When cache is on it reuses an idle cached Sound with the same path, and it
 * applies the SE mute flag as the volume.
 */
using UnityEngine;


public class SE {

  static bool mute;

  public static Sound Play(string path, bool cache = true) {
    var controller = SoundManager.Instance.controller;
    if (controller == null) {
      Debug.LogError("SoundContoroller not found");
      return null;
    }

    Sound sound = null;
    // Only a cached sound that isn't playing is reused, so overlapping plays of one path each get
    // their own Sound, and every one of them is kept in the cache.
    if (cache) sound = SoundManager.Instance.GetSoundCache(path, false);

    if (sound == null) {
      sound = controller.Create();
      sound.type = SoundType.SE;
      sound.LoadResource(path);

      if (cache) SoundManager.Instance.AddSoundCache(sound);
    }

    var volume = mute ? 0.0f : 1.0f;
    sound.SetVolume(volume);
    sound.Play();
    return sound;
  }

  public static bool Mute
  {
    get { return mute; }
    set { mute = value; }
  }
}
