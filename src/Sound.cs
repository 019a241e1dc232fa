/*
 * Wraps one AudioSource with a clip loaded by path and tracks whether it is playing. It keeps
 * SoundManager's playing list in step on play, stop, completion and destroy. A non-looping play
 * raises onComplete after the clip's length. Stopping with fade hands the source to SoundFade and
 * keeps the volume for a later fade-in.
 */
using UnityEngine;

/// <summary>
/// 音の再生.
/// </summary>
public class Sound : Generic.BaseMonoBehaviour {

  /// <summary>
  /// オンコンプリートハンドル.
  /// </summary>
  public delegate void OnCompleteHandler();
  public event OnCompleteHandler onComplete;

  public int type;
  public AudioClip audioClip;
  public AudioSource audioSource;
  public SoundFade soundFade;
  public bool fade;
  public bool loop;
  float fadeBeforeVolume;

  string path;
  public string Path {
    get { return this.path; }
  }

  public bool Playing { get; private set; }

  void OnDestroy() {
    if (audioSource.isPlaying) audioSource.Stop();
    SoundManager.Instance.RemovePlayingList(this);
  }

  void Awake() {
    soundFade = GetComponent<SoundFade>();
  }

  public void LoadResource(string path) {
    this.path = path;

    audioClip = SoundManager.Instance.GetAudioClip(path);
    if (audioClip == null) {
      // Clips are shared by path through the manager's table; a failed load isn't stored, so it is
      // retried on the next call.
      audioClip = Resources.Load(path) as AudioClip;
      SoundManager.Instance.SetAudioClip(path, audioClip);
    }

    gameObject.name = "Sound(" + path + ")";
  }

  public void Play() {
    if (audioClip == null || audioSource == null) return;
    audioSource.clip = audioClip;
    audioSource.loop = loop;

    var mute = SoundManager.Instance.Mute;
    // When the manager is muted the source is silenced and not started, and Playing isn't set, yet
    // the sound still joins the playing list.
    if (mute) {
      audioSource.volume = 0;
    } else {
      Playing = true;
      audioSource.Play();
    }

    SoundManager.Instance.AddPlayingList(this);
    // The completion timer ignores pitch, so it runs on the clip's unscaled length; a pending one
    // from an earlier play is dropped.
    CancelInvoke("OnComplete");
    if(!audioSource.loop) Invoke("OnComplete", audioClip.length);
  }

  public void StartFadIn()
  {
    if (fadeBeforeVolume > 0.0f)
    {
      audioSource.volume = fadeBeforeVolume;
      fadeBeforeVolume = 0.0f;
    }

    soundFade.StartFadein();
  }


  void OnComplete() {

    SoundManager.Instance.RemovePlayingList(this);
    Playing = false;

    if (onComplete != null) onComplete();
  }

  public void Stop() {

    if (audioClip == null || audioSource == null) return;
    Playing = false;
    CancelInvoke("OnComplete");

    if (fade) {
      // The volume before fading out is kept so StartFadIn can restore it.
      fadeBeforeVolume = audioSource.volume;
      soundFade.StartFadeout();
    } else {
      audioSource.Stop();
    }

    SoundManager.Instance.RemovePlayingList(this);
  }

  public void SetVolume(float value) {
    if (audioSource == null) return;
    audioSource.volume = value;
  }
}
