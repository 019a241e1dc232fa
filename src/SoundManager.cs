/*
 * Lazily created singleton that holds the scene's SoundController, a path-to-clip table, a cache
 * of reusable Sounds, the list of playing Sounds and the current BGM. BGM, SE, Voice and Jingle
 * read and write it, and each Sound adds and removes itself from the playing list as it plays and
 * stops.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SoundManager {
  
  static SoundManager instance;

  /// <summary>
  /// Null until a SoundController's Awake sets it.
  /// </summary>
  public SoundController controller;

  Dictionary<string, AudioClip> audioClipTable;
  List<Sound> soundCache, playingList;

  Sound currentBgm;
  bool mute;
  public Sound CurrentBgm {
    get { return currentBgm; }
  }

  public static SoundManager Instance {
    get {
      if (instance == null) {
        instance = new SoundManager();
        instance.Initialize();
      }
      return instance;
    }
  }

  void Initialize() {
    audioClipTable = new Dictionary<string, AudioClip>();
    soundCache = new List<Sound>();
    playingList = new List<Sound>();
  }

  public void SetAudioClip(string path, AudioClip audioClip) {
    // Null clips are not stored, so a failed load is not remembered.
    if(audioClip == null) return;
    audioClipTable[path] = audioClip;
  }

  public AudioClip GetAudioClip(string path) {
    if (audioClipTable.ContainsKey(path)) return audioClipTable[path]; 
    return null;
  }

  public void SetCurrentBgm(Sound value) {
    currentBgm = value;
  }

  public void AddSoundCache(Sound value) {
    if (soundCache.IndexOf(value) < 0) {
      soundCache.Add(value);
    }
  }

  public Sound GetSoundCache(string path, bool playing) {
    // Returns the first cached sound with that path and playing state, or null.
    return soundCache.Where(sound => sound.Path == path && sound.Playing == playing).FirstOrDefault();
  }

  public bool Mute
  {
    get { return mute; }
    set {
      mute = value;

      if (currentBgm == null) return;
      if (mute = value) {
        currentBgm.SetVolume(0.0f);
      } else {
        currentBgm.SetVolume(1.0f);
        if (!currentBgm.Playing) {
          currentBgm.Play();
        }
      }
    }
  }

  public void AddPlayingList(Sound sound) {
    if (playingList.IndexOf(sound) >= 0) return;
    playingList.Add(sound);
  }

  public void RemovePlayingList(Sound sound) {
    playingList.Remove(sound);
  }

  public List<Sound> GetPlayingList(int type) {
    // Returns a new list, so callers may stop sounds while looping over it.
    return playingList.Where(sound => sound.type == type).ToList();
  }
}
