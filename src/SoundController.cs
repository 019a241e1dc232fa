/*
 * Scene component that registers itself with SoundManager on Awake and instantiates Sound objects
 * from a prefab as its children.
 */
using UnityEngine;


public class SoundController : Generic.BaseMonoBehaviour {
  
  public GameObject soundPrefab;

  void Awake() {
    SoundManager.Instance.controller = this;
  }

  public Sound Create() {
    // The prefab needs Sound and AudioSource components on its root object.
    var go = GameObject.Instantiate<GameObject>(soundPrefab);
    var sound = go.GetComponent<Sound>();
    sound.transform.SetParent(transform);

    sound.audioSource = go.GetComponent<AudioSource>();
    return sound;
  }
}
