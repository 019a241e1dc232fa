// Stand-in for the AMoAd native ad Unity plugin: each call logs, no ad is shown.
using UnityEngine;

public static class AMoAdNativeUnityPlugin
{
	public static void Load(string sid, string tag, int x, int y, int width, int height)
	{
		Debug.Log("AMoAd Load " + sid + " " + tag + " (" + x + "," + y + "," + width + "," + height + ")");
	}

	public static void Show(string sid, string tag) { Debug.Log("AMoAd Show " + tag); }
	public static void Hide(string sid, string tag) { Debug.Log("AMoAd Hide " + tag); }
	public static void StartRotation(string sid, string tag, int seconds) { Debug.Log("AMoAd StartRotation " + tag + " " + seconds); }
}
