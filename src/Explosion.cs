using UnityEngine;

public class Explosion : MonoBehaviour
{
	[SerializeField] private Animator			animator;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void Play()
	{
		this.animator.Play("Explosion");
		// The object is destroyed one second after play, whatever the clip's length.
		Invoke("Remove", 1f);
	}

	private void Remove()
	{
		GameObject.Destroy(this.gameObject);
	}
}
