/*
 * Fades an AudioSource in or out over frames, keeping its own 0 to 100 level; it switches the
 * source on for a fade-in and off after a fade-out.
 */
using UnityEngine;
using System.Collections;


public class SoundFade : Generic.BaseMonoBehaviour {

  private const int FADE_VALUE = 2;

  public int volume;
  public AudioSource audioSource;

  void Awake() {
    audioSource = GetComponent<AudioSource>();
  }

  public void StartFadein() {
    // Starting either fade cancels a running one, and the level continues from where that one
    // stopped.
    StopAllCoroutines();
    StartCoroutine(Fadein());
  }

  IEnumerator Fadein() {
    audioSource.enabled = true;
    while (volume < 100) {
      audioSource.volume = volume / 100.0f;
      yield return null;
      // Two points per frame, so a fade-in from 0 takes 50 frames.
      volume += FADE_VALUE;
    }
    audioSource.volume = 1.0f;
  }

  public void StartFadeout() {
    StopAllCoroutines();
    StartCoroutine(Fadeout());
  }

  IEnumerator Fadeout() {
    while (volume > 0) {
      audioSource.volume = volume / 100.0f;
      yield return null;
      volume -= FADE_VALUE;
    }
    audioSource.volume = 0.0f;
    audioSource.enabled = false;
  }
}
