using UnityEngine.UI;
using UnityEngine;

public class FPSCounter : MonoBehaviour
{
	public Text text;

	public int frameCount = 0;
	float nextTime = 0;

	// Use this for initialization
	void Start()
	{
		nextTime = Time.time + 1.0f;
	}

	// Update is called once per frame
	void Update()
	{
		frameCount++;

		// Counts frames in each one-second window of Time.time, so timeScale affects it.
		if (Time.time >= nextTime)
		{
			text.text = "FPS:" + frameCount;
			frameCount = 0;
			// Advances by exactly one second so the windows don't drift.
			nextTime += 1f;
		}
	}
}
