/*
 * Plays background music through SoundManager, which holds one current track, and remembers the
 * last track stopped by StopCurrentBGM so ReplayBGM can restart it. Each play by path makes a new
 * Sound from the controller. The BGM mute flag here is separate from the manager's own Mute.
 */
using UnityEngine;

public class BGM {

  static bool mute;
  static Sound stopBGM;

  public static void Play(string path, bool crossFade = true, bool loop = true) {
    var controller = SoundManager.Instance.controller;
    // The controller is null until a SoundController's Awake registers it, so calls before then
    // create and play nothing.
    if (controller == null) {
      Debug.LogError("SoundContoroller not found");
      return;
    }

    var sound = controller.Create();
    sound.LoadResource(path);

    Play(sound, crossFade, loop);
  }

  public static void Play(Sound sound, bool crossFade = true, bool loop = true) {
    if (sound == null) return;

    var volume = mute ? 0.0f : 1.0f;
    sound.loop = loop;
    sound.fade = crossFade;
    sound.type = SoundType.BGM;
    sound.SetVolume(volume);
    // Fade-in runs only when the track is audible and cross-fading; a muted track starts at volume
    // 0 with no fade.
    if (!mute && crossFade) sound.StartFadIn();

    // The new track starts before the old one stops, so with crossFade both sound while one fades
    // out and the other fades in.
    sound.Play();

    var currentBgm = SoundManager.Instance.CurrentBgm;
    if (currentBgm) {
      currentBgm.fade = crossFade;
      currentBgm.Stop();
    }
    SoundManager.Instance.SetCurrentBgm(sound);
  }

  public static Sound StopCurrentBGM(bool fade = true) {
    var currentBgm = SoundManager.Instance.CurrentBgm;
    if (currentBgm == null) return null;

    // The slot is cleared before stopping, and the sound is kept in stopBGM for ReplayBGM rather
    // than destroyed.
    SoundManager.Instance.SetCurrentBgm(null);
    currentBgm.fade = fade;
    currentBgm.Stop();
    stopBGM = currentBgm;
    return currentBgm;
  }

  public static void ReplayBGM(bool fade = true) {
    if (stopBGM == null) return;

    // A track played since the stop is stopped, so the replayed one takes back the only slot.
    var currentBgm = SoundManager.Instance.CurrentBgm;
    if (currentBgm) {
      currentBgm.fade = fade;
      currentBgm.Stop();
    }
    SoundManager.Instance.SetCurrentBgm(stopBGM);
    stopBGM.fade = fade;
    stopBGM.SetVolume(mute ? 0.0f : 1.0f);
    stopBGM.Play();
  }

  public static void ChangePitch(float value) {
    var sound = SoundManager.Instance.CurrentBgm;
    if (sound == null) return;
    sound.audioSource.pitch = value;
  }

  public static void Preload(string path) {
    var clip = SoundManager.Instance.GetAudioClip(path);
    if (clip == null) {
      // A clip loaded here goes into the manager's table, so a later LoadResource for the same
      // path skips Resources.Load; a failed load is not stored.
      clip = Resources.Load(path) as AudioClip;
      SoundManager.Instance.SetAudioClip(path, clip);
    }
  }

  public static bool Mute
  {
    get { return mute; }
    set {
      mute = value;

      var sound = SoundManager.Instance.CurrentBgm;
      if (sound == null) return;
      if (mute = value) {
        sound.SetVolume(0.0f);
      } else {
        sound.SetVolume(1.0f);
        if (!sound.Playing) {
          sound.Play();
        }
      }
    }
  }
}
