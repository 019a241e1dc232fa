/*
 * Base for tutorial contents: Show activates the object, Hide deactivates it, and subclasses
 * extend Show.
 */
using UnityEngine;

public abstract class BaseTutorialContent : MonoBehaviour {

	public virtual void Show () {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}
}
