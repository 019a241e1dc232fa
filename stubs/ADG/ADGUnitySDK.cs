// Stand-in for the Ad Generation (ADG) Unity SDK: banner (ADGUnitySDK) and interstitial (ADGUnitySDK2)
// settings and calls; each call logs, no ad is shown.
using UnityEngine;

public static class ADGUnitySDK
{
	public static string IOSLocationID;
	public static string AndroidLocationID;
	public static string AdType;
	public static float X;
	public static float Y;
	public static float Scale;
	public static string Horizontal;
	public static string Vertical;
	public static string MessageObjName;
	public static int[] Margin;

	public static void initADG() { Debug.Log("ADG initADG " + AdType + " scale=" + Scale); }
	public static void showADG() { Debug.Log("ADG showADG"); }
	public static void hideADG() { Debug.Log("ADG hideADG"); }
}

public static class ADGUnitySDK2
{
	public static string IOSInterLocationID;
	public static string AndroidInterLocationID;
	public static int BackgroundType;
	public static int CloseButtonType;
	public static int Span;
	public static bool IsPercentage;
	public static bool IsPreventAccidentClick;
	public static string MessageObjName;

	public static void initInterADG() { Debug.Log("ADG initInterADG"); }
	public static void loadInterADG() { Debug.Log("ADG loadInterADG"); }
	public static void showInterADG() { Debug.Log("ADG showInterADG"); }
}
